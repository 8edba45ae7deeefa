/*
 * Boots the game and drives its DecalController to check three things: the 256-decal cap,
 * parenting to the hit object, and that the level reset event and the quality switch control
 * decals. A second test adds a Decal component on its own and checks the mesh it builds and where
 * Show places it.
 */
using System;
using System.Linq;
using System.Reflection;
using ch.sycoforge.Decal;
using UnityEngine;
using Xunit;

public class DecalTests : GameTest
{
    [Fact]
    public void AddCapsAt256SkipsWhenDisabledAndLevelResetDestroysAll()
    {
        Boot();
        GameObject wall = new GameObject("Wall");
        DecalController decals = GameController.Instance.GetComponent<DecalController>();
        Action add = () => decals.Add(Vector3.one, Vector3.up, Vector3.forward, wall);
        for (int i = 0; i < 300; i++)
        {
            add();
        }
        EasyDecal[] added = UnityEngine.Object.FindObjectsOfType<EasyDecal>();
        Assert.Equal(256, added.Length);
        Assert.Same(wall.transform, added[0].transform.parent);
        ((Action<Level>)typeof(Level).GetField("OnLevelReset", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))(null);
        EngineLoop.RunFrame(1f / 30);
        // A destroyed object compares equal to null under Unity's overloaded equality.
        Assert.All(added, decal => Assert.True(decal.gameObject == null));
        GameController.Instance.DeviceQuality.DecalsEnabled = false;
        add();
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<EasyDecal>());
        GameController.Instance.DeviceQuality.DecalsEnabled = true;
        add();
        Assert.Single(UnityEngine.Object.FindObjectsOfType<EasyDecal>());
    }

    [Fact]
    public void DecalMeshIsAFlatUpFacingGridAndShowHoversOnTheSurface()
    {
        GameObject go = new GameObject("Decal", typeof(Decal));
        Mesh mesh = go.GetComponent<MeshFilter>().sharedMesh;
        Vector3[] v = mesh.vertices;
        // A 5 by 5 grid of vertices makes 4 by 4 cells with two triangles each: 16 × 2 × 3 = 96
        // indices.
        Assert.Equal((25, 96), (v.Length, mesh.triangles.Length));
        Assert.Equal((0.15f, -0.15f), (v.Max(p => p.x), v.Min(p => p.z)));
        Assert.All(v, p => Assert.Equal(0f, p.y));
        Assert.All(mesh.normals, n => Assert.Equal(Vector3.up, n));
        // The first vertex has uv (0, 0) and the last has uv (1, 1), so the uvs span the whole
        // texture.
        Assert.Equal((Vector2.zero, Vector2.one), (mesh.uv[0], mesh.uv[24]));
        for (int i = 0; i < 96; i += 3)
        {
            Vector3 a = v[mesh.triangles[i]];
            // A cross product with a positive y means each triangle's face points up, the same way
            // as its normals.
            Assert.True(Vector3.Cross(v[mesh.triangles[i + 1]] - a, v[mesh.triangles[i + 2]] - a).y > 0);
        }

        // Starts inactive so the test can show that Show activates the decal.
        go.SetActive(false);
        GameObject floor = new GameObject("Floor");
        floor.transform.position = Vector3.up;
        floor.transform.localScale = Vector3.one * 2;
        go.GetComponent<Decal>().Show(new Decal.ShowParams { Position = Vector3.one, Normal = Vector3.up, Parent = floor });
        Assert.True(go.activeSelf && go.transform.parent == floor.transform);
        // The floor's scale of 2 does not scale the offset: the decal sits 0.002 above the point
        // in world units.
        Assert.True((go.transform.position - new Vector3(1, 1.002f, 1)).magnitude < 1e-5f);
    }
}
