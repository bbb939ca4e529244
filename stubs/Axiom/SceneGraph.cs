// A stand-in for the Axiom 3D engine's scene graph: only the members this project calls.
// Nodes, cameras and their transforms are real; nothing is drawn in 3D. Angles are in degrees.
using System;
using System.Collections.Generic;
using Axiom.Graphics;
using Axiom.Math;

namespace Axiom.Core
{
    /// <summary>
    /// Keeps a tree of scene nodes whose local position, orientation and scale combine along the
    /// parent chain into world values. It also has entities that wrap a loaded mesh, line lists
    /// that store point pairs, and a camera. The camera builds its view matrix, projection matrix
    /// and viewport rays from its position, its orientation and a vertical field of view in
    /// degrees.
    /// </summary>
    public enum TransformSpace
    {
        Local,
        Parent,
        World
    }

    public class SceneManager
    {
        public SceneManager()
        {
            RootSceneNode = new SceneNode(this);
        }

        public SceneNode RootSceneNode { get; private set; }

        /// <summary>
        /// The name is ignored, so the node has no name; Axiom's scene manager creates the node
        /// under the given name.
        /// </summary>
        public SceneNode CreateSceneNode(string name)
        {
            return new SceneNode(this);
        }

        public Camera CreateCamera(string name)
        {
            return new Camera(name, this);
        }

        public Entity CreateEntity(string name, string meshName)
        {
            try
            {
                return new Entity(name, Mesh.Load(meshName));
            }
            catch (Exception e)
            {
                throw new AxiomException(string.Format("Unable to create entity '{0}' from mesh '{1}'.", name, meshName), e);
            }
        }
    }

    public class SceneNode
    {
        private readonly List<SceneNode> children = new List<SceneNode>();
        private readonly List<MovableObject> objects = new List<MovableObject>();

        internal SceneNode(SceneManager creator)
        {
            Creator = creator;
            Position = Vector3.Zero;
            Orientation = Quaternion.Identity;
            Scale = Vector3.UnitScale;
            Visible = true;
        }

        public SceneManager Creator { get; private set; }
        public SceneNode Parent { get; private set; }
        public IList<SceneNode> Children { get { return children; } }
        public IList<MovableObject> Objects { get { return objects; } }

        public Vector3 Position { get; set; }
        public Quaternion Orientation { get; set; }
        public Vector3 Scale { get; set; }

        /// <summary>Whether this node's objects and children are rendered.</summary>
        public bool Visible { get; set; }

        /// <summary>Whether the renderer shows the bounding box of this node's objects.</summary>
        public bool ShowBoundingBox { get; set; }

        public Quaternion DerivedOrientation
        {
            get { return Parent == null ? Orientation : Parent.DerivedOrientation * Orientation; }
        }

        public Vector3 DerivedScale
        {
            get { return Parent == null ? Scale : Parent.DerivedScale * Scale; }
        }

        public Vector3 DerivedPosition
        {
            get { return Parent == null ? Position : Parent.DerivedOrientation * (Parent.DerivedScale * Position) + Parent.DerivedPosition; }
        }

        /// <summary>
        /// As in CreateSceneNode, the name is dropped here, while Axiom gives the child node that
        /// name.
        /// </summary>
        public SceneNode CreateChildSceneNode(string name)
        {
            SceneNode node = new SceneNode(Creator);
            AddChild(node);
            return node;
        }

        public void AddChild(SceneNode node)
        {
            if (node.Parent != null)
            {
                node.Parent.children.Remove(node);
            }
            node.Parent = this;
            children.Add(node);
        }

        public void AttachObject(MovableObject obj)
        {
            objects.Add(obj);
        }

        public void ScaleBy(Vector3 factor)
        {
            Scale = Scale * factor;
        }

        public void Rotate(Vector3 axis, float degrees, TransformSpace space)
        {
            Quaternion q = Quaternion.FromAngleAxis(degrees, axis);
            switch (space)
            {
                case TransformSpace.Local:
                    Orientation = Orientation * q;
                    break;
                case TransformSpace.Parent:
                    Orientation = q * Orientation;
                    break;
                default:
                    Quaternion derived = DerivedOrientation;
                    Orientation = Orientation * derived.Inverse() * q * derived;
                    break;
            }
            Orientation = Orientation.Normalized();
        }

        public void Pitch(float degrees)
        {
            Rotate(Vector3.UnitX, degrees, TransformSpace.Local);
        }
    }

    public abstract class MovableObject
    {
        protected MovableObject(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class Entity : MovableObject
    {
        internal Entity(string name, Mesh mesh)
            : base(name)
        {
            Mesh = mesh;
        }

        public Mesh Mesh { get; private set; }

        public float BoundingRadius { get { return Mesh.BoundingSphereRadius; } }
    }

    /// <summary>A list of line segments drawn as one object.</summary>
    public class LineList : MovableObject
    {
        private readonly List<Vector3> points = new List<Vector3>();

        public LineList(string name)
            : base(name)
        {
        }

        public int Count { get { return points.Count / 2; } }

        public void AddLine(Vector3 start, Vector3 end)
        {
            points.Add(start);
            points.Add(end);
        }
    }

    public class Camera
    {
        internal Camera(string name, SceneManager creator)
        {
            Name = name;
            SceneManager = creator;
            Orientation = Quaternion.Identity;
            FieldOfView = 45;
            AspectRatio = 4f / 3f;
            Near = 100;
            Far = 100000;
            PolygonMode = PolygonMode.Solid;
        }

        public string Name { get; private set; }
        public SceneManager SceneManager { get; private set; }
        public Vector3 Position { get; set; }
        public Quaternion Orientation { get; set; }

        /// <summary>The vertical field of view, in degrees.</summary>
        public float FieldOfView { get; set; }
        public float AspectRatio { get; set; }
        public float Near { get; set; }
        public float Far { get; set; }
        public PolygonMode PolygonMode { get; set; }

        public Vector3 Direction { get { return Orientation * -Vector3.UnitZ; } }
        public Vector3 Up { get { return Orientation * Vector3.UnitY; } }
        public Vector3 Right { get { return Orientation * Vector3.UnitX; } }

        /// <summary>Turns the camera to face the point, keeping world Y up.</summary>
        public void LookAt(Vector3 target)
        {
            Vector3 zAxis = Position - target;
            zAxis.Normalize();
            Vector3 xAxis = Vector3.UnitY.Cross(zAxis);
            if (xAxis.Length == 0)
            {
                xAxis = Vector3.UnitX;
            }
            xAxis.Normalize();
            Orientation = Quaternion.FromAxes(xAxis, zAxis.Cross(xAxis), zAxis);
        }

        /// <summary>The tangent of half the vertical field of view, which the projection and the viewport rays share.</summary>
        private float TanHalfFieldOfView
        {
            get { return (float)System.Math.Tan(FieldOfView * System.Math.PI / 360); }
        }

        public Matrix4 ViewMatrix
        {
            get
            {
                Vector3 x = Right, y = Up, z = -Direction, p = Position;
                return new Matrix4(new float[,]
                {
                    { x.x, x.y, x.z, -x.Dot(p) },
                    { y.x, y.y, y.z, -y.Dot(p) },
                    { z.x, z.y, z.z, -z.Dot(p) },
                    { 0, 0, 0, 1 }
                });
            }
        }

        public Matrix4 ProjectionMatrix
        {
            get
            {
                float f = 1 / TanHalfFieldOfView;
                return new Matrix4(new float[,]
                {
                    { f / AspectRatio, 0, 0, 0 },
                    { 0, f, 0, 0 },
                    { 0, 0, (Far + Near) / (Near - Far), 2 * Far * Near / (Near - Far) },
                    { 0, 0, -1, 0 }
                });
            }
        }

        /// <summary>A ray from the camera through a point of the viewport given as ratios of its width and height.</summary>
        public Ray GetCameraToViewportRay(float x, float y)
        {
            float t = TanHalfFieldOfView;
            Vector3 direction = Orientation * new Vector3((2 * x - 1) * t * AspectRatio, (1 - 2 * y) * t, -1);
            direction.Normalize();
            return new Ray(Position, direction);
        }
    }
}
