/*
 * Drives the in-level HUD from Level events. It shows the HUD and a 3-2-1 countdown, crossfades
 * the gameplay group in when a tutorial or gameplay starts, updates countdown and time text every
 * frame, and on level end fades to the complete or failed screen. m_canExit gates pause, restart
 * and the end-of-level transition so only one can start; it opens at gameplay start or unpause and
 * closes when any of them runs or the level resets. Pause sets PauseScreen.Paused, and Show clears
 * it after fading back up.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using UnityEngine.UI;
using DG.Tweening;

public class HUDScreen : GameScreen
{
    // Constants
    // ------------------
    public const float GAMEPLAY_START_CROSSFADE_TIME = 1f;
    public const float COUNTDOWN_DIGIT_SCALE_TIME = 0.2f;

    // Private member variables
    // ------------------------
    [SerializeField] CanvasGroup m_gameplayRoot;

    [SerializeField] Text m_timerText;
    [SerializeField] Text m_countdownText;

    // HUD Member variables
    [SerializeField] Tutorials m_tutorials;
    Level m_level;
    CanvasGroup m_canvasGroup;
    bool m_canExit;
    /// <summary>
    /// True once the gameplay crossfade has started, so gameplay start after a tutorial does not
    /// start it again; cleared at countdown start.
    /// </summary>
    bool m_gameplayHUDIn;
    [SerializeField] float m_countdownLargeScale = 10f;
    /// <summary>
    /// The last digit shown; Update only animates when the ceiled countdown differs from it.
    /// </summary>
    int m_lastCountdownTime = 3;

	/////////////////////////////////////////////////////////////////////////
    
	protected void Awake()
	{
        // Convenience reference
        m_canvasGroup = GetComponent<CanvasGroup>();

        // Keeps the latest level so Update can read its timers; until a level inits, Update does
        // nothing.
        Level.OnLevelInit += (Level level) =>
        {
            m_level = level;
        };

        Level.OnLevelReset += HandleLevelReset;
        Level.OnCountdownStart += HandleCountdownStart;
        Level.OnTutorialStart += HandleTutorialStart;
        Level.OnGameplayStart += HandleGameplayStart;
        Level.OnLevelEnd += HandleLevelEnd;
	}

    protected void Start()
    {
        // The handler returns true to mark the back press as handled.
        HardwareBackButton.RegisterListener(HandleBackPressed);
    }

    bool HandleBackPressed()
    {
        bool consume = false;

        // If this screen is inactive / hidden - then not applicable
        if (gameObject.activeInHierarchy)
        {
            // Treat as pause press
            Pause();
            // Reported as handled even when Pause ignores it because m_canExit is false or the
            // game is already paused.
            consume = true;
        }

        return consume;
    }

    private void HandleTutorialStart( TutorialData tutorialsData, LevelCameras cameras, float duration, System.Action onTutorialComplete )
    {
        m_tutorials.ShowNextTutorial( tutorialsData, cameras, duration, onTutorialComplete );            
        ShowGameplayHUD();
    }

    private void HandleLevelReset( Level level )
    {
        // Hides the gameplay group and shows the countdown text again; m_canExit stays closed
        // until gameplay starts.
        m_gameplayRoot.alpha = 0;
        m_countdownText.SetAlpha( 1 );
        m_canExit = false;
    }

    private void HandleCountdownStart(Level level)
    {
        GameController.Instance.UIController.ShowScreen(UIController.ScreenType.HUD);

        // Shows 3 at once; Update compares against the same value, so it won't restart the
        // animation until the ceiled countdown differs.
        m_lastCountdownTime = 3;
        SetCountdownTime(m_lastCountdownTime, m_countdownText);

        m_gameplayHUDIn = false;
    }

    private void HandleGameplayStart(Level level)
    {
        if (!m_gameplayHUDIn)
        {
            ShowGameplayHUD();
        }

        m_canExit = true;
    }

    private void ShowGameplayHUD()
    {
        // Tweens the group's alpha to 1 through getter and setter lambdas while the countdown text
        // fades out over the same second.
        DOTween.To(   
            () => 
            { 
                return m_gameplayRoot.alpha; 
            }, 
            (alpha) => 
            { 
                m_gameplayRoot.alpha = alpha; 
            }, 
            1f, 
            GAMEPLAY_START_CROSSFADE_TIME);

        m_countdownText.DOFade(0f, GAMEPLAY_START_CROSSFADE_TIME);
        m_gameplayHUDIn = true;
    }

    private void HandleLevelEnd(Level level)
    {   
        if (m_canExit)
        {
            m_canExit = false;

            // Any remaining time counts as success; zero or negative means failure.
            if (level.TimeLeft > 0 )
            {
                GameController.Instance.UIController.FadeDownUIWithoutPanelAndThenShowScreen( UIController.ScreenType.LevelComplete, GAMEPLAY_START_CROSSFADE_TIME );
            }
            else
            {
                GameController.Instance.UIController.FadeDownUIWithoutPanelAndThenShowScreen( UIController.ScreenType.LevelFailed, GAMEPLAY_START_CROSSFADE_TIME );
            }
        }
    }
	
    public override void Show()
    {
        // Returning from pause: fade the UI up without the panel, and only then clear Paused and
        // reopen m_canExit.
        if (PauseScreen.Paused)
        {
            GameController.Instance.UIController.FadeUpUIWithoutPanel(UnPause, UIController.DEFAULT_SCREEN_TRANSITION_DURATION_HALF);
        }
        else
        {
            m_canvasGroup.alpha = 1;
            // Only fades up if the fade panel is still covering the screen.
            if (GameController.Instance.UIController.FadePanelIsVisible())
            {
                GameController.Instance.UIController.FadeUpUI(null, UIController.DEFAULT_SCREEN_TRANSITION_DURATION);
            }
        }
    }

    private void UnPause()
    {
        PauseScreen.Paused = false;
        m_canExit = true;
    }

    public void RestartLevel() 
    {
        if (m_canExit)
        {
            GameController.Instance.TryShowAd();
            // Closed before fading so repeated presses during the fade do nothing.
            m_canExit = false;
            GameController.Instance.UIController.FadeDownUI( GameController.Instance.RestartLevel, GAMEPLAY_START_CROSSFADE_TIME );
            MasterAudio.PlaySound("Pressed");
        }
    }

    public void Pause()
    {
        if (m_canExit && !PauseScreen.Paused)
        {
            GameController.Instance.UIController.FadeDownUIWithoutPanelAndThenShowScreen( UIController.ScreenType.Pause, UIController.DEFAULT_SCREEN_TRANSITION_DURATION_HALF );
            m_canExit = false;
            PauseScreen.Paused = true;
            MasterAudio.PlaySound("Pressed");
        }
    }

    protected void Update()
    {
        if( m_level != null )
        {
            // Initial countdown to level beginning
            int newTime = Mathf.CeilToInt( m_level.CountdownTimeLeft );
            if( newTime != m_lastCountdownTime )
            {
                SetCountdownTime( newTime, m_countdownText );
                m_lastCountdownTime = newTime;
            }

            SetTimeText(m_level.TimeLeft, m_timerText);
        }
    }

    void SetTimeText(float timeValue, Text textElement)
    {
        int time = (int)Mathf.Round(timeValue);   
        textElement.text = time.ToString();
    }

    void SetCountdownTime( int timeValue, Text textElement )
    {
        if( timeValue > 0 )
        {
            textElement.text = timeValue.ToString();

            // Start the digit large and scale it back down
            RectTransform rectTransform = textElement.GetComponent<RectTransform>();
            // Each new digit pops in from m_countdownLargeScale down to 1 while fading from 0 to 1
            // over 0.2 seconds.
            rectTransform.localScale = new Vector3( m_countdownLargeScale, m_countdownLargeScale, m_countdownLargeScale );
            rectTransform.DOScale( new Vector3( 1, 1, 1 ), COUNTDOWN_DIGIT_SCALE_TIME ).SetEase( Ease.OutSine );
            
            // Set the alpha to 0
            textElement.SetAlpha( 0 );
            
            // Fade it up
            textElement.DOFade( 1, COUNTDOWN_DIGIT_SCALE_TIME ).SetEase( Ease.InSine );
        }
    }
}
