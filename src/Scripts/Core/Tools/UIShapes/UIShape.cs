using Scripts.Core.Tools.Render;
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.Core.Tools.UIShapes
{
    /// <summary>
    /// UIShape.
    /// </summary>
    [ExecuteInEditMode]
    public class UIShape : Graphic
    {
        /// <summary>
        /// The sprite.
        /// </summary>
        public Sprite Sprite;

        /// <summary>
        /// The bottom left.
        /// </summary>
        protected Vector2 BottomLeft;

        /// <summary>
        /// The up right.
        /// </summary>
        protected Vector2 UpRight;

        /// <summary>
        /// Raises the populate mesh event.
        /// </summary>
        /// <param name="vh">Vh.</param>
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            // Corners start in normalized rect space, 0 to 1 on each axis.
            BottomLeft = new Vector2(0, 0);
            UpRight = new Vector2(1, 1);

            // Center pivot
            BottomLeft.x -= rectTransform.pivot.x;
            BottomLeft.y -= rectTransform.pivot.y;

            UpRight.x -= rectTransform.pivot.x;
            UpRight.y -= rectTransform.pivot.y;

            // Offset
            BottomLeft.x *= rectTransform.rect.width;
            // The pivot must come off before scaling: a 200x100 rect with pivot (0.5, 0.5) gives
            // (-100, -50) and (100, 50).
            BottomLeft.y *= rectTransform.rect.height;

            UpRight.x *= rectTransform.rect.width;
            UpRight.y *= rectTransform.rect.height;
        }

        /// <summary>
        /// Gets the main texture.
        /// </summary>
        /// <value>The main texture.</value>
        public override Texture mainTexture
        {
            // With no Sprite the white texture lets vertex color show unchanged; with one, the 0
            // to 1 UVs span its whole texture.
            get { return Sprite == null ? s_WhiteTexture : Sprite.texture; }
        }
    }
}
