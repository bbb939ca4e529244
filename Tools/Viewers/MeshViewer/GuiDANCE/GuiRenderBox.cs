using System.ComponentModel;
using System.Windows.Forms;

namespace Engine.GuiDANCE
{
    /// <summary>
    /// The control the engine renders into. It takes focus, so that its keys can be read.
    /// </summary>
    public class GuiRenderBox : Control, ISupportInitialize
    {
        /// <summary>
        /// Creates the render box and adds it to the container, which disposes it.
        /// </summary>
        public GuiRenderBox(IContainer container)
        {
            container.Add(this);
            DoubleBuffered = true;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
