// Stand-in for Unity's scene loading. The host registers the function that builds a scene's
// objects, as the scene files would hold them.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static Action<string> s_builder;
        internal static string s_pending;
        internal static bool s_building;

        public static void SetSceneBuilder(Action<string> builder)
        {
            s_builder = builder;
        }

        /// <summary>
        /// Loads at the end of the frame, as Unity does.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            s_pending = sceneName;
        }

        /// <summary>
        /// Destroys every root not kept by DontDestroyOnLoad, then builds the scene with no
        /// lifecycle running, so every object and field exists before the first Awake; then
        /// activates the new roots in order.
        /// </summary>
        internal static void LoadPending()
        {
            string sceneName = s_pending;
            s_pending = null;
            if (sceneName == null)
            {
                return;
            }

            foreach (GameObject root in GameObject.s_roots.ToArray())
            {
                if (!root.m_keepOnLoad)
                {
                    Object.DestroyImmediate(root);
                }
            }

            int firstNewRoot = GameObject.s_roots.Count;
            s_building = true;
            try
            {
                s_builder(sceneName);
            }
            finally
            {
                s_building = false;
            }

            foreach (GameObject root in GameObject.s_roots.Skip(firstNewRoot).ToArray())
            {
                if (root.activeInHierarchy)
                {
                    root.Activate();
                }
            }
        }
    }
}
