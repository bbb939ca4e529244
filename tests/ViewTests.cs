/*
 * Checks the viewer's View and Help menus by running the program through Script.Run. The tests
 * read the render box's frame text, which reports the camera's polygon mode and position, the
 * bounding box and the grids. Each step after Open acts on the viewer or a dialog. Each step on
 * the viewer sees a frame drawn after the step before, so a read placed right after a click sees
 * the click's effect.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Tests.Script;

namespace Tests
{
    public class ViewTests
    {
        /// <summary>
        /// The asserts compare the checked items with entries of this array by index: smooth, flat,
        /// wireframe, point cloud.
        /// </summary>
        private static readonly string[] RenderItems =
            { "smoothShadedToolStripMenuItem", "flatShadedToolStripMenuItem", "wireframeToolStripMenuItem", "pointCloudToolStripMenuItem" };

        private static Action<Form> Click(string item)
        {
            return viewer => Item(viewer, "viewToolStripMenuItem", item).PerformClick();
        }

        private static string[] Checked(Form viewer)
        {
            return RenderItems.Where(item => Item(viewer, "viewToolStripMenuItem", item).Checked).ToArray();
        }

        [Fact]
        public void TheRenderTypesReachTheCameraAsOneRadioGroup()
        {
            string[] frames = new string[4];
            string[][] checks = new string[4][];
            // Point cloud is clicked twice, and it must stay checked and keep the camera at
            // Points, so the items act as a radio group rather than as toggles.
            Run(Cube, Open,
                Click("wireframeToolStripMenuItem"), viewer => { frames[0] = Frame(viewer); checks[0] = Checked(viewer); },
                Click("pointCloudToolStripMenuItem"), viewer => { frames[1] = Frame(viewer); checks[1] = Checked(viewer); },
                Click("pointCloudToolStripMenuItem"), viewer => { frames[2] = Frame(viewer); checks[2] = Checked(viewer); },
                Click("flatShadedToolStripMenuItem"), viewer => { frames[3] = Frame(viewer); checks[3] = Checked(viewer); });

            Assert.Contains("Camera: Wireframe at", frames[0]);
            Assert.Contains("Camera: Points at", frames[1]);
            Assert.Contains("Camera: Points at", frames[2]);
            Assert.Contains("Camera: Solid at", frames[3]);
            Assert.Equal(new[] { RenderItems[2] }, checks[0]);
            Assert.Equal(new[] { RenderItems[3] }, checks[1]);
            Assert.Equal(new[] { RenderItems[3] }, checks[2]);
            Assert.Equal(new[] { RenderItems[1] }, checks[3]);
        }

        [Fact]
        public void TheBoundingBoxAndTheGridsAreShownAndHidden()
        {
            string[] frames = new string[3];
            // Both items are toggled on and then off again. The last frame must match the first
            // one exactly, so the second pair of clicks undoes the first.
            Run(Cube, Open, viewer => frames[0] = Frame(viewer),
                Click("boundingBoxToolStripMenuItem"), Click("gridsToolStripMenuItem"), viewer => frames[1] = Frame(viewer),
                Click("boundingBoxToolStripMenuItem"), Click("gridsToolStripMenuItem"), viewer => frames[2] = Frame(viewer));

            Assert.DoesNotContain("bounding box", frames[0]);
            // By default the grid is drawn with 22 lines and no bounding box is shown.
            Assert.Contains("Lines Grid: 22 lines", frames[0]);
            Assert.Contains("(1, 1, 1), bounding box", frames[1]);
            Assert.DoesNotContain("Lines Grid", frames[1]);
            Assert.Equal(frames[0], frames[2]);
        }

        [Fact]
        public void AKeyHeldOverTheRenderBoxMovesTheCamera()
        {
            string[] frames = new string[2];
            Run(Cube, Open,
                viewer =>
                {
                    frames[0] = Frame(viewer);
                    Control box = Find<Control>(viewer, "renderBox");
                    Events.Raise(box, "MouseEnter", EventArgs.Empty);
                    // The key stays down after this step. The empty step that follows only waits
                    // out one more drawn frame before the position is read again.
                    Events.Key(box, Keys.W, true);
                },
                viewer => { }, viewer => frames[1] = Frame(viewer));

            Assert.Contains("Camera: Solid at (13.86, 0, 0)", frames[0]);
            Assert.DoesNotContain("Camera: Solid at (13.86, 0, 0)", frames[1]);
        }

        /// <summary>A step that opens a dialog runs after the timer's tick, so that the timer ticks in the dialog.</summary>
        private static Action<Form> Later(Action<Form> step)
        {
            // BeginInvoke runs the step after the tick handler returns, so a modal dialog opened
            // by the step does not hold up that tick. Later ticks then find the dialog in front
            // and run the next steps on it.
            return form => form.BeginInvoke(step, form);
        }

        [Fact]
        public void TheHelpDialogsOpenAndCloseWithOk()
        {
            string[] texts = new string[2];
            // Clicking the dialog's AcceptButton closes it, so the next step finds the viewer in
            // front again.
            Action<Form> ok = dialog => ((Button)dialog.AcceptButton).PerformClick();
            Run(Cube, Open,
                Later(viewer => Item(viewer, "helpToolStripMenuItem", "aboutToolStripMenuItem").PerformClick()),
                dialog => texts[0] = dialog.GetType().Name + ": " + dialog.Controls["labelInfo"].Text, ok,
                Later(viewer => Item(viewer, "helpToolStripMenuItem", "helpControlsToolStripMenuItem").PerformClick()),
                dialog => texts[1] = dialog.GetType().Name + ": " + dialog.Controls["labelInfo"].Text, ok,
                viewer => Assert.IsType<Tools.Viewers.MeshViewer.FormMeshViewer>(viewer));

            Assert.StartsWith("FormInfoAbout: Mesh Viewer 1.0.0", texts[0]);
            Assert.StartsWith("FormInfoControls: ", texts[1]);
            Assert.Contains("W / S: orbit up and down", texts[1]);
        }
    }
}
