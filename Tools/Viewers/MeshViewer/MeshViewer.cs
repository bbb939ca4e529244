using System;
using Axiom.Core;
using Axiom.Graphics;
using Axiom.Math;
using Engine.GuiDANCE;
using Engine.Input;
using Engine.Navigation;

namespace Tools.Viewers.MeshViewer
{
    /// <summary>
    /// Shows one mesh in a render box, with a grid under it, and moves the camera about it from the
    /// keyboard and mouse, until Stop is called.
    /// </summary>
    public class MeshViewer : GuiBase, IDisposable
    {
        /// <summary>
        /// The grid lines on each side of the origin, in each direction.
        /// </summary>
        private const int GRID_LINES = 5;

        private GuiRenderBox renderBox;
        private string meshName;

        private SceneManager scene;
        private Camera camera;
        private RenderWindow window;
        private SceneNode meshNode;
        private SceneNode gridNode;
        private GlobeNavigationManager navigation;

        private RenderTypes renderType = RenderTypes.Shaded;
        private bool boundingBoxVisibility = false;
        private bool gridsVisibility = true;

        public MeshViewer(GuiRenderBox renderBox, string meshName)
        {
            this.renderBox = renderBox;
            this.meshName = meshName;
        }

        /// <summary>
        /// How the camera draws the mesh: solid, wireframe or points.
        /// </summary>
        public RenderTypes RenderType
        {
            get { return renderType; }
            set
            {
                renderType = value;
                if (camera != null)
                {
                    camera.PolygonMode = value == RenderTypes.Wireframe ? PolygonMode.Wireframe
                        : value == RenderTypes.PointCloud ? PolygonMode.Points : PolygonMode.Solid;
                }
            }
        }

        public bool BoundingBoxVisibility
        {
            get { return boundingBoxVisibility; }
            set
            {
                boundingBoxVisibility = value;
                if (meshNode != null)
                {
                    meshNode.ShowBoundingBox = value;
                }
            }
        }

        public bool GridsVisibility
        {
            get { return gridsVisibility; }
            set
            {
                gridsVisibility = value;
                if (gridNode != null)
                {
                    gridNode.Visible = value;
                }
            }
        }

        /// <summary>
        /// Builds the scene in the engine's render box and runs the render loop until Stop is called.
        /// </summary>
        public void Start()
        {
            scene = new SceneManager();
            camera = scene.CreateCamera("Camera");
            window = Root.Instance.CreateRenderWindow(renderBox);
            window.AddViewport(camera);

            Entity entity = scene.CreateEntity("Mesh", meshName);
            meshNode = scene.RootSceneNode.CreateChildSceneNode("Mesh");
            meshNode.AttachObject(entity);
            gridNode = scene.RootSceneNode.CreateChildSceneNode("Grid");
            gridNode.AttachObject(CreateGrid(entity.BoundingRadius));

            navigation = new GlobeNavigationManager(scene, camera, new InputReader(renderBox), renderBox, entity.BoundingRadius);

            RenderType = renderType;
            BoundingBoxVisibility = boundingBoxVisibility;
            GridsVisibility = gridsVisibility;

            Root.Instance.FrameStarted += root_FrameStarted;
            Root.Instance.StartRendering();
        }

        public void Stop()
        {
            Root.Instance.QueueEndRendering();
        }

        public void Dispose()
        {
            Root.Instance.FrameStarted -= root_FrameStarted;
            if (window != null)
            {
                window.Dispose();
            }
            window = null;
            navigation = null;
            scene = null;
        }

        /// <summary>
        /// Lines on the ground plane through the origin, reaching twice the radius each way.
        /// </summary>
        private static LineList CreateGrid(float radius)
        {
            LineList grid = new LineList("Grid");
            float size = radius * 2;
            for (int i = -GRID_LINES; i <= GRID_LINES; i++)
            {
                float offset = i * size / GRID_LINES;
                grid.AddLine(new Vector3(offset, 0, -size), new Vector3(offset, 0, size));
                grid.AddLine(new Vector3(-size, 0, offset), new Vector3(size, 0, offset));
            }
            return grid;
        }

        private void root_FrameStarted(object source, FrameEventArgs e)
        {
            navigation.Navigate(e);
        }
    }
}
