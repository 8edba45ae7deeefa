using Assets.UIShapes.Scripts.Core.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.Core.Tools.UIShapes
{
    /// <summary>
    /// Circle.
    /// </summary>
    public class UICircle : UIShape
    {
        /// <summary>
        /// Sides.
        /// </summary>
        [Range(3, 50)]
        public int Sides = 10;

        /// <summary>
        /// Raises the populate mesh event.
        /// </summary>
        /// <param name="vh">Vh.</param>
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            // Runs first so BottomLeft and UpRight hold this frame's corners.
            base.OnPopulateMesh(vh);

            var center = (BottomLeft + UpRight) * 0.5f;

            var radius = new Vector2(rectTransform.rect.width, rectTransform.rect.height) * 0.5f;

            // Sweeps a full turn in Sides wedges, and a non-square rect gives an ellipse.
            vh.DrawArc(center, radius, 0, Mathf.PI * 2.0f, Sides, color);
        }
    }
}
