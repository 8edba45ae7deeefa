/*
 * Scales a RectTransform between two local scales with DOTween. The "in" scale is the scale the
 * transform had when the object was built, and the "out" scale is that scale times a factor. SetIn
 * and SetOut apply a scale at once. MoveIn and MoveOut tween to it, and starting a new tween
 * cancels the running one together with its pending callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class ScaleTransition
{
    private Action m_onComplete;

    private Tweener m_tweener;

    private RectTransform m_transform;
    public RectTransform TransitioningTransform
    {
        get
        {
            return m_transform;
        }
    }

    /// <summary>
    /// The onComplete parameter is not forwarded; callbacks are given per move instead.
    /// </summary>
    public ScaleTransition(Graphic graphic, float outScaleFactor, Action onComplete = null)
        :this(graphic.GetComponent<RectTransform>(), outScaleFactor)
    {
        
    }

    private Vector3 m_inScale = Vector3.zero;

    private Vector3 m_outScale = Vector3.zero;

    public ScaleTransition(RectTransform transform, float outScaleFactor)
    {
        m_transform = transform;
        m_inScale = m_transform.localScale;
        // Example: an in scale of (1, 1, 1) with a factor of 0 gives (0, 0, 0); a factor of 1.2
        // gives (1.2, 1.2, 1.2).
        m_outScale = m_inScale * outScaleFactor;
    }

    public void SetOut()
    {
        m_transform.localScale = m_outScale;
    }

    public void SetIn()
    {
        m_transform.localScale = m_inScale;
    }

    public void MoveOut(float duration, float delay = 0.0f, Action onComplete = null, Ease ease = Ease.OutQuad)
    {
        // Killing first keeps one tween in control. The old tween's OnComplete does not fire, so
        // its callback is lost.
        KillTween();

        m_onComplete = onComplete;
        m_tweener = m_transform.DOScale(m_outScale, duration).SetDelay(delay).SetEase(ease).OnComplete(OnTweenComplete);
    }

    public void MoveIn(float duration, float delay = 0.0f, Action onComplete = null, Ease ease = Ease.OutQuad)
    {
        KillTween();

        m_onComplete = onComplete;
        m_tweener = m_transform.DOScale(m_inScale, duration).SetDelay(delay).SetEase(ease).OnComplete(OnTweenComplete);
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
        // This is cleared before the callback, so a callback that starts a new tween does not kill
        // a finished one.
        m_tweener = null;

        if (m_onComplete != null)
        {
            m_onComplete();
        }
    }

}
