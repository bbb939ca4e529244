/*
 * Helpers for the window tests. Run starts the program and feeds it steps from a timer. Any
 * exception a step throws is held and the remaining steps are skipped, and the first failure is
 * thrown again once Program.Run returns and every form left open has been disposed. The other
 * helpers find menu items, controls and tool strip items by name, read the viewer's frame text,
 * and make temporary folders.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tools.Viewers.MeshViewer;

namespace Tests
{
    /// <summary>
    /// Runs the program as Program joins it, doing one step at each tick of a timer on the window in
    /// front, and closing that window once the steps are done. A step on the viewer waits for a frame
    /// drawn after the step before.
    /// </summary>
    static class Script
    {
        /// <summary>
        /// GetFullPath resolves the name against the current directory when the class is first
        /// used.
        /// </summary>
        public static readonly string Cube = Path.GetFullPath("cube.mesh");

        public static void Run(string meshPath, params Action<Form>[] steps)
        {
            Exception failure = null;
            int next = 0;
            using (Timer timer = new Timer { Interval = 150 })
            {
                timer.Tick += delegate
                {
                    // The last open form is taken to be the one in front, such as a dialog over
                    // the viewer.
                    Form form = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault();
                    FormMeshViewer viewer = form as FormMeshViewer;
                    // An empty text means no frame has been drawn since the last step cleared it,
                    // so the tick leaves the step counter alone and waits for a later tick.
                    if (viewer != null && viewer.RenderBox.Text == "")
                    {
                        return;
                    }
                    // The counter moves on before the step runs, so a tick that arrives while the
                    // step is still running goes to the following step instead of repeating this
                    // one.
                    int step = next++;
                    try
                    {
                        if (step < steps.Length)
                        {
                            steps[step](form);
                            if (viewer != null)
                            {
                                viewer.RenderBox.Text = "";
                            }
                        }
                        else
                        {
                            // Once the steps are used up, every later tick closes whatever form is
                            // in front, until Program.Run returns.
                            form.Close();
                        }
                    }
                    catch (Exception e)
                    {
                        failure = failure ?? e;
                        // Jumping to the end skips the remaining steps, so the next ticks close
                        // the windows.
                        next = steps.Length;
                    }
                };
                timer.Start();
                try
                {
                    Program.Run(meshPath);
                }
                finally
                {
                    // The forms are copied into a list first, because disposing a form removes it
                    // from OpenForms during the loop.
                    foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                    {
                        form.Dispose();
                    }
                }
            }
            if (failure != null)
            {
                // The first failure is passed as the inner exception so that its message and stack
                // reach the test.
                throw new Exception("A step failed", failure);
            }
        }

        /// <summary>Accepts the chooser.</summary>
        public static void Open(Form chooser)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it and returns that
            // result.
            chooser.DialogResult = DialogResult.OK;
        }

        public static ToolStripMenuItem Item(Form form, string menu, string item)
        {
            return (ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items[menu]).DropDownItems[item];
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // Searches child controls at every depth. No match makes [0] throw, and a control of
            // another type makes the cast throw.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>An item of the chooser's resource tool strip.</summary>
        public static ToolStripItem Tool(Form chooser, string name)
        {
            return Find<ToolStrip>(chooser, "toolStripResources").Items[name];
        }

        public static string Frame(Form viewer)
        {
            return ((FormMeshViewer)viewer).RenderBox.Text;
        }

        public static string NewFolder(params string[] subfolders)
        {
            // A new GUID gives each call its own folder under the temporary directory; the folder
            // is not deleted afterwards.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            foreach (string subfolder in subfolders)
            {
                Directory.CreateDirectory(Path.Combine(folder, subfolder));
            }
            return folder;
        }
    }
}
