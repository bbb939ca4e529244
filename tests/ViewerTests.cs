/*
 * These xUnit tests drive the viewer through the Tests.Script helpers. Run takes a mesh path, or
 * null, plus actions on the forms it shows, and each test then checks the text captured by Frame,
 * the engine log and the render system settings on Root.Instance. Every test starts with neither
 * the log nor ViewerConfig.xml present, so file checks reflect only that test's run.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Axiom.Core;
using Xunit;
using static Tests.Script;

namespace Tests
{
    public class ViewerTests
    {
        private const string LOG = "Engine.log";

        /// <summary>
        /// xUnit builds a new instance for each test, so this cleanup runs before every test, and
        /// File.Delete does not throw when the file is absent.
        /// </summary>
        public ViewerTests()
        {
            File.Delete(LOG);
            File.Delete("ViewerConfig.xml");
        }

        [Fact]
        public void ClosingTheChooserEndsWithNoEngine()
        {
            // With no mesh path and the chooser closed, no log file shows the engine never
            // started.
            Run(null, chooser => chooser.Close());

            Assert.False(File.Exists(LOG));
        }

        [Fact]
        public void OpenShowsTheMeshUntilFileClose()
        {
            string frame = null;
            // The frame is captured before File > Close, while the mesh is still shown.
            Run(Cube, Open, viewer => frame = Frame(viewer), viewer => Item(viewer, "fileToolStripMenuItem", "closeToolStripMenuItem").PerformClick());

            Assert.Contains("Entity Mesh: mesh cube.mesh, bounds (-1, -1, -1) to (1, 1, 1)", frame);
            Assert.Contains("Camera Camera: Solid at (13.86, 0, 0)", frame);
            Assert.Equal("Direct3D9", Root.Instance.RenderSystem.Name);
            Assert.Equal("1024 x 768 @ 32-bit colour", Root.Instance.RenderSystem.ConfigOptions["Video Mode"].Value);
            Assert.True(File.Exists(LOG));
        }

        [Fact]
        public void ViewerConfigLocationsAreRegistered()
        {
            string media = NewFolder();
            File.Copy(Cube, Path.Combine(media, "config.mesh"));
            File.WriteAllText("ViewerConfig.xml", "<EngineConfig><FilePath src=\"" + media + "\" type=\"Folder\" /></EngineConfig>");
            // The chosen file holds only text, and RemoveAll clears the chooser's locations first,
            // so the mesh can come only from the folder registered in ViewerConfig.xml.
            string chosen = Path.Combine(NewFolder("meshes"), "meshes", "config.mesh");
            File.WriteAllText(chosen, "no mesh");

            string frame = null;
            Run(chosen, RemoveAll, Open, viewer => frame = Frame(viewer));

            Assert.Contains("mesh config.mesh", frame);
        }

        [Fact]
        public void AMeshIsFoundInsideAZip()
        {
            string folder = NewFolder("meshes");
            using (ZipArchive zip = ZipFile.Open(Path.Combine(folder, "meshes.zip"), ZipArchiveMode.Create))
            {
                zip.CreateEntryFromFile(Cube, "models/zipped.mesh");
            }
            // This placeholder file is not a mesh, so a match proves the mesh came from the
            // archive entry models/zipped.mesh.
            string chosen = Path.Combine(folder, "meshes", "zipped.mesh");
            File.WriteAllText(chosen, "no mesh");

            string frame = null;
            Run(chosen, Open, viewer => frame = Frame(viewer));

            Assert.Contains("mesh zipped.mesh", frame);
        }

        [Fact]
        public void FailuresAfterOpenAreLoggedWithTheirInnerExceptionsAndReachMain()
        {
            // With every location removed, cube.mesh cannot be resolved, and the exception reaches
            // the caller.
            Assert.Throws<AxiomException>(() => Run(Cube, RemoveAll, Open));
            string log = File.ReadAllText(LOG);
            Assert.Contains("Unable to create entity 'Mesh' from mesh 'cube.mesh'.", log);
            Assert.Contains(" InnerException " + System.Environment.NewLine + "Cannot locate resource 'cube.mesh' in any registered location.", log);

            // A placeholder file in a searched folder is found but rejected as not a mesh.
            string chosen = Path.Combine(NewFolder("meshes"), "meshes", "broken.mesh");
            File.WriteAllText(chosen, "no mesh");
            Assert.Throws<AxiomException>(() => Run(chosen, Open));
            Assert.Contains(" InnerException " + System.Environment.NewLine + "'broken.mesh' is not a mesh file.", File.ReadAllText(LOG));
        }

        private static void RemoveAll(Form chooser)
        {
            ((ToolStripDropDownItem)Tool(chooser, "buttonRemove")).DropDownItems["buttonRemoveAll"].PerformClick();
        }
    }
}
