/*
 * Builds UI meshes in a VertexHelper: a filled ellipse sector as a triangle fan, a ring sector as
 * a triangle strip, and a thick polyline that extends to one side, also as a triangle strip. Each
 * public method first clears the helper. It then builds its vertices through the shared Vertex
 * factory with one color and UVs computed per shape. Finally it passes them, with an index list
 * from ShapeTopology, to AddUIVertexStream. Angles are in radians.
 */
using System.Collections.Generic;
using System.Linq;
using Scripts.Core.Tools.Render;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.UIShapes.Scripts.Core.Utils
{
    /// <summary>
    /// Draw utils.
    /// </summary>
    public static class DrawUtils
    {
        /// <summary>
        /// Draws the arc.
        /// </summary>
        /// <param name="vh">Vh.</param>
        /// <param name="position">Position.</param>
        /// <param name="radius">Radius.</param>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        /// <param name="steps">Steps.</param>
        /// <param name="color">Color.</param>
        public static void DrawArc(this VertexHelper vh, Vector2 position, Vector2 radius, float from, float to, int steps, Color color)
        {
            // Clearing here means each call replaces whatever the helper already holds, so two
            // shapes cannot be stacked into one helper through these methods.
            vh.Clear();

            var vertices = new List<UIVertex>();

            // Angular step per segment. Steps must be positive, because zero makes this infinite
            // or NaN. Example: from 0, to π, steps 4 gives π/4.
            var angle = (to - from) / steps;

            // The first vertex is the fan center, with its UV at the middle of the texture.
            vertices.Add(Vertex(position, new Vector2(0.5f, 0.5f), color));

            // Uses steps + 1 rim vertices so both end angles are included. The example above gives
            // rim angles 0, π/4, π/2, 3π/4 and π, six vertices counting the center.
            for (var i = 0; i < steps + 1; i++)
            {
                var currentAngle = from + i * angle;

                var cos = Mathf.Cos(currentAngle);
                var sin = Mathf.Sin(currentAngle);

                // Separate x and y radii stretch the circle into an ellipse that fills the given
                // radii.
                var vecX = cos * radius.x + position.x;
                var vecY = sin * radius.y + position.y;

                // Maps the unit circle into the 0..1 UV square, so angle 0 gives (1, 0.5).
                var uv = new Vector2(cos, sin) * 0.5f + Vector2.one * 0.5f;

                vertices.Add(Vertex(new Vector2(vecX, vecY), uv, color));
            }

            // AddUIVertexStream takes a List<int>, which is why the index sequence is converted
            // with ToList.
            vh.AddUIVertexStream(vertices, ShapeTopology.TriangleFan(steps).ToList());
        }

        /// <summary>
        /// Draws the cone.
        /// </summary>
        /// <param name="vh">Vh.</param>
        /// <param name="position">Position.</param>
        /// <param name="radius">Radius.</param>
        /// <param name="width">Width.</param>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        /// <param name="steps">Steps.</param>
        /// <param name="color">Color.</param>
        public static void DrawCone(this VertexHelper vh, Vector2 position, Vector2 radius, float width, float from, float to, int steps, Color color)
        {
            vh.Clear();

            var vertices = new List<UIVertex>();

            var angle = (to - from) / steps;

            // The same width is subtracted from both axes, so a width larger than a radius pushes
            // the inner edge past the center.
            var radiusWidth = new Vector2(radius.x - width, radius.y - width);

            // Each step adds an outer vertex and then an inner one, giving 2(steps + 1)
            // interleaved vertices that the strip indices rely on.
            for (var i = 0; i < steps + 1; i++)
            {
                var currentAngle = from + i * angle;

                var cos = Mathf.Cos(currentAngle);
                var sin = Mathf.Sin(currentAngle);

                var offsetOuter = new Vector2(cos * radius.x, sin * radius.y) + position;
                var uvOuter = new Vector2(cos, sin) * 0.5f + Vector2.one * 0.5f;

                vertices.Add(Vertex(offsetOuter, uvOuter, color));

                var offsetInner = new Vector2(cos * radiusWidth.x, sin * radiusWidth.y) + position;
                // Scales the inner UVs so the texture follows the geometry. Example: radius (50,
                // 50) and width 10 give inner radius (40, 40), scale 0.8, and at angle 0 an inner
                // UV of (0.9, 0.5). A zero radius divides by zero here.
                var radiusInner = Vector2.one - new Vector2(width / radius.x, width / radius.y);
                var uvInner = new Vector2(cos * radiusInner.x, sin * radiusInner.y) * 0.5f + Vector2.one * 0.5f;

                vertices.Add(Vertex(offsetInner, uvInner, color));
            }

            vh.AddUIVertexStream(vertices, ShapeTopology.TriangleStrip(steps * 2).ToList());
        }

        /// <summary>
        /// Draws the line.
        /// </summary>
        /// <param name="vh">Vh.</param>
        /// <param name="positions">Positions.</param>
        /// <param name="width">Width.</param>
        /// <param name="color">Color.</param>
        public static void DrawLine(this VertexHelper vh, List<Vector2> positions, float width, Color color)
        {
            vh.Clear();

            var vertices = new List<UIVertex>();

            // Each point yields two vertices: the point itself, and a copy pushed sideways by
            // width. The band therefore lies entirely on the left of the direction of travel
            // rather than centered on it. Positions must not be null.
            for (var i = 0; i < positions.Count; i++)
            {
                var current = positions[i];
                // Neighbors are clamped at the ends, so the first and last points use a one-sided
                // tangent.
                var before = positions[i > 0 ? i - 1 : i];
                var next = positions[i < positions.Count - 1 ? i + 1 : i];

                // U alternates 1, 0, 1, … by point index, starting at 1.
                var even = i % 2 == 0 ? 1 : 0;
                var uvOuter = new Vector2(even, 0.0f);
                vertices.Add(Vertex(current, uvOuter, color));

                // If the neighbors coincide, as with a single point, normalized yields zero and
                // the offset vertex lands on the point.
                var tangent = (next - before).normalized;
                // Rotates the tangent a quarter turn counterclockwise. Example: points (0,0) and
                // (100,0) with width 10 give tangent (1,0), offset (0,10), and vertices (0,0),
                // (0,10), (100,0), (100,10).
                var tangentLeft = new Vector2(-tangent.y, tangent.x) * width;

                var uvInner = new Vector2(even, 1.0f);
                vertices.Add(Vertex(current + tangentLeft, uvInner, color));
            }

            // The count passed is two per gap between points, so N points give (N − 1) * 2.
            vh.AddUIVertexStream(vertices, ShapeTopology.TriangleStrip((positions.Count - 1) * 2).ToList());
        }

        /// <summary>
        /// Vertex the specified position, uv and color.
        /// </summary>
        /// <returns>The vertex.</returns>
        /// <param name="position">Position.</param>
        /// <param name="uv">Uv.</param>
        /// <param name="color">Color.</param>
        private static UIVertex Vertex(Vector2 position, Vector2 uv, Color color)
        {
            // UIVertex is a struct, so this is a copy of the template, and any fields not set
            // below keep the template's values.
            var simpleVert = UIVertex.simpleVert;

            simpleVert.position = position;
            simpleVert.uv0 = uv;
            simpleVert.color = color;

            return simpleVert;
        }
    }
}
