/*
 * Slides a RectTransform between two anchored positions with DOTween. The "in" position is where
 * the transform sat when the object was built, and the "out" position is that point plus a fixed
 * offset. SetIn and SetOut jump straight to a position. MoveIn and MoveOut tween to it and run one
 * callback on arrival, and a new move replaces any move still running.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class MoveTransition
{
    private Action m_onComplete;

    private Tweener m_tweener;

    private RectTransform m_transform;

    public MoveTransition(Graphic graphic, float outdeltaX, float outdeltaY)
        :this(graphic.GetComponent<RectTransform>(), outdeltaX, outdeltaY)
    {
        
    }

    private Vector2 m_inPosition = Vector2.zero;

    private Vector2 m_outPosition = Vector2.zero;

    public MoveTransition(RectTransform transform, float outdeltaX, float outdeltaY)
    {
        Vector2 delta = new Vector2(outdeltaX, outdeltaY);

        m_transform = transform;
        m_inPosition = m_transform.anchoredPosition;
        // Example: an in position of (0, 0) with deltas (0, -500) gives an out position of (0,
        // -500).
        m_outPosition = m_inPosition + delta;
    }

    public void SetOut()
    {
        m_transform.anchoredPosition = m_outPosition;
    }

    public void SetIn()
    {
        m_transform.anchoredPosition = m_inPosition;
    }

    public void MoveOut(float duration, float delay = 0.0f, Action onComplete = null, Ease ease = Ease.OutQuad)
    {
        // Only one tween drives the transform at a time. A killed tween never reaches
        // OnTweenComplete, so its callback is dropped.
        KillTween();

        m_onComplete = onComplete;

        m_tweener = m_transform.DOAnchorPos(m_outPosition, duration).SetDelay(delay).SetEase(ease).OnComplete(OnTweenComplete);
    }

    public void MoveIn(float duration, float delay = 0.0f, Action onComplete = null, Ease ease = Ease.OutQuad)
    {
        KillTween();

        m_onComplete = onComplete;
        m_tweener = m_transform.DOAnchorPos(m_inPosition, duration).SetDelay(delay).SetEase(ease).OnComplete(OnTweenComplete);
    }

    private void KillTween()
    {
        if (m_tweener != null)
        {
            m_tweener.Kill();
            m_tweener = null;
        }
    }

    private void OnTweenComplete()
    {
        // The tweener is cleared before the callback runs, so the callback can start another move
        // without killing a finished tween.
        m_tweener = null;

        if (m_onComplete != null)
        {
            m_onComplete();
        }
    }
}
