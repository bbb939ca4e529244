using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Engine.Input
{
    public class InputReader
    {
        private Control listener;

        private Dictionary<KeyCodes, bool> listener_KeyCodes;

        private Dictionary<MouseButtons, bool> listener_MouseButtons;

        private bool isMouseFocused;
        private int absoluteMouseX;
        private int absoluteMouseY;
        private int absoluteMouseZ;
        private int relativeMouseX;
        private int relativeMouseY;
        private int relativeMouseZ;

        private long mouseWheelTimeCaptured;
        private long mouseWheelTime;

        private long mouseMoveTimeCaptured;
        private long mouseMoveTime;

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
            
            listener_KeyCodes = new Dictionary<KeyCodes, bool>();

            foreach (KeyCodes val in EnumUtil.GetValues<KeyCodes>())
            {
                if (!listener_KeyCodes.ContainsKey(val))
                    listener_KeyCodes.Add(val, false);
            }

            listener_MouseButtons = new Dictionary<MouseButtons, bool>();

            foreach (MouseButtons val in EnumUtil.GetValues<MouseButtons>())
            {
                if (!listener_MouseButtons.ContainsKey(val))
                    listener_MouseButtons.Add(val, false);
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
            listener_KeyCodes[(KeyCodes)e.KeyCode] = true;
        }

        private void listener_KeyUp(object sender, KeyEventArgs e)
        {
            listener_KeyCodes[(KeyCodes)e.KeyCode] = false;
        }

        private void listener_MouseDown(object sender, MouseEventArgs e)
        {
            listener_MouseButtons[(MouseButtons)e.Button] = true;
           
            listener.Focus();
        }

        private void listener_MouseUp(object sender, MouseEventArgs e)
        {
            listener_MouseButtons[(MouseButtons)e.Button] = false;
        }

        private void listener_MouseMove(object sender, MouseEventArgs e)
        {
            // the first move since the last Capture starts a new sum
            if (mouseMoveTime == mouseMoveTimeCaptured)
            {
                relativeMouseX = 0;
                relativeMouseY = 0;
            }

            int axo = e.Location.X;
            relativeMouseX += (axo - absoluteMouseX);
            absoluteMouseX = axo;

            int ayo = e.Location.Y;
            relativeMouseY += (ayo - absoluteMouseY);
            absoluteMouseY = ayo;

            // counts events, as two of them can fall in one tick of the clock
            mouseMoveTime++;

        }

        private void listener_MouseWheel(object sender, MouseEventArgs e)
        {
            if (mouseWheelTime == mouseWheelTimeCaptured)
            {
                relativeMouseZ = 0;
            }

            int delta = e.Delta;
            relativeMouseZ += delta;
            absoluteMouseZ += delta;

            mouseWheelTime++;
        }

        public void Capture()
        {
            if (mouseMoveTime == mouseMoveTimeCaptured)
            {
                relativeMouseX = 0;
                relativeMouseY = 0;    
            }
            mouseMoveTimeCaptured = mouseMoveTime;
     

            if (mouseWheelTime == mouseWheelTimeCaptured)
            {
                relativeMouseZ = 0;
            }
            mouseWheelTimeCaptured = mouseWheelTime;
        }


        public bool IsKeyPressed(KeyCodes key)
        {
            bool val = listener_KeyCodes[key];
            return val;
        }

        public bool IsMousePressed(MouseButtons button)
        {
            bool val = listener_MouseButtons[button];
            return val;
        }

    }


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
