using Assets.UIShapes.Scripts.Core.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.Core.Tools.UIShapes
{
    /// <summary>
    /// Arc.
    /// </summary>
    public class UIArc : UIShape
    {
        /// <summary>
        /// From.
        /// </summary>
        [Range(0f, 2 * Mathf.PI)]
        public float From;

        /// <summary>
        /// Sides.
        /// </summary>
        [Range(3, 50)]
        public int Sides = 10;

        /// <summary>
        /// To.
        /// </summary>
        [Range(0f, 2 * Mathf.PI)]
        public float To = Mathf.PI / 2;

        /// <summary>
        /// Raises the populate mesh event.
        /// </summary>
        /// <param name="vh">Vh.</param>
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            // The base call must run first; it sets BottomLeft and UpRight, which the center
            // reads.
            base.OnPopulateMesh(vh);

            // Midpoint of the corners: a 200x100 rect with pivot (0, 0) gives (100, 50).
            var center = (BottomLeft + UpRight) * 0.5f;

            // Half size per axis, so a non-square rect gives an elliptical arc.
            var radius = new Vector2(rectTransform.rect.width, rectTransform.rect.height) * 0.5f;

            vh.DrawArc(center, radius, To, From, Sides, color);
        }
    }
}
