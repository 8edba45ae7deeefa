/*
 * Checks each UI transition type against one shared script of instant sets, delayed moves and
 * interrupted moves. It then checks MatchTransition, which moves a transform onto another under a
 * different parent and back. Values are read through a getter and compared within 0.001, and
 * completion callbacks append labels to a string so both their order and any dropped callbacks
 * show.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TransitionTests : GameTest
{
    /// <summary>
    /// t is dynamic, so any transition with SetOut, SetIn, MoveOut and MoveIn fits, and get packs
    /// the watched value into a Vector3.
    /// </summary>
    void Check(dynamic t, Func<Vector3> get, Vector3 inValue, Vector3 outValue)
    {
        Action<Vector3> at = v => Assert.True((get() - v).magnitude < 0.001f);
        string done = "";
        Func<string, Action> call = s => () => done += s;
        t.SetOut();
        at(outValue);
        t.SetIn();
        at(inValue);
        t.MoveOut(0.5f, 0.5f, call("out"));
        // At 0.4 s nothing has moved yet, since the two 0.5 s arguments put the end at 1.0 s; by
        // 1.1 s the value is out.
        Run("wait 0.4");
        at(inValue);
        Run("wait 0.7");
        at(outValue);
        t.MoveIn(0.5f, 0f, call("in"));
        Run("wait 0.2");
        // Interrupting a move partway drops its callback: in never fires, but again does.
        t.MoveOut(0.5f, 0f, call("again"));
        Run("wait 1");
        at(outValue);
        t.MoveOut(0.5f, 0f, call("lost"));
        // A move replaced in the same frame is dropped as well, so the expected log is out, again,
        // back.
        t.MoveIn(0.5f, 0f, call("back"));
        Run("wait 1");
        at(inValue);
        Assert.Equal("outagainback", done);
    }

    static Image Image() => new GameObject("Image", typeof(Image)).GetComponent<Image>();

    [Fact]
    public void AlphaTransitionMovesAlpha()
    {
        Image image = Image();
        // Alpha moves from 1 by the offset, so 1 - 0.75 = 0.25 when out, packed as the x of a
        // Vector3.
        Check(new AlphaTransition(image, -0.75f), () => new Vector3(image.color.a, 0), new Vector3(1, 0), new Vector3(0.25f, 0));
        CanvasGroup group = new GameObject("Group", typeof(CanvasGroup)).GetComponent<CanvasGroup>();
        // A CanvasGroup works too: 1 - 1 gives 0.
        new AlphaTransition(group, -1).SetOut();
        Assert.Equal(0, group.alpha);
    }

    [Fact]
    public void MoveTransitionMovesAnchoredPositionByTheOffset()
    {
        Image image = Image();
        image.rectTransform.anchoredPosition = new Vector2(10, 20);
        // (10,20) plus the (100,-50) offset gives (110,-30).
        Check(new MoveTransition(image, 100, -50), () => image.rectTransform.anchoredPosition, new Vector3(10, 20), new Vector3(110, -30));
    }

    [Fact]
    public void ScaleTransitionMultipliesScale()
    {
        Image image = Image();
        image.rectTransform.localScale = new Vector3(2, 2, 2);
        // Scale 2 times 0.25 gives 0.5.
        Check(new ScaleTransition(image, 0.25f), () => image.rectTransform.localScale, new Vector3(2, 2, 2), new Vector3(0.5f, 0.5f, 0.5f));
    }

    [Fact]
    public void MatchTransitionMovesOntoATransformUnderAnotherParent()
    {
        GameObject canvas = new GameObject("UI", typeof(CanvasScaler));
        canvas.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        RectTransform Child(Transform parent, float x, float y, Vector3 scale)
        {
            RectTransform c = (RectTransform)new GameObject("C").transform;
            c.SetParent(parent);
            c.localPosition = new Vector3(x, y);
            c.localScale = scale;
            return c;
        }
        RectTransform moving = Child(Child(canvas.transform, 100, 0, Vector3.one), 10, 10, Vector3.one);
        // With the canvas at scale 0.5, moving starts in world space at (55,5) with scale 0.5,
        // while target sits at (-20,17.5) with scale (1,1.5).
        RectTransform target = Child(Child(canvas.transform, -50, 20, new Vector3(2, 3, 1)), 5, 5, Vector3.one);

        MatchTransition t = new MatchTransition(moving, canvas.GetComponent<CanvasScaler>());
        string done = "";
        t.MoveIn(0.5f, target, 0, () => done += "in");
        Run("wait 0.6");
        Assert.Equal("in", done);
        Func<bool> on = () => (target.position - moving.position).magnitude < 0.001f;
        Assert.True(on() && ((Vector2)target.lossyScale - (Vector2)moving.lossyScale).magnitude < 0.001f);

        // A second MoveIn to the same target, replaced at once by MoveOut, is dropped. The move
        // out then waits out its delay on the target before returning.
        t.MoveIn(0.5f, target, 0, () => done += "again");
        t.MoveOut(0.5f, 0.5f, () => done += "out");
        Run("wait 0.4");
        Assert.True(on());
        Run("wait 0.7");
        Assert.Equal("inout", done);
        // Moving out restores the original local position (10,10) and scale.
        Assert.True((moving.localPosition - new Vector3(10, 10)).magnitude < 0.001f && moving.localScale.y == 1);
    }
}
