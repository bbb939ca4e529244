namespace Tools.Viewers.MeshViewer
{
    /// <summary>
    /// A resource location to register with the engine: a path and its type, "Folder" or "ZipFile".
    /// </summary>
    public class ResourcePath
    {
        public ResourcePath(string path, string type)
        {
            Path = path;
            Type = type;
        }

        public string Path { get; private set; }

        public string Type { get; private set; }
    }
}
