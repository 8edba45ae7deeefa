using System.Collections.Generic;
using Assets.UIShapes.Scripts.Core.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.Core.Tools.UIShapes
{
    /// <summary>
    /// Runs in the editor too, so the line is drawn outside play mode.
    /// </summary>
    [ExecuteInEditMode]
    public class UIEditableLine : UIShape
    {
        /// <summary>
        /// Positions.
        /// </summary>
        public List<Vector2> Positions = new List<Vector2>{new Vector3(0, 0, 0), new Vector3(100, 0, 0)};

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

            // Points are local, measured from the pivot, not from BottomLeft; at least two are
            // needed.
            vh.DrawLine(Positions, Width, color);
        }
    }
}
