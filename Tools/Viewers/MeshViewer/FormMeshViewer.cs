/*
 * Builds a mesh viewer window whose View menu drives rendering indirectly: each menu click updates
 * check marks, raises one of three events, or both, and the subscribed code changes what the
 * render box shows. The constructor runs InitializeComponent, which creates the controls, lays
 * them out and wires every Click handler. The click handlers read the private delegate fields that
 * the custom event accessors fill, so subscriptions must exist before the menu is used. The render
 * box is reachable through RenderBox for outside code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Tools.Viewers.MeshViewer.Properties;

namespace Tools.Viewers.MeshViewer
{
    /// <summary>
    /// Hosts a GuiRenderBox under a menu bar and reports view changes through events. It does no
    /// drawing itself.
    /// </summary>
    public class FormMeshViewer : Form
    {
        private IContainer components;
        private ToolStripContainer toolStripContainer1;
        /// <summary>
        /// Docked to fill the content panel, so it resizes with the window and sits below the menu
        /// strip.
        /// </summary>
        private Engine.GuiDANCE.GuiRenderBox renderBox;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        /// <summary>
        /// The four render-mode items are kept as a radio group by their Click handlers, and smooth
        /// shaded starts checked.
        /// </summary>
        private ToolStripMenuItem smoothShadedToolStripMenuItem;
        private ToolStripMenuItem flatShadedToolStripMenuItem;
        private ToolStripMenuItem wireframeToolStripMenuItem;
        private ToolStripMenuItem pointCloudToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// This item and the three orthogonal items are created disabled and get no Click handler,
        /// so they cannot change the view.
        /// </summary>
        private ToolStripMenuItem perspectiveToolStripMenuItem;
        private ToolStripMenuItem orthogonalFrontToolStripMenuItem;
        private ToolStripMenuItem orthogonalSideToolStripMenuItem;
        private ToolStripMenuItem orthogonalTopToolStripMenuItem;
        /// <summary>
        /// Bounding box starts unchecked and grids start checked; their handlers report the toggled
        /// state rather than setting it.
        /// </summary>
        private ToolStripMenuItem boundingBoxToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem gridsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem helpControlsToolStripMenuItem;

        /// <summary>
        /// Backing fields for the events below. They are null until the first subscription.
        /// </summary>
        private RenderTypeChangedEventHandler renderTypeChanged;
        private BoundingBoxVisibilityChangedEventHandler boundingBoxVisibilityChanged;
        private GridsVisibilityChangedEventHandler gridsVisibilityChanged;

        /// <summary>
        /// normalizeNormals is true only for the smooth shaded mode.
        /// </summary>
        public delegate void RenderTypeChangedEventHandler(Engine.GuiDANCE.GuiBase.RenderTypes type, bool normalizeNormals);

        /// <summary>
        /// show carries the menu item's Checked value after CheckOnClick has toggled it.
        /// </summary>
        public delegate void BoundingBoxVisibilityChangedEventHandler(bool show);

        public delegate void GridsVisibilityChangedEventHandler(bool show);

        protected override void Dispose(bool disposing)
        {
            // components owns renderBox, which was constructed with it, so disposing it also
            // releases the render box.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the container panels, the menu and the form while children are
        /// added and sized, then resumed, so layout is not recomputed after each property set.
        /// BeginInit and EndInit bracket the render box setup in the same way. The content panel
        /// height is the client height minus the menu strip: 564 - 24 = 540. Shortcuts Alt+1 to
        /// Alt+6 map to the View items in menu order, Alt+Q to Close and F1 to Help Controls.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof (FormMeshViewer));
            toolStripContainer1 = new ToolStripContainer();
            renderBox = new Engine.GuiDANCE.GuiRenderBox(components);
            menuStrip1 = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            closeToolStripMenuItem = new ToolStripMenuItem();
            viewToolStripMenuItem = new ToolStripMenuItem();
            smoothShadedToolStripMenuItem = new ToolStripMenuItem();
            flatShadedToolStripMenuItem = new ToolStripMenuItem();
            wireframeToolStripMenuItem = new ToolStripMenuItem();
            pointCloudToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            boundingBoxToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            gridsToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            perspectiveToolStripMenuItem = new ToolStripMenuItem();
            orthogonalFrontToolStripMenuItem = new ToolStripMenuItem();
            orthogonalSideToolStripMenuItem = new ToolStripMenuItem();
            orthogonalTopToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            helpControlsToolStripMenuItem = new ToolStripMenuItem();
            toolStripContainer1.ContentPanel.SuspendLayout();
            toolStripContainer1.TopToolStripPanel.SuspendLayout();
            toolStripContainer1.SuspendLayout();
            ((ISupportInitialize) (renderBox)).BeginInit();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            toolStripContainer1.ContentPanel.Controls.Add(renderBox);
            toolStripContainer1.ContentPanel.Size = new Size(784, 540);
            toolStripContainer1.Dock = DockStyle.Fill;
            toolStripContainer1.Location = new Point(0, 0);
            toolStripContainer1.Name = "toolStripContainer1";
            toolStripContainer1.Size = new Size(784, 564);
            toolStripContainer1.TabIndex = 0;
            toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            toolStripContainer1.TopToolStripPanel.BackColor = SystemColors.Control;
            toolStripContainer1.TopToolStripPanel.Controls.Add(menuStrip1);
            toolStripContainer1.TopToolStripPanel.RenderMode = ToolStripRenderMode.System;
            // 
            // renderBox
            // 
            renderBox.Dock = DockStyle.Fill;
            renderBox.Location = new Point(0, 0);
            renderBox.Name = "renderBox";
            renderBox.Size = new Size(784, 540);
            renderBox.TabIndex = 0;
            renderBox.TabStop = false;
            // 
            // menuStrip1
            // 
            menuStrip1.Dock = DockStyle.None;
            menuStrip1.Items.AddRange(new ToolStripItem[]
                                          {fileToolStripMenuItem, viewToolStripMenuItem, helpToolStripMenuItem});
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(784, 24);
            menuStrip1.TabIndex = 0;
            menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {closeToolStripMenuItem});
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(37, 20);
            fileToolStripMenuItem.Text = "File";
            // 
            // closeToolStripMenuItem
            // 
            closeToolStripMenuItem.Image = Resources.icon_exit;
            closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            closeToolStripMenuItem.ShortcutKeys = Keys.Alt | Keys.Q;
            closeToolStripMenuItem.Size = new Size(152, 22);
            closeToolStripMenuItem.Text = "&Close";
            closeToolStripMenuItem.Click += closeToolStripMenuItem_Click;
            // 
            // viewToolStripMenuItem
            // 
            viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
                                                             {
                                                                 smoothShadedToolStripMenuItem, flatShadedToolStripMenuItem,
                                                                 wireframeToolStripMenuItem, pointCloudToolStripMenuItem,
                                                                 toolStripSeparator2, boundingBoxToolStripMenuItem,
                                                                 toolStripSeparator1, gridsToolStripMenuItem,
                                                                 toolStripSeparator3, perspectiveToolStripMenuItem,
                                                                 orthogonalFrontToolStripMenuItem,
                                                                 orthogonalSideToolStripMenuItem,
                                                                 orthogonalTopToolStripMenuItem
                                                             });
            viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            viewToolStripMenuItem.Size = new Size(44, 20);
            viewToolStripMenuItem.Text = "View";
            // 
            // smoothShadedToolStripMenuItem
            // 
            smoothShadedToolStripMenuItem.Checked = true;
            smoothShadedToolStripMenuItem.CheckOnClick = true;
            smoothShadedToolStripMenuItem.CheckState = CheckState.Checked;
            smoothShadedToolStripMenuItem.Name = "smoothShadedToolStripMenuItem";
            smoothShadedToolStripMenuItem.ShortcutKeys = Keys.Alt | Keys.D1;
            smoothShadedToolStripMenuItem.Size = new Size(194, 22);
            smoothShadedToolStripMenuItem.Text = "&Smooth Shaded";
            smoothShadedToolStripMenuItem.Click += smoothShadedToolStripMenuItem_Click;
            // 
            // flatShadedToolStripMenuItem
            // 
            flatShadedToolStripMenuItem.CheckOnClick = true;
            flatShadedToolStripMenuItem.Name = "flatShadedToolStripMenuItem";
            flatShadedToolStripMenuItem.ShortcutKeys = Keys.Alt | Keys.D2;
            flatShadedToolStripMenuItem.Size = new Size(194, 22);
            flatShadedToolStripMenuItem.Text = "&Flat Shaded";
            flatShadedToolStripMenuItem.Click += flatShadedToolStripMenuItem_Click;
            // 
            // wireframeToolStripMenuItem
            // 
            wireframeToolStripMenuItem.CheckOnClick = true;
            wireframeToolStripMenuItem.Name = "wireframeToolStripMenuItem";
            wireframeToolStripMenuItem.ShortcutKeys = Keys.Alt | Keys.D3;
            wireframeToolStripMenuItem.Size = new Size(194, 22);
            wireframeToolStripMenuItem.Text = "&Wireframe";
            wireframeToolStripMenuItem.Click += wireframeToolStripMenuItem_Click;
            // 
            // pointCloudToolStripMenuItem
            // 
            pointCloudToolStripMenuItem.CheckOnClick = true;
            pointCloudToolStripMenuItem.Name = "pointCloudToolStripMenuItem";
            pointCloudToolStripMenuItem.ShortcutKeys = Keys.Alt | Keys.D4;
            pointCloudToolStripMenuItem.Size = new Size(194, 22);
            pointCloudToolStripMenuItem.Text = "&Point Cloud";
            pointCloudToolStripMenuItem.Click += pointCloudToolStripMenuItem_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(191, 6);
            // 
            // boundingBoxToolStripMenuItem
            // 
            boundingBoxToolStripMenuItem.CheckOnClick = true;
            boundingBoxToolStripMenuItem.Name = "boundingBoxToolStripMenuItem";
            boundingBoxToolStripMenuItem.ShortcutKeys = Keys.Alt | Keys.D5;
            boundingBoxToolStripMenuItem.Size = new Size(194, 22);
            boundingBoxToolStripMenuItem.Text = "&Bounding Box";
            boundingBoxToolStripMenuItem.Click += boundingBoxToolStripMenuItem_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(191, 6);
            // 
            // gridsToolStripMenuItem
            // 
            gridsToolStripMenuItem.Checked = true;
            gridsToolStripMenuItem.CheckOnClick = true;
            gridsToolStripMenuItem.CheckState = CheckState.Checked;
            gridsToolStripMenuItem.Name = "gridsToolStripMenuItem";
            gridsToolStripMenuItem.ShortcutKeys = Keys.Alt | Keys.D6;
            gridsToolStripMenuItem.Size = new Size(194, 22);
            gridsToolStripMenuItem.Text = "&Grids";
            gridsToolStripMenuItem.Click += gridsToolStripMenuItem_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(191, 6);
            // 
            // perspectiveToolStripMenuItem
            // 
            perspectiveToolStripMenuItem.Checked = true;
            perspectiveToolStripMenuItem.CheckOnClick = true;
            perspectiveToolStripMenuItem.CheckState = CheckState.Checked;
            perspectiveToolStripMenuItem.Enabled = false;
            perspectiveToolStripMenuItem.Name = "perspectiveToolStripMenuItem";
            perspectiveToolStripMenuItem.Size = new Size(194, 22);
            perspectiveToolStripMenuItem.Text = "Perspective";
            // 
            // orthogonalFrontToolStripMenuItem
            // 
            orthogonalFrontToolStripMenuItem.Enabled = false;
            orthogonalFrontToolStripMenuItem.Name = "orthogonalFrontToolStripMenuItem";
            orthogonalFrontToolStripMenuItem.Size = new Size(194, 22);
            orthogonalFrontToolStripMenuItem.Text = "Orthogonal Front";
            // 
            // orthogonalSideToolStripMenuItem
            // 
            orthogonalSideToolStripMenuItem.Enabled = false;
            orthogonalSideToolStripMenuItem.Name = "orthogonalSideToolStripMenuItem";
            orthogonalSideToolStripMenuItem.Size = new Size(194, 22);
            orthogonalSideToolStripMenuItem.Text = "Orthogonal Side";
            // 
            // orthogonalTopToolStripMenuItem
            // 
            orthogonalTopToolStripMenuItem.Enabled = false;
            orthogonalTopToolStripMenuItem.Name = "orthogonalTopToolStripMenuItem";
            orthogonalTopToolStripMenuItem.Size = new Size(194, 22);
            orthogonalTopToolStripMenuItem.Text = "Orthogonal Top";
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
                                                             {helpControlsToolStripMenuItem, aboutToolStripMenuItem});
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new Size(44, 20);
            helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Image = Resources.icon_info;
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new Size(175, 22);
            aboutToolStripMenuItem.Text = "About...";
            aboutToolStripMenuItem.Click += aboutToolStripMenuItem_Click;
            // 
            // helpControlsToolStripMenuItem
            // 
            helpControlsToolStripMenuItem.Image = Resources.icon_help;
            helpControlsToolStripMenuItem.Name = "helpControlsToolStripMenuItem";
            helpControlsToolStripMenuItem.ShortcutKeys = Keys.F1;
            helpControlsToolStripMenuItem.Size = new Size(175, 22);
            helpControlsToolStripMenuItem.Text = "Help Controls...";
            helpControlsToolStripMenuItem.Click += helpControlsToolStripMenuItem_Click;
            // 
            // MeshViewerForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DimGray;
            ClientSize = new Size(784, 564);
            Controls.Add(toolStripContainer1);
            Icon = ((Icon) (resources.GetObject("$this.Icon")));
            MainMenuStrip = menuStrip1;
            Name = "MeshViewerForm";
            Text = "Mesh Viewer";
            toolStripContainer1.ContentPanel.ResumeLayout(false);
            toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            toolStripContainer1.TopToolStripPanel.PerformLayout();
            toolStripContainer1.ResumeLayout(false);
            toolStripContainer1.PerformLayout();
            ((ISupportInitialize) (renderBox)).EndInit();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Control fields are null until InitializeComponent returns, so nothing else in the form
        /// may touch them before this call.
        /// </summary>
        public FormMeshViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assigning only replaces the field. The control added to the content panel in
        /// InitializeComponent stays on screen.
        /// </summary>
        public Engine.GuiDANCE.GuiRenderBox RenderBox
        {
            get
            {
                return renderBox;
            }
            set
            {
                renderBox = value;
            }
        }

        /// <summary>
        /// Delegate.Combine with a null field returns the new handler itself, and removing the last
        /// handler sets the field back to null. Adding the same handler twice makes it run twice
        /// per click.
        /// </summary>
        public event RenderTypeChangedEventHandler RenderTypeChanged
        {
            // Synchronized locks on this form instance, so concurrent add and remove calls cannot
            // lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                renderTypeChanged = (RenderTypeChangedEventHandler)Delegate.Combine(renderTypeChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                renderTypeChanged = (RenderTypeChangedEventHandler)Delegate.Remove(renderTypeChanged, value);
            }
        }
        /// <summary>
        /// Raised only from the Bounding Box item's Click handler.
        /// </summary>
        public event BoundingBoxVisibilityChangedEventHandler BoundingBoxVisibilityChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                boundingBoxVisibilityChanged = (BoundingBoxVisibilityChangedEventHandler)Delegate.Combine(boundingBoxVisibilityChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                boundingBoxVisibilityChanged = (BoundingBoxVisibilityChangedEventHandler)Delegate.Remove(boundingBoxVisibilityChanged, value);
            }
        }
        /// <summary>
        /// Raised only from the Grids item's Click handler.
        /// </summary>
        public event GridsVisibilityChangedEventHandler GridsVisibilityChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                gridsVisibilityChanged = (GridsVisibilityChangedEventHandler)Delegate.Combine(gridsVisibilityChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                gridsVisibilityChanged = (GridsVisibilityChangedEventHandler)Delegate.Remove(gridsVisibilityChanged, value);
            }
        }

        /// <summary>
        /// Also reached through the Alt+Q shortcut on the Close item.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void smoothShadedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The handler field is called directly, so a RenderTypeChanged subscriber must be
            // attached before the View menu is used. Listeners are notified before the check marks
            // are updated.
            renderTypeChanged(Engine.GuiDANCE.GuiBase.RenderTypes.Shaded, true);
            // CheckOnClick has already toggled this item before Click runs. Forcing it back to
            // checked keeps the four render modes acting as a radio group, so clicking the active
            // mode leaves it selected.
            smoothShadedToolStripMenuItem.Checked = true;
            flatShadedToolStripMenuItem.Checked = false;
            wireframeToolStripMenuItem.Checked = false;
            pointCloudToolStripMenuItem.Checked = false;
        }

        private void flatShadedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flat shading uses the same render type as smooth shading and differs only in passing
            // false for normalizeNormals.
            renderTypeChanged(Engine.GuiDANCE.GuiBase.RenderTypes.Shaded, false);
            smoothShadedToolStripMenuItem.Checked = false;
            flatShadedToolStripMenuItem.Checked = true;
            wireframeToolStripMenuItem.Checked = false;
            pointCloudToolStripMenuItem.Checked = false;
        }

        /// <summary>
        /// Follows the same notify-then-check order as the shaded handlers; clearing the other
        /// three items is what keeps only one mode marked.
        /// </summary>
        private void wireframeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            renderTypeChanged(Engine.GuiDANCE.GuiBase.RenderTypes.Wireframe, false);
            smoothShadedToolStripMenuItem.Checked = false;
            flatShadedToolStripMenuItem.Checked = false;
            wireframeToolStripMenuItem.Checked = true;
            pointCloudToolStripMenuItem.Checked = false;
        }

        private void pointCloudToolStripMenuItem_Click(object sender, EventArgs e)
        {
            renderTypeChanged(Engine.GuiDANCE.GuiBase.RenderTypes.PointCloud, false);
            smoothShadedToolStripMenuItem.Checked = false;
            flatShadedToolStripMenuItem.Checked = false;
            wireframeToolStripMenuItem.Checked = false;
            pointCloudToolStripMenuItem.Checked = true;
        }

        private void boundingBoxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick flips Checked before Click fires, so this passes the new visibility
            // state.
            boundingBoxVisibilityChanged(boundingBoxToolStripMenuItem.Checked);
        }

        private void gridsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes the state after the toggle. Grids start checked, so the first click reports
            // false.
            gridsVisibilityChanged(gridsToolStripMenuItem.Checked);
        }

        /// <summary>
        /// ShowDialog blocks until the dialog is closed, and the using block disposes it right
        /// after, so each click creates a fresh dialog instance.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (FormInfoAbout form = new FormInfoAbout())
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Same modal pattern as About; the F1 shortcut also routes here.
        /// </summary>
        private void helpControlsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (FormInfoControls form = new FormInfoControls())
            {
                form.ShowDialog();
            }
        }
    }
}
