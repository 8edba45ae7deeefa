using System.Collections.Generic;
using Assets.UIShapes.Scripts.Core.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.Core.Tools.UIShapes
{
    /// <summary>
    /// Line.
    /// </summary>
    public class UILine : UIShape
    {
        /// <summary>
        /// Positions.
        /// </summary>
        public List<Vector2> Positions;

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
            base.OnPopulateMesh(vh);

            // Needs at least two points, given in pivot-relative local space; each is offset
            // sideways by Width.
            vh.DrawLine(Positions, Width, color);
        }
    }
}
