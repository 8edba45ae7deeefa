namespace Scripts.Core.Tools.Render
{
    /// <summary>
    /// Triangle index lists for the shapes DrawUtils builds.
    /// </summary>
    public static class ShapeTopology
    {
        /// <summary>
        /// A fan of steps triangles around vertex 0, over rim vertices 1 to steps + 1.
        /// </summary>
        public static int[] TriangleFan(int steps)
        {
            int[] indices = new int[steps * 3];

            for (int i = 0; i < steps; i++)
            {
                indices[i * 3] = 0;
                indices[i * 3 + 1] = i + 1;
                indices[i * 3 + 2] = i + 2;
            }

            return indices;
        }

        /// <summary>
        /// A strip of triangles over vertices 0 to triangles + 1; every odd triangle is wound the
        /// other way so all face one way.
        /// </summary>
        public static int[] TriangleStrip(int triangles)
        {
            int[] indices = new int[triangles * 3];

            for (int k = 0; k < triangles; k++)
            {
                if (k % 2 == 0)
                {
                    indices[k * 3] = k;
                    indices[k * 3 + 1] = k + 1;
                }
                else
                {
                    indices[k * 3] = k + 1;
                    indices[k * 3 + 1] = k;
                }
                indices[k * 3 + 2] = k + 2;
            }

            return indices;
        }
    }
}
