/*
 * Runs one tutorial step at a time over a fading CanvasGroup. ShowNextTutorial shows the step
 * chosen by TutorialData and fades in. A delayed call then moves the state to WAITING_TO_FADE_OUT.
 * Update polls the step's IsComplete only in that state, then fades out, hides the step, advances
 * TutorialData and fires the caller's callback once.
 */
using UnityEngine;

using DG.Tweening;

public class Tutorials : MonoBehaviour
{
    [SerializeField]
    private ButtonTutorial m_redButtonTutorial;
    [SerializeField]
    private ButtonTutorial m_blueButtonTutorial;
    [SerializeField]
    private ColourTutorial m_colourTutorial;

    private CanvasGroup m_canvasGroup;

    /// <summary>
    /// The order set in Awake (red, blue, colour) must match the integer values of
    /// TutorialData.NextTutorial, which index this array.
    /// </summary>
    private Tutorial[] m_tutorials = new Tutorial[3];

    private TutorialData m_tutorialsData;

    private System.Action m_onTutorialComplete;

    enum STATE
    {
        FADING_IN = 0,
        IN,
        WAITING_TO_FADE_OUT,
        FADING_OUT,
        OUT,
        NUM_STATES,
        INVALID_STATE = NUM_STATES
    };

    STATE m_state = STATE.OUT;


    private float m_duration;

    protected void Awake()
    {
        m_tutorials[0] = m_redButtonTutorial;
        m_tutorials[1] = m_blueButtonTutorial;
        m_tutorials[2] = m_colourTutorial;

        Reset();

        m_canvasGroup = GetComponent<CanvasGroup>();
    }

    public void Reset()
    {
        gameObject.SetActive(false);

        foreach (Tutorial tutorial in m_tutorials)
        {
            // Initialise comes before Hide because ButtonTutorial.Hide reparents the button to the
            // parent that Initialise captures.
            tutorial.Initialise();
            tutorial.Hide();
        }
    }

    public void ShowNextTutorial(TutorialData tutorialsData, LevelCameras cameras, float duration, System.Action onTutorialComplete)
    {
        m_tutorialsData = tutorialsData;
        m_onTutorialComplete = onTutorialComplete;

        m_duration = duration;

        gameObject.SetActive(true);

        m_tutorials[(int)m_tutorialsData.NextTutorial].Show(cameras);

        m_canvasGroup.alpha = 0.0f;
        m_state = STATE.FADING_IN;

        // The fade-in uses 15% of duration and the wait uses 70%. Example: a duration of 10 gives
        // 1.5 s in and a 7 s wait, then a 1.5 s fade-out that starts only once the step reports
        // complete.
        m_canvasGroup.DOFade(1.0f, m_duration * 0.15f).OnComplete(() =>
        {
            m_state = STATE.IN;

            Timer.DelayedCall(m_duration * 0.7f, () =>
            {
                m_state = STATE.WAITING_TO_FADE_OUT;
            });

        });
        
    }

    protected void Update()
    {
        // Completion is ignored until the fade-in and wait have finished.
        if (m_state == STATE.WAITING_TO_FADE_OUT)
        {
            if (m_tutorials[(int)m_tutorialsData.NextTutorial].IsComplete())
            {
                // Leaving WAITING_TO_FADE_OUT at once stops later frames from starting a second
                // fade-out.
                m_state = STATE.FADING_OUT;
                m_canvasGroup.DOFade(0.0f, m_duration * 0.15f).OnComplete(() =>
                {
                    // Hide must run before MoveToNextTutorial, since both use NextTutorial and
                    // advancing first would hide a different step.
                    m_tutorials[(int)m_tutorialsData.NextTutorial].Hide();
                    gameObject.SetActive(false);

                    m_tutorialsData.MoveToNextTutorial();

                    if (m_onTutorialComplete != null)
                    {
                        m_onTutorialComplete();
                        // Cleared after the call so a finished step reports only once per
                        // ShowNextTutorial.
                        m_onTutorialComplete = null;
                    }
                });
 
            }
        }
    }
}
