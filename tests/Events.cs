/*
 * Raises a control's events by reflection so that its handlers run as they would for real input.
 * The assembly attribute makes xUnit run the tests one at a time.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Raises a control's events as Windows Forms does, through its protected On... methods.
    /// </summary>
    static class Events
    {
        public static void Raise(Control control, string name, EventArgs e)
        {
            // The lookup needs the exact runtime type of e as its parameter type, so an argument
            // of a derived type finds no method, GetMethod returns null and Invoke throws.
            typeof(Control).GetMethod("On" + name, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        public static void Key(Control control, Keys key, bool down)
        {
            Raise(control, down ? "KeyDown" : "KeyUp", new KeyEventArgs(key));
        }

        public static void Mouse(Control control, string name, MouseButtons button, int x, int y, int delta)
        {
            Raise(control, name, new MouseEventArgs(button, 1, x, y, delta));
        }
    }
}
