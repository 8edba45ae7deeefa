/*
 * Renders each UIShape type for one frame in a 200 by 100 rect and checks the resulting mesh:
 * vertex and index counts, one winding for every triangle, and points lying on the expected
 * ellipses or offsets. It also checks the generated scene and sorting-layer handle lists and
 * Math2Utils.ToCartesian. Draw builds and measures each shape, while Near and OnEllipse compare
 * points within 0.001.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Scripts.Core.Tools.UIShapes;
using Scripts.Core.Utils;
using TypeSafe;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShapeTests : GameTest
{
    static List<Vector2> Draw<T>(Vector2 pivot, Action<T> setup, int vertices, int indices) where T : UIShape
    {
        T shape = new GameObject("Shape", typeof(T)).GetComponent<T>();
        shape.rectTransform.sizeDelta = new Vector2(200, 100);
        shape.rectTransform.pivot = pivot;
        setup(shape);
        // One frame lets the graphic rebuild its mesh before the mesh is read.
        EngineLoop.RunFrame(1f / 30);
        Assert.Equal((vertices, indices), (shape.mesh.currentVertCount, shape.mesh.currentIndexCount));
        var stream = new List<UIVertex>();
        // The stream holds one vertex per index, three per triangle, so p has as many points as
        // the index count.
        shape.mesh.GetUIVertexStream(stream);
        var p = stream.Select(v => (Vector2)v.position).ToList();
        // The cross-product signs of all triangles must reduce to a single value that is not 0, so
        // every triangle winds the same way.
        int facing = Assert.Single(Enumerable.Range(0, p.Count / 3).Select(t =>
        {
            Vector2 b = p[t * 3 + 1] - p[t * 3], c = p[t * 3 + 2] - p[t * 3];
            return Math.Sign(b.x * c.y - b.y * c.x);
        }).Distinct());
        Assert.NotEqual(0, facing);
        return p;
    }

    static bool Near(Vector2 a, float x, float y) => (a - new Vector2(x, y)).magnitude < 0.001f;

    /// <summary>
    /// Checks the ellipse equation (dx/rx)² + (dy/ry)² = 1 around the given centre.
    /// </summary>
    static bool OnEllipse(Vector2 v, float rx, float ry, float cx = 0, float cy = 0) => Math.Abs(Math.Pow((v.x - cx) / rx, 2) + Math.Pow((v.y - cy) / ry, 2) - 1) < 0.001f;

    [Fact]
    public void FansSpanTheRectFromItsCentre()
    {
        // Pivot zero puts the rect from (0,0) to (200,100), so the centre is (100,50) and the
        // radii are 100 and 50. The 24 indices make 8 triangles, one per side.
        List<Vector2> circle = Draw<UICircle>(Vector2.zero, s => s.Sides = 8, 10, 24);
        Assert.True(Near(circle[0], 100, 50));
        Assert.All(circle.Where(v => !Near(v, 100, 50)), v => Assert.True(OnEllipse(v, 100, 50, 100, 50)));

        // With a centred pivot, the arc's 4 sides cover only the quarter where x and y are not
        // negative, starting from (100,0).
        List<Vector2> arc = Draw<UIArc>(new Vector2(0.5f, 0.5f), s => s.Sides = 4, 6, 12);
        Assert.True(Near(arc[0], 0, 0));
        Assert.All(arc.Where(v => !Near(v, 0, 0)), v => Assert.True(v.x > -0.001f && v.y > -0.001f && OnEllipse(v, 100, 50)));
        Assert.Contains(arc, v => Near(v, 100, 0));
    }

    [Fact]
    public void BordersRunFromTheRectEdgeToWidthInside()
    {
        // Left at its default, the border is 10 thick: the inner ellipse has radii 90 and 40 with
        // (-90,0) as its left end. The 48 indices give two triangles per side.
        List<Vector2> ring = Draw<UICircleBorder>(new Vector2(0.5f, 0.5f), s => s.Sides = 8, 18, 48);
        Assert.All(ring, v => Assert.True(OnEllipse(v, 100, 50) || OnEllipse(v, 90, 40)));
        Assert.Contains(ring, v => Near(v, -90, 0));

        // Pivot one places the rect from (-200,-100) to (0,0), centred at (-100,-50). Width 20
        // makes the inner radii 80 and 30, so the inner top point is (-100,-20).
        List<Vector2> arc = Draw<UIArcBorder>(Vector2.one, s => { s.Sides = 4; s.Width = 20; }, 10, 24);
        Assert.All(arc, v => Assert.True(v.x > -100.001f && v.y > -50.001f && (OnEllipse(v, 100, 50, -100, -50) || OnEllipse(v, 80, 30, -100, -50))));
        Assert.Contains(arc, v => Near(v, -100, -20));
    }

    [Fact]
    public void LinesRunAlongThePointsWithWidthToTheLeft()
    {
        // The default width of 10 goes to the left of travel, so the first segment along +x starts
        // offset to (0,10). At the (100,0) corner the offset bisects both left normals, giving
        // (100 - 7.071, 7.071).
        List<Vector2> line = Draw<UILine>(Vector2.zero, s => s.Positions = new List<Vector2> { new Vector2(0, 0), new Vector2(100, 0), new Vector2(100, 100) }, 6, 12);
        Assert.True(Near(line[1], 0, 10));
        Assert.Contains(line, v => Near(v, 92.929f, 7.071f));

        // One segment as two triangles: the second stream point is the start raised by width 4,
        // and the third is the far end at (100,0).
        List<Vector2> editable = Draw<UIEditableLine>(new Vector2(0.5f, 0.5f), s => s.Width = 4, 4, 6);
        Assert.True(Near(editable[1], 0, 4) && Near(editable[2], 100, 0));
    }

    [Fact]
    public void SceneHandlesMatchTheirNamesAndIndices()
    {
        // Pairs each static Scene property of SRScenes with its value. Names must match, and
        // indices must run 0 through 68 with each appearing once.
        var handles = typeof(SRScenes).GetProperties().Where(p => p.PropertyType == typeof(Scene)).Select(p => (p.Name, s: (Scene)p.GetValue(null)));
        Assert.All(handles, h => Assert.Equal(h.Name, h.s.name));
        Assert.Equal(Enumerable.Range(0, 69), handles.Select(h => h.s.index).OrderBy(i => i));
        Assert.Equal(Enumerable.Range(0, 69), SRScenes.All.Select(s => s.index));
        // All is read-only, so adding a scene throws.
        Assert.Throws<NotSupportedException>(() => SRScenes.All.Add(new Scene("New", 69)));
    }

    [Fact]
    public void SortingLayerHandleIsTheOnlyDefault()
    {
        Assert.Same(SRSortingLayers.Default, Assert.Single(SRSortingLayers.All));
        Assert.Equal(("Default", 0), (SRSortingLayers.Default.name, SRSortingLayers.Default.id));
        // Replacing an item also throws, because the list is read-only.
        Assert.Throws<NotSupportedException>(() => SRSortingLayers.All[0] = null);
    }

    [Fact]
    public void ToCartesianGoesCounterclockwiseFromX()
    {
        // ToCartesian adds radius 3 at the given angle to (1,2): angle 0 gives (4,2), and π/2
        // gives (1,5).
        Assert.True(Near(Math2Utils.ToCartesian(new Vector2(1, 2), 0, 3), 4, 2));
        Assert.True(Near(Math2Utils.ToCartesian(new Vector2(1, 2), Mathf.PI / 2, 3), 1, 5));
    }
}
