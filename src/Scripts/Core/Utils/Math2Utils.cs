/*
 * Provides a full-turn constant in radians and converts an angle and radius around a center into a
 * 2D point.
 */
using UnityEngine;

namespace Scripts.Core.Utils
{
    public class Math2Utils
    {
        public const float Pi2 = 2.0f * Mathf.PI;

        public static Vector2 ToCartesian(Vector2 center, float angle, float radius)
        {
            var x = center.x + radius * Mathf.Cos(angle);
            var y = center.y + radius * Mathf.Sin(angle);

            return new Vector2(x, y);
        }
    }
}
