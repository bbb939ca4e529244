/*
 * Starts a mesh viewer. Main sets the working directory to the executable's folder and passes an
 * optional mesh path to Run. Run shows a chooser dialog, creates the engine root, registers
 * resource locations from the config file and then from the chooser, selects Direct3D9 and opens
 * the viewer form. Form events go to handlers that act on the static Viewer field, which Run
 * assigns in its using block. Exceptions after the dialog are logged, rethrown and printed to the
 * console by Main, which then waits for Enter.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Axiom.Core;
using Engine.GuiDANCE;
using Engine.GuiDANCE.Configuration;

namespace Tools.Viewers.MeshViewer
{

    public static class Application
    {
        /// <summary>
        /// This name is relative, so it resolves against the current directory that Main sets to
        /// the executable's folder.
        /// </summary>
        private const string CONFIG_FILE = "ViewerConfig.xml";

        static Root engine;
        public static MeshViewer Viewer;
        /// <summary>
        /// Called by Run after the Root is constructed. It adds each FilePath row's src and type as
        /// a resource location. If the file is absent, nothing is added and no error is raised.
        /// </summary>
        private static void setup()
        {
            string strConfigFilePath = Path.GetFullPath(CONFIG_FILE);
            if (File.Exists(strConfigFilePath))
            {
                EngineConfig ec = new EngineConfig();

                ec.ReadXml(CONFIG_FILE);

                foreach (EngineConfig.FilePathRow fileRow in ec.FilePath)
                {
                    ResourceGroupManager.Instance.AddResourceLocation(fileRow.src, fileRow.type);
                }
            }
        }

        #region Public Methods
        /// <summary>
        /// If the chooser is cancelled, Run returns without creating the engine. Nothing is logged
        /// in that case.
        /// </summary>
        public static void Run(string fullMeshPath)
        {
            FormMeshChooser chooser = new FormMeshChooser(fullMeshPath);

            if (chooser.ShowDialog() == DialogResult.OK)
            {
                fullMeshPath = chooser.MeshFileName;
                string meshName = chooser.MeshName;

                try
                {
                    engine = new Root("Engine.log");

                    setup();

                    // Chooser paths are registered after any paths from the config file.
                    for (int i = 0; i < chooser.ResourcePaths.Count; i++)
                        ResourceGroupManager.Instance.AddResourceLocation(chooser.ResourcePaths[i].Path, chooser.ResourcePaths[i].Type);
                    chooser.Dispose();

                    // Mesh Viewers should generally be in DirectX
                    engine.RenderSystem = engine.RenderSystems["Direct3D9"];

                    // change setting defaults
                    engine.RenderSystem.ConfigOptions["Video Mode"].Value = "1024 x 768 @ 32-bit colour";

                    FormMeshViewer f = new FormMeshViewer();

                    f.FormClosing += new FormClosingEventHandler(form_FormClosing);
                    f.RenderTypeChanged += new FormMeshViewer.RenderTypeChangedEventHandler(form_RenderTypeChanged);
                    f.BoundingBoxVisibilityChanged += new FormMeshViewer.BoundingBoxVisibilityChangedEventHandler(form_BoundingBoxVisibilityChanged);
                    f.GridsVisibilityChanged += new FormMeshViewer.GridsVisibilityChangedEventHandler(form_GridsVisibilityChanged);
                    f.Show();
                    
                    // Viewer is set here, before Start, so the form handlers can reach it. It is
                    // disposed when Start returns.
                    using (Viewer = new MeshViewer(f.RenderBox, meshName))
                    {
                        Viewer.Start();
                    }
                }
                catch (Exception ex)
                {
                    // Failures after the dialog closes go to the engine log, then on to Main's handler.
                    LogManager.Instance.Write(BuildExceptionString(ex));
                    throw;
                }
            }
        }
        #endregion

        #region Private Methods
        private static void form_GridsVisibilityChanged(bool show)
        {
            Viewer.GridsVisibility = show;
        }
        private static void form_BoundingBoxVisibilityChanged(bool show)
        {
            Viewer.BoundingBoxVisibility = show;
        }
        private static void form_RenderTypeChanged(GuiBase.RenderTypes type, bool normalizeNormals)
        {
            Viewer.RenderType = type;
        }
        /// <summary>
        /// Closing the viewer form calls Stop on the current Viewer.
        /// </summary>
        private static void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            Viewer.Stop();
        }
        /// <summary>
        /// Windows Forms dialogs need a single-threaded apartment on the main thread.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // initialize current directory
            string executableDirectory = new FileInfo(System.Windows.Forms.Application.ExecutablePath).DirectoryName;

            // The current directory is set before anything else, so relative names such as the
            // config file and the log resolve beside the executable.
            Directory.SetCurrentDirectory(executableDirectory);

            try
            {
                string fullMeshPath = null;
                // Only the first argument is used. With no arguments, the chooser receives null as
                // its starting path.
                if (args != null && args.Length > 0)
                {
                    fullMeshPath = args[0];
                    Console.WriteLine("Loading Mesh " + fullMeshPath);
                }
                Run(fullMeshPath);
            }
            catch (Exception x)
            {
                Console.WriteLine(BuildExceptionString(x));
                Console.WriteLine("An exception has occurred.  Press enter to continue...");
                Console.ReadLine();
            }
        }
        /// <summary>
        /// Joins each level's message and stack trace. For an exception with one inner exception,
        /// this gives the outer message and trace, then an " InnerException " header, then the
        /// inner message and trace.
        /// </summary>
        private static string BuildExceptionString(Exception exception)
        {
            string msg = string.Empty;

            // Walk the entire exception chain down to the original exception.
            msg += exception.Message + Environment.NewLine + exception.StackTrace;
            // Each pass appends the current inner exception and then steps down a level, so the
            // loop ends at the innermost one.
            while (exception.InnerException != null)
            {
                msg += BuildInnerExceptionString(exception.InnerException);
                exception = exception.InnerException;
            }
            return msg;
        }
        /// <summary>
        /// Formats one nested level, with a newline before the header and another before its
        /// message.
        /// </summary>
        private static string BuildInnerExceptionString(Exception innerException)
        {
            string msg = string.Empty;

            msg += Environment.NewLine + " InnerException ";
            msg += Environment.NewLine + innerException.Message + Environment.NewLine + innerException.StackTrace;
            return msg;
        }
        #endregion
    }
}
