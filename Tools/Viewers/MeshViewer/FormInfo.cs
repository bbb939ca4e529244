/*
 * Shows a fixed-size modal dialog with the caller's title and text, in a label filling the area
 * above an OK button that closes it with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Tools.Viewers.MeshViewer
{
    /// <summary>
    /// A plain dialog: a text, and an OK button that closes it.
    /// </summary>
    public class FormInfo : Form
    {
        private Label labelInfo;
        private Button buttonOk;

        public FormInfo(string title, string text)
        {
            InitializeComponent();
            Text = title;
            labelInfo.Text = text;
        }

        private void InitializeComponent()
        {
            labelInfo = new Label();
            buttonOk = new Button();
            SuspendLayout();
            // 
            // labelInfo
            // 
            labelInfo.Dock = DockStyle.Fill;
            labelInfo.Name = "labelInfo";
            labelInfo.Padding = new Padding(12);
            // 
            // buttonOk
            // 
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Dock = DockStyle.Bottom;
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(75, 28);
            buttonOk.Text = "OK";
            // 
            // FormInfo
            // 
            AcceptButton = buttonOk;
            ClientSize = new Size(360, 200);
            Controls.Add(labelInfo);
            Controls.Add(buttonOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
