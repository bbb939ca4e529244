using System;
using Axiom.Core;
using Axiom.Math;
using Engine.Input;
using System.Windows.Forms;


namespace Engine.Navigation
{
	/// <summary>
	/// A base class for exercising modular control of camera movement in navigation scenes
	/// </summary>
	/// <remarks>
	/// Could used for a flythrough, globe rotations, panning or any other mode of navigation.
	/// </remarks>
	public abstract class NavigationManager
	{
		/// <summary>
		/// An Axiom.Core.SceneManager scene graph manager to assist management
		/// </summary>
		protected SceneManager scene;

		/// <summary>
		/// A host windows control event notifier for drawing the frustum
		/// </summary>
		protected Control userControl;

		/// <summary>
		/// A input manager to handle mouse movements and keyboard presses
		/// </summary>
		protected InputReader input;

		/// <summary>
		/// The camera to animate/control
		/// </summary>
		protected Camera camera;

		/// <summary>
		/// Update the camera position dependent on the input manager and the type of navigation manager
		/// </summary>
		/// <remarks>
		/// An abstract method that should be overridden in the inheriting class that handles camera movement.
		/// </remarks>
		/// <param name="e">The frame update event parameters</param>
		public abstract void Navigate ( FrameEventArgs e );

		/// <summary>
		/// The constructor for a navigation manager.
		/// </summary>
		/// <remarks>
		/// Should have methods to capture inputs and then to act on those inputs for navigate
		/// </remarks>
		public NavigationManager ( SceneManager s, Camera c, InputReader i, Control u )
		{
			this.input            = i;
			this.camera           = c;
			this.scene            = s;
			this.userControl      = u;
		}
	}
}
