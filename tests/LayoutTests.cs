/*
 * Checks the layout and rendering components that adapt to screen aspect, parent size, sprite data
 * and device class. Make builds an inactive object and fills private fields by reflection before
 * the test activates it, so the components read the filled values when they start.
 */
using System;
using System.Reflection;
using Scripts.Core.Tools.UIShapes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LayoutTests : GameTest
{
    /// <summary>
    /// Walks each type's base classes with DeclaredOnly, because GetField on a derived type does
    /// not return a base class's private fields. A field that a type does not declare is skipped,
    /// so one list of values can serve several components.
    /// </summary>
    static GameObject Make(Type[] types, params (string name, object value)[] fields)
    {
        GameObject go = new GameObject("O");
        go.SetActive(false);
        foreach (Type type in types)
        {
            Component c = go.AddComponent(type);
            foreach (var f in fields)
                for (Type t = type; t != null; t = t.BaseType)
                    t.GetField(f.name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)?.SetValue(c, f.value);
        }
        return go;
    }

    [Theory]
    [InlineData(1024, 768, true)]
    [InlineData(1136, 640, false)]
    public void IPadAspectTakesTheModifiedLayoutsAndTheIPadCamera(int width, int height, bool iPad)
    {
        // 1024 by 768 is the 4:3 iPad aspect; 1136 by 640 is not.
        Screen.SetResolution(width, height, true);
        GameObject iPadCamera = new GameObject("iPadCamera", typeof(Camera));
        GameObject main = Make(new[] { typeof(Camera), typeof(AspectCamera) }, ("m_iPadCamera", iPadCamera.GetComponent<Camera>()));
        main.SetActive(true);
        // On the iPad aspect the main camera's object turns itself off and the iPad camera stays
        // on; otherwise the iPad camera is turned off.
        Assert.Equal((iPad, !iPad), (iPadCamera.activeSelf, main.activeSelf));
        foreach (Type type in new[] { typeof(SizeLayoutModifier), typeof(LineLayoutModifier) })
        {
            // Both modifier types get all four values. Scale and anchor are expected from both,
            // size only from SizeLayoutModifier and line width only from LineLayoutModifier.
            GameObject go = Make(new[] { typeof(UILine), type }, ("m_modifiedScale", Vector2.one * 2), ("m_modifedAnchor", new Vector2(5, 6)), ("m_modifiedSize", new Vector2(50, 60)), ("m_modifiedLineWidth", 3f));
            RectTransform rect = (RectTransform)go.transform;
            rect.sizeDelta = new Vector2(10, 20);
            rect.anchoredPosition = new Vector2(1, 2);
            go.SetActive(true);
            Assert.Equal(iPad ? (Vector2.one * 2, new Vector2(5, 6)) : (Vector2.one, new Vector2(1, 2)), ((Vector2)rect.localScale, rect.anchoredPosition));
            Assert.Equal(iPad && type == typeof(SizeLayoutModifier) ? new Vector2(50, 60) : new Vector2(10, 20), rect.sizeDelta);
            Assert.Equal(iPad && type == typeof(LineLayoutModifier) ? 3f : 10f, go.GetComponent<UILine>().Width);
        }
    }

    [Fact]
    public void BackgroundImageTakesParentWidthAndTextureAspect()
    {
        GameObject parent = new GameObject("Parent");
        ((RectTransform)parent.transform).sizeDelta = new Vector2(600, 100);
        Image image = new GameObject("Background", typeof(Image), typeof(BackgroundImage)).GetComponent<Image>();
        image.transform.SetParent(parent.transform);
        image.sprite = Sprite.Create(new Texture2D(1024, 512), new Rect(0, 0, 1024, 512), Vector2.zero);
        EngineLoop.RunFrame(1f / 30);
        // The 1024 by 512 texture is 2:1, so the 600 parent width gives a height of 600 / 2 = 300.
        // It takes one frame to apply.
        Assert.Equal(new Vector2(600, 300), image.rectTransform.sizeDelta);
    }

    [Theory]
    [InlineData(true, 120, 80)]
    [InlineData(false, 200, 40)]
    public void SpriteSheetPivotFixupSetsPivotAndScalesFromPreTrimmedSize(bool scale, float width, float height)
    {
        GameObject go = Make(new[] { typeof(Image), typeof(SpriteSheetPivotFixup) }, ("m_preTrimmedSize", new Vector2(100, 20)), ("m_scaleBasedPreTrimmedSize", scale));
        go.SetActive(true);
        go.GetComponent<Image>().sprite = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 60, 40), new Vector2(0.25f, 0.75f));
        RectTransform rect = (RectTransform)go.transform;
        rect.sizeDelta = new Vector2(200, 40);
        var fixup = go.GetComponent<SpriteSheetPivotFixup>();
        // Runs twice. The expected size is a single scaling of 200 by 40, so a second call must
        // not scale again.
        fixup.FixupSpritePivot();
        fixup.FixupSpritePivot();
        // With scaling, 120 by 80 equals the sprite's 60 by 40 times 200/100 and 40/20. Without
        // scaling the size is left at 200 by 40. The pivot comes from the sprite either way.
        Assert.Equal((new Vector2(0.25f, 0.75f), new Vector2(width, height)), (rect.pivot, rect.sizeDelta));
    }

    /// <summary>
    /// iPhone5,1 takes the named shader; iPhone6,1 keeps Standard. On iPad2,1 a shader that cannot
    /// be found leaves Standard in place.
    /// </summary>
    [Theory]
    [InlineData("iPhone5,1", "Legacy Shaders/Diffuse", "Legacy Shaders/Diffuse")]
    [InlineData("iPhone6,1", "Legacy Shaders/Diffuse", "Standard")]
    [InlineData("iPad2,1", "No Such Shader", "Standard")]
    public void SwitchShaderForDeviceAtOrBelowTheClassKeepingTheTexture(string model, string shaderName, string expected)
    {
        SystemInfo.deviceModel = model;
        Texture2D texture = new Texture2D(8, 8);
        GameObject go = Make(new[] { typeof(MeshRenderer), typeof(SwitchShaderForDevice) }, ("m_shaderName", shaderName));
        MeshRenderer renderer = go.GetComponent<MeshRenderer>();
        renderer.sharedMaterial = new Material(Shader.Find("Standard")) { mainTexture = texture };
        go.SetActive(true);
        EngineLoop.RunFrame(1f / 30);
        Assert.Equal(expected, renderer.sharedMaterial.shader.name);
        // The material's texture must carry over to the switched shader.
        Assert.Same(texture, renderer.sharedMaterial.mainTexture);
    }
}
