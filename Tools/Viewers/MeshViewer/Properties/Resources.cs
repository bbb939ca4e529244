/*
 * Exposes the bitmaps stored in this assembly under the manifest name
 * Tools.Viewers.MeshViewer.Properties.Resources. Each icon property looks up its name through one
 * ResourceManager, which is created lazily, using the Culture property for the lookup.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Tools.Viewers.MeshViewer.Properties
{
    /// <summary>
    /// The images of the forms, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Tools.Viewers.MeshViewer.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceManager;
            }
        }

        /// <summary>
        /// When null, ResourceManager uses the current UI culture. Once set, every later icon
        /// lookup asks for that culture first and falls back toward the neutral resources.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        private static Bitmap GetBitmap(string name)
        {
            // GetObject gives null for a name that is not in the resources, so the icon property
            // then returns null. A resource of another type makes the cast throw.
            return (Bitmap)ResourceManager.GetObject(name, Culture);
        }

        /// <summary>
        /// Each read goes back to the manager rather than keeping a result, so a change to Culture
        /// takes effect on the next read.
        /// </summary>
        internal static Bitmap icon_add { get { return GetBitmap("icon_add"); } }
        internal static Bitmap icon_apply { get { return GetBitmap("icon_apply"); } }
        internal static Bitmap icon_exit { get { return GetBitmap("icon_exit"); } }
        internal static Bitmap icon_find { get { return GetBitmap("icon_find"); } }
        internal static Bitmap icon_folder { get { return GetBitmap("icon_folder"); } }
        internal static Bitmap icon_help { get { return GetBitmap("icon_help"); } }
        internal static Bitmap icon_info { get { return GetBitmap("icon_info"); } }
        internal static Bitmap icon_remove { get { return GetBitmap("icon_remove"); } }
        internal static Bitmap icon_zip { get { return GetBitmap("icon_zip"); } }
    }
}
