/*
 * Moves and scales a RectTransform so it lines up with another RectTransform, and then back to
 * where it started. The start position and scale are captured at construction and serve as the out
 * state, while MoveIn measures the target on every call. Each move runs a position tween and a
 * scale tween with the same duration, delay and ease. Only the position tween carries the
 * completion callback, so the callback fires once.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class MatchTransition {

    private Vector2 m_outPosition = Vector2.zero;
    private Vector3 m_outScale = Vector3.zero;

    private System.Action m_onComplete;

    private Tweener m_posTweener;
    private Tweener m_scaleTweener;

    private RectTransform m_transform;
    private CanvasScaler m_canvasScaler;

    public MatchTransition(RectTransform transform, CanvasScaler canvasScaler) {
        m_transform = transform;
        m_canvasScaler = canvasScaler;

        m_outPosition = m_transform.anchoredPosition;
        m_outScale = m_transform.localScale;
    }

    public void SetOut() {
        m_transform.anchoredPosition = m_outPosition;
        m_transform.localScale = m_outScale;
    }

    public void MoveOut(float duration, float delay = 0.0f, System.Action onComplete = null, Ease ease = Ease.OutQuad) {
        KillTweens();
        m_onComplete = onComplete;

        m_posTweener = m_transform.DOAnchorPos(m_outPosition, duration).SetDelay(delay).SetEase(ease).OnComplete(OnTweenComplete);
        m_scaleTweener = m_transform.DOScale(m_outScale, duration).SetDelay(delay).SetEase(ease);

    }

    public void MoveIn(float duration, RectTransform matchTransform, float delay = 0.0f, System.Action onComplete = null, Ease ease = Ease.OutQuad) {
        KillTweens();
        m_onComplete = onComplete;

        // Rescales so the world scale matches the target's: a local scale of 1, an own lossy scale
        // of 0.5 and a target lossy scale of 1 give 2.
        float inScaleX = m_transform.localScale.x * (matchTransform.lossyScale.x / m_transform.lossyScale.x);
        float inScaleY = m_transform.localScale.y * (matchTransform.lossyScale.y / m_transform.lossyScale.y);

        Vector3 inScale = new Vector3(inScaleX, inScaleY);
        // The target anchored position is the start position plus the gap between the two
        // AbsolutePosition values under the canvas scaler.
        Vector2 result = m_outPosition + (matchTransform.AbsolutePosition(m_canvasScaler) - m_transform.AbsolutePosition(m_canvasScaler));
        m_posTweener = m_transform.DOAnchorPos(result, duration).SetDelay(delay).SetEase(ease).OnComplete(OnTweenComplete);
        m_scaleTweener = m_transform.DOScale(inScale, duration).SetDelay(delay).SetEase(ease);
    }

    private void KillTweens() {
        if (m_posTweener != null) {
            m_posTweener.Kill();
            m_posTweener = null;
        }
        if (m_scaleTweener != null) {
            m_scaleTweener.Kill();
            m_scaleTweener = null;
        }
    }

    /// <summary>
    /// Both handles are dropped together because the scale tween ends at the same moment as the
    /// position tween.
    /// </summary>
    private void OnTweenComplete() {
        m_posTweener = null;
        m_scaleTweener = null;
        if (m_onComplete != null) {
            m_onComplete();
        }
    }
}
