// A stand-in for the Axiom 3D engine's root, log, resources, meshes and render windows: only the
// members this project calls. Nothing is drawn in 3D: a render window writes, as text on its
// control, what a renderer would have drawn each frame.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using Axiom.Configuration;
using Axiom.Core;
using Axiom.Graphics;
using Axiom.Math;

namespace Axiom.Core
{
    public class AxiomException : Exception
    {
        public AxiomException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class FrameEventArgs : EventArgs
    {
        /// <summary>Seconds since the last frame began.</summary>
        public float TimeSinceLastFrame { get; set; }
    }

    public delegate void FrameEventHandler(object source, FrameEventArgs e);

    public class Root
    {
        private readonly List<RenderWindow> windows = new List<RenderWindow>();
        private bool endRendering;

        /// <summary>Begins the log file and the resource locations, with the render system Direct3D9 to choose.</summary>
        public Root(string logFileName)
        {
            Instance = this;
            LogManager.Instance = new LogManager(logFileName);
            ResourceGroupManager.Instance = new ResourceGroupManager();
            RenderSystems = new Dictionary<string, RenderSystem>();
            // Only Direct3D9 is offered here, with no plugin loaded; Axiom lists whichever render
            // systems its loaded plugins provide.
            RenderSystems.Add("Direct3D9", new RenderSystem("Direct3D9"));
        }

        public static Root Instance { get; private set; }

        public Dictionary<string, RenderSystem> RenderSystems { get; private set; }

        public RenderSystem RenderSystem { get; set; }

        public event FrameEventHandler FrameStarted;

        public RenderWindow CreateRenderWindow(Control target)
        {
            RenderWindow window = new RenderWindow(target, this);
            windows.Add(window);
            return window;
        }

        internal void DetachRenderWindow(RenderWindow window)
        {
            windows.Remove(window);
        }

        /// <summary>Runs frames in a Windows Forms message loop until QueueEndRendering is called.</summary>
        public void StartRendering()
        {
            // Frames come from a Forms timer ticking about every 15 ms on the UI thread, not from
            // Axiom's loop that renders as fast as it can. Frame handlers therefore run between
            // other window messages, and a QueueEndRendering call is seen at the next tick.
            ApplicationContext loop = new ApplicationContext();
            Stopwatch clock = Stopwatch.StartNew();
            double last = 0;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 15 })
            {
                timer.Tick += delegate
                {
                    if (endRendering)
                    {
                        timer.Stop();
                        loop.ExitThread();
                        return;
                    }
                    double now = clock.Elapsed.TotalSeconds;
                    if (FrameStarted != null)
                    {
                        FrameStarted(this, new FrameEventArgs { TimeSinceLastFrame = (float)(now - last) });
                    }
                    last = now;
                    foreach (RenderWindow window in windows.ToArray())
                    {
                        window.Update();
                    }
                };
                timer.Start();
                System.Windows.Forms.Application.Run(loop);
            }
            endRendering = false;
        }

        public void QueueEndRendering()
        {
            endRendering = true;
        }
    }

    public class LogManager
    {
        private readonly string path;

        public LogManager(string fileName)
        {
            path = Path.GetFullPath(fileName);
            File.WriteAllText(path, string.Empty);
            Write("Log begun");
        }

        public static LogManager Instance { get; internal set; }

        public void Write(string text)
        {
            File.AppendAllText(path, DateTime.Now.ToString("HH:mm:ss") + ": " + text + System.Environment.NewLine);
        }
    }

    /// <summary>Finds resources by name in the folders and zip files registered, in their order.</summary>
    public class ResourceGroupManager
    {
        private readonly List<KeyValuePair<string, string>> locations = new List<KeyValuePair<string, string>>();

        public static ResourceGroupManager Instance { get; internal set; }

        public void AddResourceLocation(string path, string type)
        {
            if (type != "Folder" && type != "ZipFile")
            {
                throw new AxiomException(string.Format("Unknown resource location type '{0}' for '{1}'.", type, path), null);
            }
            locations.Add(new KeyValuePair<string, string>(path, type));
        }

        public Stream OpenResource(string name)
        {
            foreach (KeyValuePair<string, string> location in locations)
            {
                if (location.Value == "Folder")
                {
                    string file = Path.Combine(location.Key, name);
                    if (File.Exists(file))
                    {
                        return File.OpenRead(file);
                    }
                    continue;
                }
                using (ZipArchive zip = new ZipArchive(File.OpenRead(location.Key)))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        if (entry.Name == name)
                        {
                            MemoryStream copy = new MemoryStream();
                            using (Stream stream = entry.Open())
                            {
                                stream.CopyTo(copy);
                            }
                            copy.Position = 0;
                            return copy;
                        }
                    }
                }
            }
            throw new FileNotFoundException(string.Format("Cannot locate resource '{0}' in any registered location.", name), name);
        }
    }

    /// <summary>A mesh of the binary .mesh format, of which only the bounds are read.</summary>
    public class Mesh
    {
        private const ushort HEADER = 0x1000;
        private const ushort MESH = 0x3000;
        private const ushort BOUNDS = 0x9000;

        public string Name { get; private set; }
        public Vector3 Minimum { get; private set; }
        public Vector3 Maximum { get; private set; }
        public float BoundingSphereRadius { get; private set; }

        internal static Mesh Load(string name)
        {
            using (Stream stream = ResourceGroupManager.Instance.OpenResource(name))
            using (BinaryReader reader = new BinaryReader(stream))
            {
                if (reader.ReadUInt16() != HEADER)
                {
                    throw new InvalidDataException(string.Format("'{0}' is not a mesh file.", name));
                }
                while (reader.ReadByte() != '\n')
                {
                }
                while (stream.Position < stream.Length)
                {
                    ushort id = reader.ReadUInt16();
                    long end = stream.Position + reader.ReadUInt32() - 2;
                    if (id == MESH)
                    {
                        // the skeletal-animation flag, then the sub-chunks
                        reader.ReadByte();
                        continue;
                    }
                    if (id == BOUNDS)
                    {
                        Mesh mesh = new Mesh { Name = name };
                        mesh.Minimum = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
                        mesh.Maximum = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
                        mesh.BoundingSphereRadius = reader.ReadSingle();
                        return mesh;
                    }
                    stream.Position = end;
                }
                throw new InvalidDataException(string.Format("Mesh '{0}' has no bounds.", name));
            }
        }
    }
}

namespace Axiom.Configuration
{
    public class ConfigOption
    {
        public ConfigOption(string value)
        {
            Value = value;
        }

        public string Value { get; set; }
    }
}

namespace Axiom.Graphics
{
    public enum PolygonMode
    {
        Points,
        Wireframe,
        Solid
    }

    public class RenderSystem
    {
        public RenderSystem(string name)
        {
            Name = name;
            ConfigOptions = new Dictionary<string, ConfigOption>();
            // This stub sets a single fixed option; Axiom's render systems offer several, such as
            // full screen.
            ConfigOptions.Add("Video Mode", new ConfigOption("800 x 600 @ 32-bit colour"));
        }

        public string Name { get; private set; }

        public Dictionary<string, ConfigOption> ConfigOptions { get; private set; }
    }

    /// <summary>
    /// Renders on a control. Each frame it clears the control and writes what its cameras see: each
    /// visible entity and line list, and the camera's polygon mode and position.
    /// </summary>
    public class RenderWindow : IDisposable
    {
        private readonly Control target;
        private readonly Root root;
        private readonly List<Camera> cameras = new List<Camera>();

        internal RenderWindow(Control target, Root root)
        {
            this.target = target;
            this.root = root;
            target.Paint += target_Paint;
        }

        public void AddViewport(Camera camera)
        {
            cameras.Add(camera);
        }

        internal void Update()
        {
            if (target.IsDisposed)
            {
                return;
            }
            StringBuilder text = new StringBuilder();
            foreach (Camera camera in cameras)
            {
                Describe(camera.SceneManager.RootSceneNode, text);
                text.AppendFormat("Camera {0}: {1} at {2}", camera.Name, camera.PolygonMode, camera.Position).AppendLine();
            }
            target.Text = text.ToString();
            target.Invalidate();
        }

        private static void Describe(SceneNode node, StringBuilder text)
        {
            if (!node.Visible)
            {
                return;
            }
            foreach (MovableObject obj in node.Objects)
            {
                Entity entity = obj as Entity;
                LineList lines = obj as LineList;
                if (entity != null)
                {
                    text.AppendFormat("Entity {0}: mesh {1}, bounds {2} to {3}{4}", entity.Name, entity.Mesh.Name,
                        entity.Mesh.Minimum, entity.Mesh.Maximum, node.ShowBoundingBox ? ", bounding box" : "").AppendLine();
                }
                else if (lines != null)
                {
                    text.AppendFormat("Lines {0}: {1} lines", lines.Name, lines.Count).AppendLine();
                }
            }
            foreach (SceneNode child in node.Children)
            {
                Describe(child, text);
            }
        }

        private void target_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(Color.Black);
            e.Graphics.DrawString(target.Text, target.Font, Brushes.White, 4, 4);
        }

        public void Dispose()
        {
            target.Paint -= target_Paint;
            root.DetachRenderWindow(this);
        }
    }
}
