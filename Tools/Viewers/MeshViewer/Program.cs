using System;
using System.IO;
using System.Windows.Forms;
using Axiom.Core;
using Engine.GuiDANCE.Configuration;
using Axiom.Configuration;

namespace Tools.Viewers.MeshViewer
{
    /// <summary>
    /// Application Entry Point class
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Configuration file
        /// </summary>
        private const string CONFIG_FILE = "ViewerConfig.xml";

        /// <summary>
        /// Axiom engine object.
        /// </summary>
        private static Root engine;

        /// <summary>
        /// Mesh Viewer engine class
        /// </summary>
        public static MeshViewer Viewer;

        /// <summary>
        /// Setup Method
        /// </summary>
	    private static void setup()
	    {
            string path = Path.GetFullPath(CONFIG_FILE);
            if (File.Exists(path))
            {
                EngineConfig config = new EngineConfig();
                config.ReadXml(CONFIG_FILE);

                foreach (EngineConfig.FilePathRow fp in config.FilePath)
                {
                    ResourceGroupManager.Instance.AddResourceLocation(fp.src, fp.type);
                }
            }
	    }

        /// <summary>
        /// General selecting mesh methods to call Axiom Engine to render
        /// </summary>
        /// <param name="fullMeshPath"></param>
        public static void Run(string fullMeshPath)
        {
            FormMeshChooser meshChooser = new FormMeshChooser(fullMeshPath);

            // if the user selected a valid mesh from the dialog box, start the app
            if (meshChooser.ShowDialog() == DialogResult.OK)
            {
                fullMeshPath = meshChooser.MeshFileName;
                string meshName = meshChooser.MeshName;

                // create an Axiom engine object

                try
                {
                    engine = new Root("Engine.log");

                    //Setup engine
                    setup();

                    // add resource paths from the dialog
                    for (int pathIndex = 0; pathIndex < meshChooser.ResourcePaths.Count; pathIndex++)
                    {
                        ResourceGroupManager.Instance.AddResourceLocation(meshChooser.ResourcePaths[pathIndex].Path, meshChooser.ResourcePaths[pathIndex].Type);
                    }
                    meshChooser.Dispose();

                    // select render system and video mode
                    engine.RenderSystem = engine.RenderSystems["Direct3D9"];
                    engine.RenderSystem.ConfigOptions["Video Mode"].Value = "1024 x 768 @ 32-bit colour";

                    // Create FormMeshViewer
                    FormMeshViewer form = new FormMeshViewer();
                    form.FormClosing += new FormClosingEventHandler(form_FormClosing);
                    form.RenderTypeChanged += new FormMeshViewer.RenderTypeChangedEventHandler(form_RenderTypeChanged);
                    form.BoundingBoxVisibilityChanged += new FormMeshViewer.BoundingBoxVisibilityChangedEventHandler(form_BoundingBoxVisibilityChanged);
                    form.GridsVisibilityChanged += new FormMeshViewer.GridsVisibilityChangedEventHandler(form_GridsVisibilityChanged);
                    form.Show();

                    // create the MeshViewer object; must be disposed
                    using (Viewer = new MeshViewer(form.RenderBox, meshName))
                    {
                        Viewer.Start();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Instance.Write(BuildExceptionString(ex));
                    throw;
                }
            }
		}

        #region Event Handlers
        private static void form_GridsVisibilityChanged(bool show)
        {
            Viewer.GridsVisibility = show;
        }

        private static void form_BoundingBoxVisibilityChanged(bool show)
        {
            Viewer.BoundingBoxVisibility = show;
        }

        private static void form_RenderTypeChanged(Engine.GuiDANCE.GuiBase.RenderTypes type, bool normalizeNormals)
        {
            Viewer.RenderType = type;
        }

        /// <summary>
        /// Event Handler when Form is being closed down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Free viewer resources
            Viewer.Stop();
        }
        #endregion

        /// <summary>
        /// Entry Point.  Load a mesh and run the mesh viewer.  
        /// The one argument should the full file name of a mesh file.
        /// </summary>
        /// <param name="args">Mesh file name</param>
        [STAThread]
        private static void Main(string[] args)
        {
            // Switch to application folder
            System.Windows.Forms.Application.EnableVisualStyles();
            string trueAppDir = (new FileInfo(System.Windows.Forms.Application.ExecutablePath)).DirectoryName;
            Directory.SetCurrentDirectory(trueAppDir);

            try
            {
                string fullPath = null;
                if (args != null && args.Length > 0)
                {
                    // load a mesh to the run
                    fullPath = args[0];
                    Console.WriteLine("Loading Mesh " + fullPath);
                }

                Run(fullPath);
            }
            catch (Exception e)
            {
                Console.WriteLine(BuildExceptionString(e));
                Console.WriteLine("An exception has occurred.  Press enter to continue...");
                Console.ReadLine();
            }
        }

        /// <summary>
        /// Build exception string
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        private static string BuildExceptionString(Exception exception)
        {
            string msg = string.Empty;

            msg += exception.Message + Environment.NewLine + exception.StackTrace;
            while (exception.InnerException != null)
            {
                msg += BuildInnerExceptionString(exception.InnerException);
                exception = exception.InnerException;
            }

            return msg;
        }

        /// <summary>
        /// Build exception string
        /// </summary>
        /// <param name="innerException"></param>
        /// <returns></returns>
        private static string BuildInnerExceptionString(Exception innerException)
        {
            string msg = string.Empty;

            msg += Environment.NewLine + " InnerException " ;
            msg += Environment.NewLine + innerException.Message + Environment.NewLine + innerException.StackTrace  ;

            return msg;
        }
    }
}
