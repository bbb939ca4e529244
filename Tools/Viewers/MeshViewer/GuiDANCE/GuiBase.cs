namespace Engine.GuiDANCE
{
    /// <summary>
    /// The base of the engine's viewers.
    /// </summary>
    public abstract class GuiBase
    {
        /// <summary>
        /// How a viewer draws its meshes.
        /// </summary>
        public enum RenderTypes
        {
            Shaded,
            Wireframe,
            PointCloud
        }
    }
}
