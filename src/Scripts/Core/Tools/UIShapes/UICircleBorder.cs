using Assets.UIShapes.Scripts.Core.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.Core.Tools.UIShapes
{
    /// <summary>
    /// Circle border.
    /// </summary>
    public class UICircleBorder : UIShape
    {
        /// <summary>
        /// Sides.
        /// </summary>
        [Range(3, 50)]
        public int Sides = 10;

        /// <summary>
        /// Width.
        /// </summary>
        public float Width = 10;

        /// <summary>
        /// Raises the populate mesh event.
        /// </summary>
        /// <param name="vh">Vh.</param>
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            // Runs first so the corners match the current rect and pivot.
            base.OnPopulateMesh(vh);

            var center = (BottomLeft + UpRight) * 0.5f;

            var radius = new Vector2(rectTransform.rect.width, rectTransform.rect.height) * 0.5f;

            // Ring from the rect's edge inward by Width: radius (100, 50) with Width 10 leaves an
            // inner radius of (90, 40).
            vh.DrawCone(center, radius, Width, 0, Mathf.PI * 2.0f, Sides, color);
        }
    }
}
