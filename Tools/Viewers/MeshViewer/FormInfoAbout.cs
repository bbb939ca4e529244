namespace Tools.Viewers.MeshViewer
{
    /// <summary>
    /// Help > About: the program's name and version.
    /// </summary>
    public class FormInfoAbout : FormInfo
    {
        public FormInfoAbout()
            : base("About", "")
        {
            Controls["labelInfo"].Text = ProductName + " " + ProductVersion;
        }
    }
}
