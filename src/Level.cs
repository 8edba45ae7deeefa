using UnityEngine;

/// <summary>
/// The root of a level scene: runs the countdown, any tutorials still due, then the level timer,
/// and raises an event at each step.
/// </summary>
public class Level : MonoBehaviour
{
    public const float COUNTDOWN_TIME = 3.0f;
    const float TUTORIAL_DURATION = 2.0f;

    public static event System.Action<Level> OnLevelInit;
    public static event System.Action<Level> OnLevelReset;
    public static event System.Action<Level> OnCountdownStart;
    public static event System.Action<Level> OnGameplayStart;
    public static event System.Action<Level> OnLevelEnd;
    public static event System.Action<TutorialData, LevelCameras, float, System.Action> OnTutorialStart;

    enum STATE
    {
        IDLE,
        COUNTDOWN,
        TUTORIAL,
        GAMEPLAY,
        ENDED
    }

    STATE m_state = STATE.IDLE;

    public LevelData Data { get; private set; }

    public float TimeLeft { get; private set; }

    public float CountdownTimeLeft { get; private set; }

    protected void Start()
    {
        Data = GameController.Instance.CurrentLevelData;
        GameController.Instance.CurrentLevel = this;

        if (OnLevelInit != null)
        {
            OnLevelInit(this);
        }

        Reset();
        StartCountdown();
    }

    /// <summary>
    /// Puts the time and countdown back to full; starts nothing.
    /// </summary>
    public void Reset()
    {
        TimeLeft = Data.SceneData.TimeLimit;
        CountdownTimeLeft = COUNTDOWN_TIME;
        m_state = STATE.IDLE;

        if (OnLevelReset != null)
        {
            OnLevelReset(this);
        }
    }

    public void StartCountdown()
    {
        m_state = STATE.COUNTDOWN;

        if (OnCountdownStart != null)
        {
            OnCountdownStart(this);
        }
    }

    /// <summary>
    /// Ends the level; time left above zero is complete, none is failed.
    /// </summary>
    public void End()
    {
        m_state = STATE.ENDED;

        if (OnLevelEnd != null)
        {
            OnLevelEnd(this);
        }
    }

    protected void Update()
    {
        if (m_state == STATE.COUNTDOWN)
        {
            CountdownTimeLeft = Mathf.Max(0.0f, CountdownTimeLeft - Time.deltaTime);

            if (CountdownTimeLeft <= 0.0f)
            {
                StartNextTutorialOrGameplay();
            }
        }
        else if (m_state == STATE.GAMEPLAY)
        {
            TimeLeft = Mathf.Max(0.0f, TimeLeft - Time.deltaTime);

            if (TimeLeft <= 0.0f)
            {
                End();
            }
        }
    }

    /// <summary>
    /// Tutorials clears its callback after calling it, so the next tutorial is started from the
    /// next Update rather than from inside the callback; a level reset meanwhile wins.
    /// </summary>
    private void HandleTutorialComplete()
    {
        if (m_state == STATE.TUTORIAL)
        {
            m_state = STATE.COUNTDOWN;
        }
    }

    private void StartNextTutorialOrGameplay()
    {
        if (Data.TutorialData != null && Data.TutorialData.NextTutorial != TutorialData.Type.None && OnTutorialStart != null)
        {
            m_state = STATE.TUTORIAL;
            OnTutorialStart(Data.TutorialData, GetComponent<LevelCameras>(), TUTORIAL_DURATION, HandleTutorialComplete);
        }
        else
        {
            m_state = STATE.GAMEPLAY;

            if (OnGameplayStart != null)
            {
                OnGameplayStart(this);
            }
        }
    }
}
