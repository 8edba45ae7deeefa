// Stand-in for Unity's assets and cameras: meshes, materials, shaders, textures, sprites, text
// assets, Resources.Load from the copied Resources folder, JsonUtility, and orthographic cameras.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; }
        public Vector3[] normals { get; set; }
        public Vector2[] uv { get; set; }
        public int[] triangles { get; set; }

        /// <summary>
        /// Nothing reads bounds here: there is no culling.
        /// </summary>
        public void RecalculateBounds()
        {
        }
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public sealed class MeshRenderer : Component
    {
        public Material sharedMaterial { get; set; }
    }

    public class Material : Object
    {
        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Shader shader { get; }

        public Texture mainTexture { get; set; }
    }

    public sealed class Shader : Object
    {
        static readonly string[] s_known = { "Standard", "Legacy Shaders/Diffuse", "Mobile/Diffuse", "Unlit/Texture", "UI/Default", "Sprites/Default" };

        Shader(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// A shader of the build by name, or null.
        /// </summary>
        public static Shader Find(string name)
        {
            return s_known.Contains(name) ? new Shader(name) : null;
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public sealed class Sprite : Object
    {
        public Rect rect { get; private set; }
        /// <summary>
        /// In pixels from the rect's bottom left.
        /// </summary>
        public Vector2 pivot { get; private set; }
        public Texture2D texture { get; private set; }
        public Vector2 textureRectOffset { get; private set; }

        /// <summary>
        /// The pivot is given from 0 to 1 across the rect.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), textureRectOffset = Vector2.zero };
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public static class Resources
    {
        /// <summary>
        /// The file at that path, with any extension, under the Resources folder beside the
        /// program: text as a TextAsset; art as a blank object named after the file.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null)
            {
                return null;
            }

            Object asset;
            if (typeof(T) == typeof(TextAsset))
            {
                asset = new TextAsset(File.ReadAllText(file));
            }
            else if (typeof(T) == typeof(GameObject))
            {
                asset = GameObject.CreateAsset(Path.GetFileNameWithoutExtension(file));
            }
            else
            {
                asset = new Material(null);
            }
            asset.name = Path.GetFileNameWithoutExtension(file);
            return asset as T;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions s_options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json)
        {
            T result = JsonSerializer.Deserialize<T>(json, s_options);
            (result as ISerializationCallbackReceiver)?.OnAfterDeserialize();
            return result;
        }
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;

        /// <summary>
        /// The first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(camera => camera.isActiveAndEnabled && camera.tag == "MainCamera");

        /// <summary>
        /// Orthographic, looking down z from the camera's position: 0 to 1 across the screen.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3(offset.x / (2 * orthographicSize * aspect) + 0.5f, offset.y / (2 * orthographicSize) + 0.5f, offset.z);
        }
    }
}
