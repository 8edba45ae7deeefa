using System;
using Assets.UIShapes.Scripts.Core.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.Core.Tools.UIShapes
{
    /// <summary>
    /// Arc border.
    /// </summary>
    public class UIArcBorder : UIShape
    {
        /// <summary>
        /// From.
        /// </summary>
        [Range(0f, 2 * Mathf.PI)]
        public float From;

        /// <summary>
        /// Width.
        /// </summary>
        public float Width = 10;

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
            // Must run first; it sets the corners the center is taken from.
            base.OnPopulateMesh(vh);

            var center = (BottomLeft + UpRight) * 0.5f;

            // A 200x100 rect gives radius (100, 50), so the outer edge touches every side.
            var radius = new Vector2(rectTransform.rect.width, rectTransform.rect.height) * 0.5f;

            // Width is taken off both radii alike; a Width above the smaller radius yields a
            // negative inner radius.
            vh.DrawCone(center, radius, Width, To, From, Sides, color);
        }
    }
}
