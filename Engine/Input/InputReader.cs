/*
 * Tracks keyboard and mouse state for one Windows Forms control by subscribing to its input events
 * in the constructor. Key and button handlers set flags in dictionaries seeded with every enum
 * value, and IsKeyPressed and IsMousePressed read those flags. The move and wheel handlers keep
 * absolute positions and add up relative changes. Capture must be called once per polling step,
 * after which the Relative values hold the change since the previous Capture. Enter and leave
 * events update IsMouseFocused and forward to optional callbacks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Engine.Input
{
    public class InputReader
    {
        private Control listener;

        private Dictionary<KeyCodes, bool> keysPressed;

        private Dictionary<MouseButtons, bool> mouseButtonsPressed;

        private bool isMouseFocused;
        private int absoluteMouseX;
        private int absoluteMouseY;
        private int absoluteMouseZ;
        private int relativeMouseX;
        private int relativeMouseY;
        private int relativeMouseZ;

        /// <summary>
        /// These hold the counter values at the last Capture, for the wheel here and for moves
        /// below; a counter equal to its captured value means no event has arrived since.
        /// </summary>
        private long mouseWheelCountCaptured;
        private long mouseWheelCount;

        private long mouseMoveCountCaptured;
        private long mouseMoveCount;

        public delegate void OnMouseEnterEvent();
        public delegate void OnMouseLeaveEvent();

        public OnMouseEnterEvent OnMouseEnter;
        public OnMouseLeaveEvent OnMouseLeave;

        public bool IsMouseFocused { get { return isMouseFocused; } set { isMouseFocused = value; } }
        public int AbsoluteMouseX { get { return absoluteMouseX; } }
        public int AbsoluteMouseY { get { return absoluteMouseY; } }
        public int AbsoluteMouseZ { get { return absoluteMouseZ; } }
        public int RelativeMouseX { get { return relativeMouseX; } }
        public int RelativeMouseY { get { return relativeMouseY; } }
        public int RelativeMouseZ { get { return relativeMouseZ; } }

        public InputReader(Control target)
        {
            
            keysPressed = new Dictionary<KeyCodes, bool>();

            foreach (KeyCodes val in EnumUtil.GetValues<KeyCodes>())
            {
                // Dictionary.Add throws on a duplicate key, so a value that GetValues lists twice
                // is added only once.
                if (!keysPressed.ContainsKey(val))
                    keysPressed.Add(val, false);
            }

            mouseButtonsPressed = new Dictionary<MouseButtons, bool>();

            foreach (MouseButtons val in EnumUtil.GetValues<MouseButtons>())
            {
                if (!mouseButtonsPressed.ContainsKey(val))
                    mouseButtonsPressed.Add(val, false);
            }

            listener = target;
            listener.KeyDown += new KeyEventHandler(listener_KeyDown);
            listener.KeyUp += new KeyEventHandler(listener_KeyUp);
            listener.MouseDown += new MouseEventHandler(listener_MouseDown);
            listener.MouseUp += new MouseEventHandler(listener_MouseUp);
            listener.MouseWheel += new MouseEventHandler(listener_MouseWheel);
            listener.MouseMove += new MouseEventHandler(listener_MouseMove);
            listener.MouseEnter += new EventHandler(listener_MouseEnter);
            listener.MouseLeave += new EventHandler(listener_MouseLeave);
        }

        private void listener_MouseLeave(object sender, EventArgs e)
        {
            IsMouseFocused = false;

            // A delegate field is null when nothing has subscribed, so invoking it unchecked would
            // throw.
            if (OnMouseLeave != null)
            {
                OnMouseLeave();

            }
        }

        private void listener_MouseEnter(object sender, EventArgs e)
        {
            IsMouseFocused = true; 

            if (OnMouseEnter != null)
            {
                OnMouseEnter();
            }
        }
  
        private void listener_KeyDown(object sender, KeyEventArgs e)
        {
            // A key code missing from the seeded keys is added by the indexer setter rather than
            // throwing.
            keysPressed[(KeyCodes)e.KeyCode] = true;
        }

        private void listener_KeyUp(object sender, KeyEventArgs e)
        {
            keysPressed[(KeyCodes)e.KeyCode] = false;
        }

        private void listener_MouseDown(object sender, MouseEventArgs e)
        {
            mouseButtonsPressed[(MouseButtons)e.Button] = true;
           
            // Focusing the control on a click lets it receive KeyDown and KeyUp, which only reach
            // the focused control.
            listener.Focus();
        }

        private void listener_MouseUp(object sender, MouseEventArgs e)
        {
            mouseButtonsPressed[(MouseButtons)e.Button] = false;
        }

        private void listener_MouseMove(object sender, MouseEventArgs e)
        {
            // the first move since the last Capture starts a new sum
            if (mouseMoveCount == mouseMoveCountCaptured)
            {
                relativeMouseX = 0;
                relativeMouseY = 0;
            }

            // Example: absolute X is 100, and moves to 103 then 108 add 3 + 5 = 8. The first move
            // after the next Capture restarts the sum at 0. Absolute values start at 0, so the
            // very first move counts its whole position.
            relativeMouseX += (e.Location.X - absoluteMouseX);
            absoluteMouseX = e.Location.X;

            relativeMouseY += (e.Location.Y - absoluteMouseY);
            absoluteMouseY = e.Location.Y;

            // a count, not the clock, as two events can fall in one tick
            mouseMoveCount++;

        }

        private void listener_MouseWheel(object sender, MouseEventArgs e)
        {
            // Same reset rule as for moves. e.Delta is commonly 120 per notch, so two notches
            // after a Capture give 240.
            if (mouseWheelCount == mouseWheelCountCaptured)
            {
                relativeMouseZ = 0;
            }

            int delta = e.Delta;
            relativeMouseZ += delta;
            // AbsoluteMouseZ is a running total of all wheel deltas since construction.
            absoluteMouseZ += delta;

            mouseWheelCount++;
        }

        /// <summary>
        /// Call once per polling step before reading the Relative values. If events arrived since
        /// the last call, the sums are kept for reading; if none did, they are zeroed, so a still
        /// mouse reports 0 rather than the previous step's motion.
        /// </summary>
        public void Capture()
        {
            if (mouseMoveCount == mouseMoveCountCaptured)
            {
                relativeMouseX = 0;
                relativeMouseY = 0;    
            }
            mouseMoveCountCaptured = mouseMoveCount;
     

            if (mouseWheelCount == mouseWheelCountCaptured)
            {
                relativeMouseZ = 0;
            }
            mouseWheelCountCaptured = mouseWheelCount;
        }


        /// <summary>
        /// Throws KeyNotFoundException for a value neither seeded in the constructor nor seen in a
        /// key event.
        /// </summary>
        public bool IsKeyPressed(KeyCodes key)
        {
            return keysPressed[key];
        }

        public bool IsMousePressed(MouseButtons button)
        {
            return mouseButtonsPressed[button];
        }

    }


    /// <summary>
    /// Inside this namespace this enum takes precedence over the Windows Forms type of the same
    /// name. Its values match the Windows Forms flags, so the casts in the mouse handlers keep each
    /// button.
    /// </summary>
    public enum MouseButtons
    {
        None = 0,
        Left = 1048576,
        Right = 2097152,
        Middle = 4194304,
        XButton1 = 8388608,
        XButton2 = 16777216,
    }
}
