/*
 * Checks that InputReader follows a Windows Forms control. It covers key and button state,
 * absolute and relative mouse position, the wheel, and mouse focus with its enter and leave
 * callbacks. Relative values are measured from the values at the last Capture, which start at
 * zero.
 */
using System;
using System.Windows.Forms;
using Engine.Input;
using Xunit;
using MouseButtons = System.Windows.Forms.MouseButtons;

namespace Tests
{
    public class InputTests
    {
        private readonly Control control = new Control();
        private readonly InputReader input;

        public InputTests()
        {
            // xUnit builds a new instance for each test, so each test gets a fresh control and
            // reader with nothing pressed and no moves recorded.
            input = new InputReader(control);
        }

        [Fact]
        public void ReadsTheKeysButtonsMovesWheelAndFocusOfTheControl()
        {
            int entered = 0, left = 0;
            input.OnMouseEnter = () => entered++;
            input.OnMouseLeave = () => left++;
            // The control sits on a shown form because a control that is not visible cannot take
            // focus, and the right-button press below is expected to focus it.
            using (Form form = new Form())
            {
                form.Controls.Add(control);
                form.Show();

                Events.Raise(control, "MouseEnter", EventArgs.Empty);
                Assert.True(input.IsMouseFocused);
                Events.Key(control, Keys.W, true);
                Assert.True(input.IsKeyPressed(KeyCodes.W));
                Events.Key(control, Keys.W, false);
                Assert.False(input.IsKeyPressed(KeyCodes.W));

                Events.Mouse(control, "MouseDown", MouseButtons.Right, 0, 0, 0);
                Assert.True(input.IsMousePressed(Engine.Input.MouseButtons.Right));
                Assert.True(control.Focused);
                Events.Mouse(control, "MouseUp", MouseButtons.Right, 0, 0, 0);
                Assert.False(input.IsMousePressed(Engine.Input.MouseButtons.Right));

                Events.Mouse(control, "MouseMove", MouseButtons.None, 10, 20, 0);
                Events.Mouse(control, "MouseMove", MouseButtons.None, 15, 22, 0);
                Events.Mouse(control, "MouseWheel", MouseButtons.None, 15, 22, 120);
                Events.Mouse(control, "MouseWheel", MouseButtons.None, 15, 22, -240);
                // The position follows the last move, so X is 15 and Y is 22. The wheel sums its
                // deltas: 120 - 240 = -120. With no Capture yet, the relative values are measured
                // from zero, so they equal the absolute ones.
                Assert.Equal(new[] { 15, 22, -120, 15, 22, -120 }, new[] { input.AbsoluteMouseX, input.AbsoluteMouseY,
                    input.AbsoluteMouseZ, input.RelativeMouseX, input.RelativeMouseY, input.RelativeMouseZ });

                Events.Raise(control, "MouseLeave", EventArgs.Empty);
                Assert.False(input.IsMouseFocused);
                Assert.Equal(new[] { 1, 1 }, new[] { entered, left });
            }
        }

        [Fact]
        public void CaptureSumsTheMovesSinceTheLastCaptureAndClearsWhenNoneCame()
        {
            Events.Mouse(control, "MouseMove", MouseButtons.None, 7, 9, 0);
            Events.Mouse(control, "MouseWheel", MouseButtons.None, 7, 9, 120);
            Events.Mouse(control, "MouseMove", MouseButtons.None, 10, 13, 0);
            // After moves to (7, 9) and then (10, 13), plus one wheel step of 120, the relative
            // values measured from the zero start are (10, 13, 120).
            input.Capture();
            Assert.Equal(new[] { 10, 13, 120 }, new[] { input.RelativeMouseX, input.RelativeMouseY, input.RelativeMouseZ });

            input.Capture();
            Assert.Equal(new[] { 0, 0, 0 }, new[] { input.RelativeMouseX, input.RelativeMouseY, input.RelativeMouseZ });
            Assert.Equal(new[] { 10, 13, 120 }, new[] { input.AbsoluteMouseX, input.AbsoluteMouseY, input.AbsoluteMouseZ });

            Events.Mouse(control, "MouseMove", MouseButtons.None, 12, 14, 0);
            // From the values kept at the last capture, (10, 13), a move to (12, 14) gives (2, 1),
            // and no wheel gives 0.
            input.Capture();
            Assert.Equal(new[] { 2, 1, 0 }, new[] { input.RelativeMouseX, input.RelativeMouseY, input.RelativeMouseZ });
        }

        [Fact]
        public void EveryKeyOfTheKeyboardIsReadBeforeAndAfterItIsPressed()
        {
            foreach (Keys key in Enum.GetValues(typeof(Keys)))
            {
                // Keys.KeyCode is a mask rather than a key, and values with modifier bits (Shift,
                // Control, Alt, Modifiers) are not plain keys, so both are skipped.
                if (key == Keys.KeyCode || (key & Keys.Modifiers) != 0)
                {
                    continue;
                }
                // The cast expects KeyCodes to share the numeric values of Keys.
                KeyCodes code = (KeyCodes)key;
                Assert.False(input.IsKeyPressed(code));
                // The key is pressed with Shift added, so the reader has to strip modifier bits.
                // It is then released without Shift, which must clear it before the next value is
                // checked.
                Events.Key(control, key | Keys.Shift, true);
                Assert.True(input.IsKeyPressed(code));
                Events.Key(control, key, false);
            }
        }
    }
}
