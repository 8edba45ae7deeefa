/*
 * Pause menu screen that stops game time, fades itself in and offers resume, main menu and
 * settings. The static Paused property sets Time.timeScale to 0 or 1 and raises OnPauseToggled,
 * and the slides here use SetUpdate(true) so they still run at a time scale of 0. Opening settings
 * slides the pause content left by the canvas width while Popups slides the settings panel in from
 * the right, and the closing callback slides the pause content back. While this screen is active,
 * the hardware back button sends the player to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class PauseScreen : GameScreen {

    private const float TRANSITION_TIME = 1.0f;

    public static System.Action<bool> OnPauseToggled;

    [SerializeField]
    private Text m_text;

    [SerializeField]
    private DOTweenAnimation m_textAnimator;

    [SerializeField]
    private RectTransform m_popupTransitionRoot;

    [SerializeField]
    private CanvasScaler m_canvasScaler;

    private CanvasGroup m_canvasGroup;

    private float m_popupTransitionRootX;

    private static bool s_paused = false;
    public static bool Paused {
        get { return s_paused; }
        set { 
            s_paused = value;
            Time.timeScale = (s_paused) ? 0.0f : 1.0f;
            OnPauseToggled(s_paused);
        }
    }

    protected void Awake() {
        m_canvasGroup = GetComponent<CanvasGroup>();
        m_popupTransitionRootX = m_popupTransitionRoot.anchoredPosition.x;
    }

    protected void Start() {
        HardwareBackButton.RegisterListener(HandleBackPressed);
    }

	/// <summary>
	/// Starts transparent with its text animation paused, and restarts the text animation only
	/// after the UI fade-up ends.
	/// </summary>
	public override void Show() {
        m_canvasGroup.alpha = 0.0f;
        m_textAnimator.DOPause();
        m_text.SetAlpha(1.0f);

        GameController.Instance.UIController.FadeUpUIWithoutPanel(delegate() {
                m_textAnimator.DORestart(false);
                }, UIController.DEFAULT_SCREEN_TRANSITION_DURATION_HALF);
	}

    public void GotoMainMenu() {
        // Unpauses before leaving, so the time scale is back to 1 for the level select transition.
        Paused = false;
        GameController.Instance.CurrentLevel.Reset();

        LevelAreaData nextArea = null;
        // After a gold boss level, the next area is passed on to the level select; otherwise it
        // stays null.
        if (GameController.Instance.CurrentLevelData.IsGoldBossLevel()) {
            nextArea = GameController.Instance.GameData.NextArea(GameController.Instance.CurrentLevelData.Area);
        }

        GameController.Instance.UIController.FadeDownUIAndThenShowLevelSelectScreen(nextArea, UIController.DEFAULT_SCREEN_TRANSITION_DURATION);

        MasterAudio.PlaySound("Pressed");
    }

    public void GotoSettings() {
        m_popupTransitionRoot.DOAnchorPosX(m_popupTransitionRootX - m_canvasScaler.GetComponent<RectTransform>().sizeDelta.x, 0.5f).SetUpdate(true);
        // The popup slide time, TRANSITION_TIME / 2 = 0.5, matches the 0.5 second slide of the
        // pause content.
        GameController.Instance.UIController.ShowPopup(Popups.Type.Settings, OnPopupClosing, TRANSITION_TIME / 2);

        MasterAudio.PlaySound("Pressed");
    }

    private void OnPopupClosing() {
        m_popupTransitionRoot.DOAnchorPosX(m_popupTransitionRootX, 0.5f).SetUpdate(true);
    }

    public void ResumeLevel() {
        m_textAnimator.DOPause();
        GameController.Instance.UIController.FadeDownUIWithoutPanelAndThenShowScreen(UIController.ScreenType.HUD, UIController.DEFAULT_SCREEN_TRANSITION_DURATION_HALF);

        MasterAudio.PlaySound("Pressed");
    }

    private bool HandleBackPressed() {
        if (gameObject.activeInHierarchy) {
            GotoMainMenu();
            return true;
        }
        return false;
    }
}
