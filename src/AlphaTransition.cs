/*
 * Fades either a UI Graphic or a CanvasGroup between two alpha levels with DOTween, through a
 * setter and getter pair chosen by the constructor. The in level is the alpha read at
 * construction, and the out level is that plus the given delta, so an alpha of 1 and a delta of -1
 * give an out level of 0. Only one tween runs at a time, and each new move replaces the stored
 * completion callback.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class AlphaTransition {

    private System.Action m_onComplete;

    private DOSetter<float> m_setAlpha;
    private DOGetter<float> m_getAlpha;
    private Tweener m_tweener;

    private float m_in;
    private float m_out;

    public AlphaTransition(UnityEngine.UI.Graphic graphic, float outDeltaAlpha) {
        m_setAlpha = delegate(float alpha) { 
            graphic.SetAlpha(alpha);
            };

        m_getAlpha = delegate() {
            return graphic.color.a; 
        };

        m_in = graphic.color.a;
        m_out = m_in + outDeltaAlpha;
    }

    public AlphaTransition(CanvasGroup group, float outDeltaAlpha) {
        m_setAlpha = delegate(float alpha) { 
            group.alpha = alpha;
            };
        
        m_getAlpha = delegate() {
            return group.alpha; 
        };
        
        m_in = group.alpha;
        m_out = m_in + outDeltaAlpha;
    }

    public void SetOut() {
        m_setAlpha(m_out);
    }

    public void SetIn() {
        m_setAlpha(m_in);
    }


    /// <summary>
    /// A running move in either direction is killed first; DOTween's Kill does not complete the
    /// tween, so the replaced callback never fires.
    /// </summary>
    public void MoveOut(float duration, float delay = 0.0f, System.Action onComplete = null, Ease ease = Ease.OutQuad) {
        KillTween();
        m_onComplete = onComplete;

        m_tweener = DOTween.To(m_getAlpha, m_setAlpha, m_out, duration).SetDelay(delay).SetEase(ease).OnComplete(OnTweenComplete);
    }

    public void MoveIn(float duration, float delay = 0.0f, System.Action onComplete = null, Ease ease = Ease.OutQuad) {
        KillTween();
        m_onComplete = onComplete;

        m_tweener = DOTween.To(m_getAlpha, m_setAlpha, m_in, duration).SetDelay(delay).SetEase(ease).OnComplete(OnTweenComplete);
    }

    private void KillTween() {
        if (m_tweener != null) {
            m_tweener.Kill();
            m_tweener = null;
        }
    }

    /// <summary>
    /// Clears the handle so a later KillTween does not act on a finished tween.
    /// </summary>
    private void OnTweenComplete() {
        m_tweener = null;
        if (m_onComplete != null) {
            m_onComplete();
        }
    }
}
