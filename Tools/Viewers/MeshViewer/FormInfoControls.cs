namespace Tools.Viewers.MeshViewer
{
    /// <summary>
    /// Help > Help Controls: the keys and mouse moves that move the camera over the render box.
    /// </summary>
    public class FormInfoControls : FormInfo
    {
        public FormInfoControls()
            : base("Help Controls",
                "With the mouse over the view:\n\n" +
                "Mouse wheel, Page Up / Page Down: zoom in and out\n" +
                "Middle button drag: pan\n" +
                "Right button drag, Q / E: turn about the view axis\n" +
                "W / S: orbit up and down\n" +
                "A / D: orbit left and right")
        {
        }
    }
}
