// Stand-in for the TypeSafe plug-in's handles, which its generated classes (SRScenes,
// SRSortingLayers, SRResources) hold.
using UnityEngine;

namespace TypeSafe
{
    public sealed class Scene
    {
        public Scene(string name, int index)
        {
            this.name = name;
            this.index = index;
        }

        public string name { get; }
        public int index { get; }
    }

    public sealed class SortingLayer
    {
        public SortingLayer(string name, int id)
        {
            this.name = name;
            this.id = id;
        }

        public string name { get; }
        public int id { get; }
    }

    public sealed class Resource<T> where T : Object
    {
        public Resource(string name, string path)
        {
            this.name = name;
            this.path = path;
        }

        public string name { get; }
        public string path { get; }

        public T Load()
        {
            return Resources.Load<T>(path);
        }
    }
}
