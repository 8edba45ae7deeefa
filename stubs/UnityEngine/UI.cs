// Stand-in for Unity's UI: graphics whose meshes are rebuilt at the end of each frame and kept for
// the host and tests, and the controls the game's screens use.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// At the end of each frame, every Graphic fills a new VertexHelper through OnPopulateMesh and
    /// keeps it as mesh. VertexHelper shifts each appended index by the number of vertices it
    /// already holds, so streams added one after another keep pointing at their own vertices.
    /// </summary>
    public class Graphic : MonoBehaviour
    {
        protected static Texture2D s_WhiteTexture = new Texture2D(4, 4);

        public virtual Color color { get; set; } = Color.white;

        public RectTransform rectTransform => (RectTransform)transform;

        public virtual Texture mainTexture => s_WhiteTexture;

        /// <summary>
        /// The mesh built at the end of the last frame.
        /// </summary>
        public VertexHelper mesh { get; private set; }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }

        internal override void EndOfFrame()
        {
            VertexHelper vh = new VertexHelper();
            OnPopulateMesh(vh);
            mesh = vh;
        }
    }

    public class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        Sprite m_overrideSprite;

        public Sprite sprite { get; set; }

        /// <summary>
        /// Falls back to sprite when not set.
        /// </summary>
        public Sprite overrideSprite
        {
            get { return m_overrideSprite ?? sprite; }
            set { m_overrideSprite = value; }
        }

        public float preferredWidth => overrideSprite == null ? 0 : overrideSprite.rect.width;

        public float preferredHeight => overrideSprite == null ? 0 : overrideSprite.rect.height;

        public override Texture mainTexture => overrideSprite == null ? s_WhiteTexture : overrideSprite.texture;
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick { get; } = new UnityEvent();

        public Image image => GetComponent<Image>();
    }

    public class Slider : MonoBehaviour
    {
        float m_value;

        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

        /// <summary>
        /// Raises onValueChanged when the value changes.
        /// </summary>
        public float value
        {
            get { return m_value; }
            // The value is stored as given in this stub, unlike Unity's Slider, which clamps it to
            // its minValue and maxValue.
            set
            {
                if (m_value != value)
                {
                    m_value = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Toggle : MonoBehaviour
    {
        bool m_isOn;

        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        /// <summary>
        /// Raises onValueChanged when the value changes.
        /// </summary>
        public bool isOn
        {
            get { return m_isOn; }
            set
            {
                if (m_isOn != value)
                {
                    m_isOn = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public float horizontalNormalizedPosition { get; set; }
    }

    /// <summary>
    /// Does no scaling in this stub, unlike Unity's CanvasScaler, which scales the canvas to the
    /// screen.
    /// </summary>
    public class CanvasScaler : MonoBehaviour
    {
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color color;
        public Vector2 uv0;

        public static UIVertex simpleVert = new UIVertex { position = Vector3.zero, color = Color.white, uv0 = Vector2.zero };
    }

    public class VertexHelper
    {
        readonly List<UIVertex> m_vertices = new List<UIVertex>();
        readonly List<int> m_indices = new List<int>();

        public int currentVertCount => m_vertices.Count;

        public int currentIndexCount => m_indices.Count;

        public void Clear()
        {
            m_vertices.Clear();
            m_indices.Clear();
        }

        public void AddUIVertexStream(List<UIVertex> verts, List<int> indices)
        {
            int first = m_vertices.Count;
            m_vertices.AddRange(verts);
            indices.ForEach(index => m_indices.Add(first + index));
        }

        /// <summary>
        /// Three vertices a triangle, in index order.
        /// </summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            m_indices.ForEach(index => stream.Add(m_vertices[index]));
        }
    }
}
