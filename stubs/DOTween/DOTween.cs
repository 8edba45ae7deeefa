// Stand-in for the DOTween tweening plug-in: tweens that run frame by frame, run by a hidden object
// kept across scene loads.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease
    {
        OutQuad,
        OutSine,
        InSine,
    }

    public class Tweener
    {
        readonly Func<Action<float>> m_begin;
        readonly float m_duration;
        TweenOptions m_options = new TweenOptions { ease = Ease.OutQuad };
        Action<float> m_apply;
        Action m_onComplete;
        float m_elapsed;
        bool m_started;
        bool m_killed;

        /// <summary>
        /// begin is called when the tween starts, after its delay: it reads the start value and
        /// gives back what sets the value at a fraction of the way.
        /// </summary>
        internal Tweener(Func<Action<float>> begin, float duration)
        {
            m_begin = begin;
            m_duration = duration;
            DOTweenComponent.Add(this);
        }

        /// <summary>
        /// True runs the tween on unscaled time, so it runs while the game is paused.
        /// </summary>
        public Tweener SetUpdate(bool isIndependentUpdate)
        {
            m_options.unscaled = isIndependentUpdate;
            return this;
        }

        public Tweener SetDelay(float delay)
        {
            m_options.delay = delay;
            return this;
        }

        public Tweener SetEase(Ease ease)
        {
            m_options.ease = ease;
            return this;
        }

        public Tweener OnComplete(Action action)
        {
            m_onComplete = action;
            return this;
        }

        /// <summary>
        /// Stops the tween where it is; its completion callback is never called.
        /// </summary>
        public void Kill()
        {
            m_killed = true;
        }

        /// <summary>
        /// Sends the tween to its end at once and calls its completion callback.
        /// </summary>
        public void Complete()
        {
            if (!m_killed)
            {
                m_options.delay = 0;
                m_elapsed = m_duration;
                Update();
            }
        }

        /// <summary>
        /// Returns true once the tween is over.
        /// </summary>
        internal bool Update()
        {
            if (m_killed)
            {
                return true;
            }
            float dt = m_options.unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            if (!m_started)
            {
                m_options.delay -= dt;
                if (m_options.delay > 0)
                {
                    return false;
                }
                dt = -m_options.delay;
                m_apply = m_begin();
                m_started = true;
            }
            m_elapsed += dt;
            float t = m_duration <= 0 ? 1 : Mathf.Clamp01(m_elapsed / m_duration);
            m_apply(Eased(t));
            if (t < 1)
            {
                return false;
            }
            m_killed = true;
            m_onComplete?.Invoke();
            return true;
        }

        float Eased(float t)
        {
            switch (m_options.ease)
            {
                case Ease.OutSine:
                    return Mathf.Sin(t * Mathf.PI / 2);
                case Ease.InSine:
                    return 1 - Mathf.Cos(t * Mathf.PI / 2);
                default:
                    return 1 - (1 - t) * (1 - t);
            }
        }
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new Tweener(() =>
            {
                float start = getter();
                return t => setter(start + (endValue - start) * t);
            }, duration);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.To(() => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.To(() => target.alpha, a => target.alpha = a, endValue, duration);
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return new Tweener(() =>
            {
                Vector2 start = target.anchoredPosition;
                return t => target.anchoredPosition = start + (endValue - start) * t;
            }, duration);
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            return DOTween.To(() => target.anchoredPosition.x, x => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y), endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(() =>
            {
                Vector3 start = target.localScale;
                return t => target.localScale = start + (endValue - start) * t;
            }, duration);
        }
    }

    /// <summary>
    /// A tween set up on an object: here a looping fade of its graphic between its alpha and 0,
    /// played from Start on unscaled time, so it runs on the pause screen.
    /// </summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public float duration = 1.0f;

        bool m_playing;
        float m_elapsed;
        float m_fromAlpha;

        protected void Start()
        {
            DORestart(false);
        }

        public void DOPause()
        {
            m_playing = false;
        }

        public void DORestart(bool fromHere)
        {
            m_fromAlpha = GetComponent<Graphic>().color.a;
            m_elapsed = 0;
            m_playing = true;
        }

        protected void Update()
        {
            if (m_playing)
            {
                m_elapsed += Time.unscaledDeltaTime;
                float phase = (m_elapsed / duration) % 2;
                Graphic graphic = GetComponent<Graphic>();
                graphic.color = new Color(graphic.color.r, graphic.color.g, graphic.color.b, m_fromAlpha * Math.Abs(1 - phase));
            }
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T value);

    /// <summary>
    /// Runs every tween once a frame, on the hidden object it lives on.
    /// </summary>
    public class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent s_instance;

        readonly List<Tweener> m_tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            if (s_instance == null)
            {
                GameObject go = new GameObject("[DOTween]", typeof(DOTweenComponent));
                DontDestroyOnLoad(go);
                s_instance = go.GetComponent<DOTweenComponent>();
            }
            s_instance.m_tweens.Add(tween);
        }

        protected void Update()
        {
            foreach (Tweener tween in m_tweens.ToArray())
            {
                if (tween.Update())
                {
                    m_tweens.Remove(tween);
                }
            }
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    /// <summary>
    /// How a tween runs.
    /// </summary>
    public struct TweenOptions
    {
        public float delay;
        public Ease ease;
        public bool unscaled;
    }
}
