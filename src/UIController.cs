/*
 * Owns the game's UI screens and two fade paths. Awake finds one GameScreen per ScreenType by the
 * child name "<type>Screen", so list positions match enum values. The first fade path tweens a
 * full-screen FadePanel image: "down" raises it to opaque and "up" lowers it to clear. The second
 * path fades the active screen's CanvasGroup instead. Both paths share one tweener, so starting
 * either kind cancels any fade in flight and drops its callback. ShowScreen leaves exactly one
 * screen active.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class UIController : MonoBehaviour
{
    [SerializeField]
    private Popups m_popups;

    public enum ScreenType
    {
        CompanySplash = 0,
        HUD,
        LevelComplete,
        LevelFailed,
        LevelSelect,
        LevelIntro,
        Pause,
        NumScreens
    }

    private Image m_fadePanel;
    private Tweener m_fadeTweener;

    private List<GameScreen> m_screens = new List<GameScreen>();

    public const float DEFAULT_SCREEN_TRANSITION_DURATION = 1.0f;
    public const float DEFAULT_SCREEN_TRANSITION_DURATION_HALF = 0.5f;

    protected void Awake()
    {
        m_fadePanel = gameObject.FindChild("FadePanel", true).GetComponent<Image>();
        // The panel starts opaque, so the UI begins covered until something fades it up or calls
        // HideFadePanel.
        m_fadePanel.SetAlpha(1.0f);

        for (int screenIndex = 0; screenIndex < (int)ScreenType.NumScreens; ++screenIndex )
        {
            // Example: ScreenType.LevelSelect gives the name "LevelSelectScreen". Adding screens
            // in enum order keeps m_screens[(int)type] pointing at that type.
            string screenName = ((UIController.ScreenType)screenIndex).ToString() + "Screen";

            GameObject screen = gameObject.FindChild(screenName, true);
            screen.SetActive(true);

            var newScreens = screen.GetComponents<GameScreen>();

            // Only the first GameScreen component on each object is used.
            m_screens.Add(newScreens[0]);
        }

        DontDestroyOnLoad(gameObject);
	}

    protected void Start()
    {
        m_popups.Initialise();
    }

    public bool FadePanelIsVisible()
    {
        // Any alpha above zero counts, including part way through a fade.
        return m_fadePanel.color.a > 0.0f;
    }

    public void HideFadePanel()
    {
        m_fadePanel.SetAlpha(0.0f);
    }

    public void FadeDownUI(System.Action onFadeComplete = null, float duration = UIController.DEFAULT_SCREEN_TRANSITION_DURATION)
    {
        Fade(1.0f, onFadeComplete, duration);
    }

    public void FadeDownUIWithoutPanel(System.Action onFadeComplete = null, float duration = UIController.DEFAULT_SCREEN_TRANSITION_DURATION)
    {
        // Without the panel the direction flips: fading "down" takes the screen's CanvasGroup
        // alpha to 0, not 1.
        FadeWithoutPanel(0.0f, onFadeComplete, duration);
    }

    public void FadeUpUI(System.Action onFadeComplete = null, float duration = UIController.DEFAULT_SCREEN_TRANSITION_DURATION)
    {
        Fade(0.0f, onFadeComplete, duration);
    }

    public void FadeUpUIWithoutPanel(System.Action onFadeComplete = null, float duration = UIController.DEFAULT_SCREEN_TRANSITION_DURATION)
    {
        FadeWithoutPanel(1.0f, onFadeComplete, duration);
    }

    public void FadeDownUIAndThenShowScreen(ScreenType screenType, float duration = UIController.DEFAULT_SCREEN_TRANSITION_DURATION)
    {
        FadeDownUI(() => 
        { 
            ShowScreen(screenType); 
        } , duration);
    }

    public void FadeDownUIWithoutPanelAndThenShowScreen(ScreenType screenType, float duration = UIController.DEFAULT_SCREEN_TRANSITION_DURATION)
    {
        FadeWithoutPanel(0.0f, () =>
        {
            ShowScreen(screenType);
        }, duration);
    }

    public void ShowLevelSelectScreen(LevelAreaData areaToScrollTo = null)
    {
        var screen = FindScreen( UIController.ScreenType.LevelSelect ) as LevelSelectScreen;
        // This is set before ShowScreen, so the value is already in place when the screen's Show
        // is called.
        screen.AreaToScrollToOnShow = areaToScrollTo;

        ShowScreen( UIController.ScreenType.LevelSelect );
    }

    public void FadeDownUIAndThenShowLevelSelectScreen(LevelAreaData areaToScrollTo = null, float duration = UIController.DEFAULT_SCREEN_TRANSITION_DURATION)
    {
        var screen = FindScreen(UIController.ScreenType.LevelSelect) as LevelSelectScreen;
        // This is assigned at once, before the fade starts, not when the screen is shown.
        screen.AreaToScrollToOnShow = areaToScrollTo;

        FadeDownUI(() => {
            ShowScreen(UIController.ScreenType.LevelSelect);
        }, duration);
    }

    public void ShowPopup(Popups.Type popupType, System.Action onClosing, float duration)
    {
        m_popups.Show(popupType, duration, onClosing);
    }

    public void ShowScreen(ScreenType screenType)
    {
        for (int screenIndex = 0; screenIndex < (int)ScreenType.NumScreens; ++screenIndex)
        {
            // Every screen is switched off first. Only the matching index is switched back on and
            // has Show called, so a type outside the enum's screens leaves all of them off.
            m_screens[screenIndex].gameObject.SetActive( false );

            if ( screenIndex == (int)screenType )
            {
                m_screens[screenIndex].gameObject.SetActive(true);
                m_screens[screenIndex].Show();
            }
        }
    }

    public GameScreen FindScreen(ScreenType screenType)
    {
        // This amounts to m_screens[(int)screenType] when the value is in range; otherwise it
        // returns null.
        for (int screenIndex = 0; screenIndex < (int)ScreenType.NumScreens; ++screenIndex)
        {
            if (screenIndex == (int)screenType)
            {
                return m_screens[screenIndex];
            }
        }

        return null;
    }

    private GameScreen FindActiveScreen()
    {
        // This returns the first active screen in enum order, so if several are active the lowest
        // enum value wins.
        for (int screenIndex = 0; screenIndex < (int)ScreenType.NumScreens; ++screenIndex)
        {
            if ( m_screens[screenIndex].isActiveAndEnabled)
            {
                return m_screens[screenIndex];
            }
        }

        return null;
    }

    private void Fade(float target, System.Action onFadeComplete, float duration)
    {
        if (m_fadeTweener != null)
        {
            // Killing the shared tween also discards its OnComplete, so the replaced fade's
            // callback never runs.
            m_fadeTweener.Kill();
        }

        // SetUpdate(true) lets DOTween run the fade on unscaled time, so it still progresses when
        // Time.timeScale is 0, such as while paused.
        m_fadeTweener = m_fadePanel.DOFade(target, duration).SetUpdate(true).OnComplete(() => {
            m_fadeTweener = null;
            if (onFadeComplete != null)
            {
                onFadeComplete();
            }
        });
    }

    private void FadeWithoutPanel(float target, System.Action onFadeComplete, float duration)
    {
        CanvasGroup canvasGroup;
        if (m_fadeTweener != null)
        {
            m_fadeTweener.Kill();
        }

        // The CanvasGroup comes from whichever screen is active when the fade starts, so a screen
        // must be shown before this is called.
        canvasGroup = FindActiveScreen().GetComponent<CanvasGroup>();

        m_fadeTweener = canvasGroup.DOFade(target, duration).SetUpdate(true).OnComplete(() => {
            m_fadeTweener = null;
            if (onFadeComplete != null)
            {
                onFadeComplete();
            }
        });
    }
}
