using System;
using Axiom.Core;
using Axiom.Math;
using Engine.Input;
using System.Windows.Forms;

namespace Engine.Navigation
{
	/// <summary>
	/// A navigation algorithm for displaying geographical data on a spherical projection around the world.
	/// </summary>
	/// <remarks>
	/// This navigation class allows the navigation between surface layer data, subsurface structures and orbit 
	/// environmental views such as the ocean with biosphere.
	/// </remarks>
	public class GlobeNavigationManager : NavigationManager
	{
		#region Fields

		/// <summary>
		/// The horizontal cursor position on the screen in ratio to the window width
		/// </summary>
		private float cursorX;

		/// <summary>
		/// The vertical cursor position on the screen in ratio to the window height
		/// </summary>
		private float cursorY;

		/// <summary>
		/// The acceleration of the camera (velocity per second) in the direction of the pitch, yaw or distance.
		/// </summary>
		private Vector3 cameraOffset       = Vector3.Zero;

		/// <summary>
		/// A vector corresponding to where the camera is pointed.
		/// </summary>
		private Vector3 cameraVector       = Vector3.Zero;

		/// <summary>
		/// The velocity (not magnitude) of the camera changing.
		/// </summary>
		private Vector3 cameraVelocity     = Vector3.Zero;
		
		/// <summary>
		/// The acceleration of the camera changing.
		/// </summary>
		private Vector3 cameraAcceleration = Vector3.Zero;

		/// <summary>
		/// The rate of change of the camera acceleration.
		/// </summary>
		private float cameraAccelerationConstant = 1f;

		/// <summary>
		/// The amount of pitch (rotation around the x axis line) to add/subtract from the camera
		/// </summary>
		/// <remarks>
		/// This pitch is sometimes known as the attitude angle.
		/// </remarks>
		private float cameraPitch = 0.0f;

		/// <summary>
		/// The amount of yaw (rotation around the z axis line) to add/subtract from the camera
		/// </summary>
		private float cameraYaw = 0.0f;

		/// <summary>
		/// The speed the camera moves horizontally or vertically relative to the target present.
		/// </summary>
		/// <remarks>
		/// At maximum distance cameraSpeedMax, at the minimum distance cameraSpeedMin.
		/// </remarks>
		private float cameraSpeed = 25.0f;

		/// <summary>
		/// The larger the scale, the faster the movements of the viewpoint.
		/// </summary>
		private float cameraScale;

		/// <summary>
		/// The maximum speed of the camera.
		/// </summary>
		private static float cameraSpeedMax = 80.0f;

		/// <summary>
		/// The minimum speed of the camera. (non-zero)
		/// </summary>
		private static float cameraSpeedMin = 0.01f;

		/// <summary>
		/// The furthest viewing distance of the camera frustum, measured from the origin of the camera.
		/// </summary>
		/// <remarks>
		/// Ideally should be a few times that of the outer orbit.
		/// </remarks>
		private static float cameraFarMax = 0.0f;
		
		/// <summary>
		/// The nearest viewing distance of the camera frustum, measured from the origin of the camera.
		/// </summary>
		/// <remarks>
		/// Should be a very small number, at least one hundred times smaller than the inner orbit.
		/// </remarks>
		private static float cameraNearMax = 0.0f;

		/// <summary>
		/// The furthest viewing distance of the camera frustum, measured from the origin of the camera.
		/// </summary>
		/// <remarks>
		/// Ideally should be the same as the outer orbit (of the atmosphere). 
		/// </remarks>
		private static float cameraFarMin = 0.0f;

		/// <summary>
		/// The nearest viewing distance of the camera frustum, measured from the origin of the camera.
		/// </summary>
		/// <remarks>
		/// Should be a very small number, at least one hundred times smaller than the inner orbit.
		/// </remarks>
		private static float cameraNearMin = 0.0f;
		
		/// <summary>
		/// The minimum zoom value of the globe scale.
		/// </summary>
		private static float cameraMinZoomFactor = 1.0f;
		
		/// <summary>
		/// The maximum zoom value of the globe scale.
		/// </summary>
		private static float cameraMaxZoomFactor = 4.0f;
	
		#endregion

		/// <summary>
		/// The projection used to convert the comparative points into the 3D world points.
		/// </summary>
		private GlobeProjection projection;

		public GlobeProjection Projection
		{
			get
			{
				return projection;
			}
			set
			{
				projection = value;
			}
		}
		
		/// <summary>
		/// A scene node that owns the camera scene node and is used to rotate the two together.
		/// </summary>
		private SceneNode nodeCameraSphere;

		public SceneNode NodeCameraSphere
		{
			get
			{
				return nodeCameraSphere;
			}
			set
			{
				nodeCameraSphere = value;
			}
		}
		
		/// <summary>
		/// A scene node that the camera is attached to/measured from.
		/// </summary>
		private SceneNode nodeCamera;

		public SceneNode NodeCamera
		{
			get
			{
				return nodeCamera;
			}
			set
			{
				nodeCamera = value;
			}
		}

		/// <summary>
		/// The constructor for the navigation manager for a globe
		/// </summary>
		/// <param name="s">The scene manager to assist management of the scene graph.</param>
		/// <param name="c">The camera to position and move.</param>
		/// <param name="i">An input manager for managing events triggered by user input.</param>
		/// <param name="u">An event handler for drawing the trigonometric frustum to the screen.</param>
		/// <param name="radius">The radius of the root planet.</param>
		/// <remarks>
		/// By default the camera is positioned on the horizontal line at x axis, radius * 2.
		/// </remarks>
		public GlobeNavigationManager(SceneManager s, Camera c, InputReader i, Control u, float radius)
		:base(s, c, i, u)
		{
			Globe globe                 = new Globe(radius);
			this.Projection				= new GlobeProjection( globe );
			
			this.camera.Position        = Vector3.UnitX * (radius * 2);
			this.camera.LookAt          ( Vector3.Zero );

			// far max and near min need to be the same (planet distance) and outer atmosphere are interesting ranges
			cameraFarMax                  = cameraFarMin = globe.OuterOrbitRadius * 3.0f;
			cameraNearMax                 = globe.OuterOrbitRadius * 0.01f;
			cameraNearMin                 = globe.InnerOrbitRadius * 0.01f;

			// default speeds derived from the globe radius
			cameraSpeedMax              = globe.Radius * 4;
			cameraSpeedMin              = globe.Radius * 1;

			// the "source" of the camera input
			// putting it in another node allows it to roll with the world axis, 
			// but remain focussed at the target
			// rotation is like the motion of a wheelbarrow, symmetry about a vertical axis
			NodeCameraSphere = scene.RootSceneNode.CreateChildSceneNode("CameraSphere");

			// the camera facing inward
			NodeCamera = scene.CreateSceneNode("Camera");
			NodeCamera.Position         = camera.Position;
			NodeCamera.Orientation      = camera.Orientation;

			// the arrangement of sibling nodes camera is facing inwards at target
			NodeCameraSphere.AddChild      (NodeCamera);

			// zoom to a better starting position/scale for the globe
		    NodeCameraSphere.ScaleBy       (Vector3.UnitScale * cameraMaxZoomFactor);
        }
		
		/// <summary>
		/// Updates the position of the camera every frame.
		/// </summary>
		/// <param name="e">The frame update event parameters.</param>
		/// <remarks>
		/// Update the scene with manual commands
		/// Step1. Seek: Get input from keyboard and mouse
		/// (Seek: enum seek search for something)
		/// 
		/// Step 2. Move and adjust velocity: Moves the node dependent on the acceleration, 
		/// 使用输入的命令来修改物体或者照相机的运动速度//
		/// and then eases out the acceleration speed
		/// 
		/// Step 3. Update: update the scene using manually added(command) input
		/// </remarks>
		public override void Navigate( Axiom.Core.FrameEventArgs e )
		{
			// actually applies the input
			input.Capture();

            float timeSinceLastFrame    = e.TimeSinceLastFrame;
            float acceleration          = 1 * e.TimeSinceLastFrame;

			// clear previous frame's acceleration
			cameraAcceleration      = Vector3.Zero;
			cameraScale             = 20 * timeSinceLastFrame;
			
			// clear pitch and yaw
			cameraPitch = 0;
			cameraYaw   = 0;
			cameraAcceleration.z    = 0;
			
			// handle the mouse scroll wheel for camera zooming
			if ( input.IsMouseFocused )
			{
				// zoom about the origin
				cameraAcceleration.z += input.RelativeMouseZ * cameraAccelerationConstant * -0.0002f;
				
				// move on the xy plane relative to the origin
				if ( input.IsMousePressed( Engine.Input.MouseButtons.Middle ) )
				{
					// sets movement in a normal plane about the camera zenith-nadir axis
                    cameraAcceleration.x = -input.RelativeMouseX * 0.5f;
                    cameraAcceleration.y =  input.RelativeMouseY * 0.5f;
                }
				
				// looking (rotations)
				if ( input.IsMousePressed( Engine.Input.MouseButtons.Right ) )
				{
					// set up virtual object
					Vector3 center    = new Vector3(userControl.Width / 2, userControl.Height / 2, 0);
					Vector3 mouse     = new Vector3(input.AbsoluteMouseX, input.AbsoluteMouseY, 0);
					Vector3 origin    = (mouse - center);
					Vector3 direction = new Vector3(input.RelativeMouseX, input.RelativeMouseY, 0);
          
					// which way is the user pointing?
					Vector3 sum       = origin - direction;
					
					if ( origin.Cross(sum).z > 0 )
					{
						// go left if appropriate
						cameraYaw -= direction.Length * 0.1f;
					}
					else
					{
						// go right if appropriate
                        cameraYaw += direction.Length * 0.1f;
					}
				}
				
				// keyboard
				if ( input.IsKeyPressed(KeyCodes.Q) )
				{
					cameraYaw += (cameraScale * 0.5f);
				}
				
				if ( input.IsKeyPressed(KeyCodes.E) )
				{
					cameraYaw += (-cameraScale * 0.5f);
				}
				
				if ( input.IsKeyPressed(KeyCodes.A) )
				{
					cameraAcceleration.x = -1 * cameraAccelerationConstant;
				}

				if ( input.IsKeyPressed(KeyCodes.D) )
				{
					cameraAcceleration.x = 1 * cameraAccelerationConstant;
				}
				
				if ( input.IsKeyPressed(KeyCodes.W) )
				{
					cameraAcceleration.y = 1 * cameraAccelerationConstant;
				}

				if ( input.IsKeyPressed(KeyCodes.S) )
				{
					cameraAcceleration.y = -1 * cameraAccelerationConstant;
				}
				
				// only useful for large globes
				if ( input.IsKeyPressed(KeyCodes.PageUp) )  // zoom out
				{
					// higher values zoom out faster
					cameraAcceleration.z = -5 * cameraAccelerationConstant;
				}
				
				if ( input.IsKeyPressed(KeyCodes.PageDown) ) // zoom in
				{
					cameraAcceleration.z = 5 * cameraAccelerationConstant;
				}
			}
			
			// scales the acceleration in the direction of distance
			cameraAcceleration.z *= 1000;


			
			// update camera orientation and position related properties
			cursorX = (float)input.AbsoluteMouseX / userControl.Width;
			cursorY = (float)input.AbsoluteMouseY / userControl.Height;
			
			// rotate around horizontal origin-normal plane (heading on sphere)
			if ( cameraYaw != 0 )
			{
				// because main body rotates about y with z axis pointing forward
				// the nodes are then like a wheelbarrow, take the simpler solution
				// and rotate about the normal
				Vector3 relativePosition = NodeCamera.DerivedPosition;
				relativePosition.Normalize( );
				NodeCameraSphere.Rotate ( relativePosition, cameraYaw, TransformSpace.World );
			}
			
			// rotate around arbitrary vertical plane (pitch: elevation/declination)
			if ( ( cameraPitch > 0 && NodeCamera.Orientation.PitchInDegrees < 90.0f ) || 
				 ( cameraPitch < 0  && NodeCamera.Orientation.PitchInDegrees > 0    ) )
			{
				NodeCamera.Pitch ( cameraPitch );
			}
			
			// rotate around horizontal y axis (forward/backward)
			if ( cameraOffset.z != 0 )
			{
				// a multiplier-like method, useful for displaying little details on pixels
				float initLength = NodeCamera.DerivedPosition.Length;
				float camLength  = initLength + cameraOffset.z;
				float ratio      = camLength / initLength;
				NodeCameraSphere.ScaleBy( new Vector3( ratio, ratio, ratio ) );
        
				// these values keep us within bounds of the world
				if ( NodeCameraSphere.Scale.x <= cameraMinZoomFactor )
				{
					NodeCameraSphere.Scale = Vector3.UnitScale * cameraMinZoomFactor;
				}

				if ( NodeCameraSphere.Scale.x > cameraMaxZoomFactor )
				{
					NodeCameraSphere.Scale = Vector3.UnitScale * cameraMaxZoomFactor;
				}

			}
			
			// translate (along axis) the camerasphere to rotate around and around the y axis
			// the camera will face towards the center of the earth and follow it rotating (globe mode)
			// use this method to get parallel axis to left/right relative to viewport
			Vector3 camNormToTarget = camera.Up.Cross( camera.Direction );
			camNormToTarget /= camNormToTarget.Length;
			
			// rotating like a parallel (format similar to meridian)
			if( cameraOffset.y != 0 )
			{
				NodeCameraSphere.Rotate( camNormToTarget, cameraOffset.y, TransformSpace.World );
			}
			
			// rotating like a meridian (but will go beyond north pole)
			if( cameraOffset.x != 0 )
			{
				Vector3 camNormToPlane = camNormToTarget.Cross( camera.Position );
				camNormToPlane        /= camNormToPlane.Length;
				NodeCameraSphere.Rotate( camNormToPlane, cameraOffset.x, TransformSpace.World );
			}

            camera.Position     = NodeCamera.DerivedPosition;
            camera.Orientation  = NodeCamera.DerivedOrientation;

            CalculateFrustum(camera);
            CalculateSpeed  (camera);

			// modify camera acceleration
			// parameters to play with are
			// Acceleration and Amount here, and
			// Distance and Ratio in CalculateSpeed(Camera)
			cameraVelocity += cameraAcceleration * acceleration * cameraSpeed;

			// update camera position
			cameraOffset    = cameraVelocity * timeSinceLastFrame;

			// if we're not accelerating anywhere, ease out the speed to 'friction' it
			if ( cameraAcceleration == Vector3.Zero )
			{
				cameraVelocity *= ( 1 - ( 6.0f * timeSinceLastFrame) );
			}
		}

		/// <summary>
		/// Calculates the relative ratio of the camera distance with respect to the minimum and maximum
		/// possible camera distances from the earth.
		/// </summary>
		/// <param name="camera">The camera whose distance is to be measured.</param>
		/// <returns>A floating point number from 0 to 1; where 0 is the closest possible and 1 is the farthest.</returns>
		private float GetCameraDistanceRatio(Camera camera)
		{
			float ratio = (camera.Position.Length - Projection.Globe.InnerOrbitRadius) 
						  / (Projection.Globe.OuterOrbitRadius - Projection.Globe.InnerOrbitRadius);
			
			if(ratio < 0)
			{
				ratio = 0;
			}
			else if(ratio > 1)
			{
				ratio = 1;
			}
			
			return ratio;
		}
		
		/// <summary>
		/// Calculates the speed of the camera in proportion to its distance from the globe.
		/// </summary>
		/// <param name="camera">The camera to read the location of for the speed adjustment.</param>
		/// <remarks>
		/// This is an important quality of health adjustment in this navigation:
		/// if the globe gets larger in its radius, then the max/min ranges of the
		/// navigation speed must change with the object.
		/// </remarks>
		private void CalculateSpeed(Camera camera)
    	{
			float ratio    = GetCameraDistanceRatio(camera);
			cameraSpeed    = ratio * (cameraSpeedMax - cameraSpeedMin) + cameraSpeedMin;
		}

		/// <summary>
		/// Calculates the depth of the camera perspective frustum depending on its distance from the globe.
		/// </summary>
		/// <param name="camera">The camera to read the location of for the speed adjustment.</param>
		/// <remarks>
		/// This is an important quality of health adjustment in this navigation:
		/// if the globe gets larger in its radius, then the max/min ranges of the
		/// frustum must extend to include it. The last element of this adjustment is the near Z clipping
		/// plane needs to be close so there are no issues up close.
		/// </remarks>
        private void CalculateFrustum(Camera camera)
		{
			float ratio     = GetCameraDistanceRatio(camera);
			float far       = ratio * (cameraFarMax  - cameraFarMin)  + cameraFarMin;
			float near      = ratio * (cameraNearMax - cameraNearMin) + cameraNearMin;
			
			if ( near <= cameraNearMin )
			{
				camera.Near = cameraNearMin;
			}
			else
			{
				camera.Near = near;
			}
			
			camera.Far      = far;
		}
		
		/// <summary>
		/// Traces a ray from the tip of the camera towards the cursor and return the point
		/// interesting the globe surface.
		/// </summary>
		/// <returns>The point where a projection of the camera viewpoint interesects the globe.</returns>
		private Vector3 GetWorldProjectedCursorPosition()
		{
			return GetWorldProjectedCursor(cursorX, cursorY);
		}
		
		/// <summary>
		/// Traces a ray from the tip of the camera towards the relative position provided and returns the point
		/// interesting the globe surface.
		/// </summary>
		/// <param name="x">The horizontal ratio of the windows control width to be projected onto the globe.</param>
		/// <param name="y">The vertical ratio of the windows control height to be projected onto the globe.</param>
		/// <returns>The point where the projection of the cursor interesects the globe.</returns>
		private Vector3 GetWorldProjectedCursor(float x, float y)
		{
			if ( x < 0 || y < 0 || x > 1 || y > 1 )
			{
				x = 0.5f;
				y = 0.5f;
			}
			
			Sphere globeBoundary    = new Sphere( Vector3.Zero, Projection.Globe.InnerOrbitRadius );
			Ray cameraCursor        = camera.GetCameraToViewportRay(x, y);
			Vector3 cameraDirection = cameraCursor.Direction / cameraCursor.Direction.Length;
			float distance          = cameraCursor.Intersects(globeBoundary).Distance;
			Vector3 contactPoint    = cameraDirection * distance + camera.Position;
			return contactPoint;
		}
		
		
		/// <summary>
		/// Traces a ray from the tip of the camera towards the middle of the screen and returns the point
		/// where a ray from the perspective center of the camera interesects the globe surface.
		/// </summary>
		/// <returns>The point where the camera viewpoint interesects the globe.</returns>
		private Vector3 GetWorldProjectedCameraDirection()
		{
			return GetWorldProjectedCursor(0.5f, 0.5f);
		}
		
		/// <summary>
		/// Projects the given point to intersect the globe.
		/// </summary>
		/// <param name="point">The point (vector) to project to the globe.</param>
		/// <returns>The projected point.</returns>
		/// <remarks>
		/// This method only accepts point vectors in the world coordinate space; the estimate may be rough
		/// for points that are unevenly distributed.
		/// </remarks>
		private Vector3 GetWorldProjection(Vector3 point)
		{
			Vector3 normal     = point;
			normal            /= normal.Length;
			normal            *= (this.Projection.Globe.InnerOrbitRadius);
			return normal;
		}
	}

    /// <summary>
    /// A sphere that modelling the surface layer of the planet.
    /// </summary>
    public class Globe
    {
		/// <summary>
		/// Creates a globe with the given radius.
		/// </summary>
		/// <param name="radius">The radius of the globe.</param>
		public Globe(float radius)
		{
			this.Radius = radius;
		}


		/// <summary>
		/// The radius of the globe from the center to its surface, in 3D map units.
		/// </summary>
		public float Radius;

		/// <summary>
		/// The recommended or calculated outermost limit of the orbit zone.
		/// </summary>
		public float OuterOrbitRadius
        {
			get 
			{
				return this.Radius * 4;
			}
		}

		/// <summary>
		/// The recommended or calculated innermost limit of the orbit zone.
		/// </summary>
		public float InnerOrbitRadius
        {
			get 
			{
				return this.Radius * 1.1f;
			}
		}

    } 

    /// <summary>
    /// A cartesian projection around the globe using longitudes and latitudes.
    /// </summary>
    public class GlobeProjection
    {
		/// <summary>
		/// Create a globe projection service for converting comparative points with a supplied globe.
		/// </summary>
		/// <param name="globe">A globe object to provide the points with the map to.</param>
		public GlobeProjection(Globe globe)
        {
			this.globe = globe;
        }


		/// <summary>
		/// The globe used to map new points to.
		/// </summary>
		private Globe globe;

		public Globe Globe
		{
			get
			{
				return globe;
			}
		}

		/// <summary>
		/// Half the height of the world (90 degrees).
		/// </summary>
		private float halfHeight = 90f;

		/// <summary>
		/// Half the width of the world (180 degrees).
		/// </summary>
		private float halfWidth  = 180f;
       
		/// <summary>
		/// Transform a given coordinate in 3D space to a spherical projection around the globe
		/// </summary>
		/// <param name="point">The 3D vector corresponding to a location to re-evaluate</param>
		/// <returns>A 3D vector corresponding to that location wrapped onto the sphere</returns>
		public Vector3 ToGlobe(Vector3 point)
        {
            double newx, newy, newz;
            float radius = this.globe.Radius + point.z;

			// point of rotating (left - positive) in case of negative halfwidth values
            double longitude = (-1f * point.x);
            double latitude  = (halfHeight - point.y);
            
            // latitude is 1/2 width around globe, -90 to 90, change to rotation
            // start right facing along x axis, rotate left and right around self
            double latitudeRotationAngle = Math.PI / 180 * latitude;
            double longitudeRotationAngle = Math.PI / 180 * longitude;
            
            // rotate downwards, halfHeight - latitude facing right along x axis
            // plane of rotation: vertical plane through x and y axes
            newy = radius * Math.Cos( latitudeRotationAngle );
            
            // get some minimal return for when the equation fails
            // which occurs whenever latitude causes the mathematics
            // of the calculation to fail; i.e. the poles
            double radiusOfSphereAtLatitudeH = Math.Sqrt( Math.Pow( radius, 2 ) - Math.Pow( newy, 2 ) );
            
            if ( Double.IsNaN(radiusOfSphereAtLatitudeH) )
            {
                newx = newz = 0;
            }
            else
            {
                newx = radiusOfSphereAtLatitudeH * Math.Cos( longitudeRotationAngle );
                newz = radiusOfSphereAtLatitudeH * Math.Sin( longitudeRotationAngle );
            }
            
            return new Vector3( (float)newx, (float)newy, (float)newz );
        }
        
		/// <summary>
		/// Converts a comparative point location into a 3D globe location.
		/// </summary>
		/// <param name="point">The point shape projected from a world point using a spherical projection.</param>
		/// <returns>A 3D globe location.</returns>
		/// <remarks>
		/// Altitude is modelled as a point comparative and may need some guessing.
		/// The XY lat/longs will be used as the guides. X,Y represent longitude,latitude, note the ordering.
		/// </remarks>
        public Vector3 ToGlobe(Vector2 point)
        {
            Vector3 vector = new Vector3(point.x, point.y, 0f);
            return ToGlobe(vector);
        }
        
        /// <summary>
        /// Transform a 3D spherical world projection back into a 3D planar projection.
        /// </summary>
        /// <param name="point">The 3D vector corresponding to a location to re-evaluate.</param>
        /// <returns>A 3D vector corresponding to that location wrapped onto the planar projection.</returns>
        /// <remarks>
		/// Rectangular to spherical coords
		/// This is the reverse process of ToGlobe(Vector3).
        /// </remarks>
        public Vector3 ToPlanar(Vector3 point)
        {
            double x, y, z;
            
            // zUnit +1 for points on back of the earth, -1 for points on front of earth 
            // thus generating rearward lat/long coords for back and front points
            double zUnit = point.z / Math.Abs(point.z);
			
			// because zUnit is (0/0) for center points
            if ( Double.IsNaN( zUnit ) )
            {
                zUnit = 1;
            }
            
            // vertical location = measured distance away from center
            float radius = globe.Radius;
            z            = point.Length - radius;
            
			// unit vector
            point       /= point.Length;
			
			// place at sphere edge
			point       *= radius;
            double newx  = point.x;
            double newy  = point.y;
            
            // area of radius along the y vector
            double planarRadius = Math.Sqrt( Math.Pow( radius, 2 ) - Math.Pow( newy, 2 ) );
            
            // rotating latitude; rounding can carry a ratio just past one
            double altitude = Math.Acos( Math.Min( 1, Math.Max( -1, newy / radius ) ) );
            
            // rotating longitude; at a pole it is (0/0), and any heading will do
            double heading  = Math.Acos( Math.Min( 1, Math.Max( -1, newx / planarRadius ) ) );
            if ( Double.IsNaN( heading ) )
            {
                heading = 0;
            }
            
            // correlates to halfWidth
            double flipped = altitude / ( Math.PI / 180 );
            double width   = heading / ( Math.PI / 180 );
            
            // correlates to halfHeight
            y     = ( halfHeight - flipped );
            x     = width * -1 * zUnit;
            
            return new Vector3( (float) x, (float) y, (float) z );
        }
        
		/// <summary>
		/// Transform a 3D spherical world projection back to a screen projection.
		/// </summary>
		/// <param name="point3d">The vector of a location to re-evaluate and project into 2D.</param>
		/// <param name="camera">A reference to the camera to be view for translations.</param>
		/// <returns>A 2D vector corresponding to that location as a ratio of the screen.</returns>
        public Vector2 ToScreen(Vector3 point3d, Camera camera)
        {
			Vector3 result   = camera.ProjectionMatrix * camera.ViewMatrix * point3d;
		    // the product has already divided by w
		    float screenPosX = result.x;
 		    float screenPosY = -result.y;   // negative is in our favour
		    
 		    // consistently 1/2 of height and width
		    return new Vector2( screenPosX * 0.5f + 0.5f , screenPosY * 0.5f + 0.5f );
        }
    }
}
