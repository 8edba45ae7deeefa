using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the scores from GameServices, fading its text in once they have loaded.
/// </summary>
public class Leaderboard : MonoBehaviour
{
    [SerializeField]
    private Text m_text;

    private AlphaTransition m_transition;

    private long[] m_scores;

    private bool m_transitionInWhenLoaded;
    private float m_transitionDuration;

    protected void Awake()
    {
        m_transition = new AlphaTransition(m_text, -1.0f);
    }

    public void RefreshAndSetOut()
    {
        m_transition.SetOut();
        m_scores = null;

        GameController.Instance.GameServices.LoadScores(HandleScoresLoaded);
    }

    public void TransitionInWhenLoaded(float duration)
    {
        m_transitionInWhenLoaded = true;
        m_transitionDuration = duration;

        TryTransitionIn();
    }

    private void HandleScoresLoaded(long[] scores)
    {
        m_scores = scores;

        TryTransitionIn();
    }

    /// <summary>
    /// Runs once both the scores and the wish to show them have come, in either order.
    /// </summary>
    private void TryTransitionIn()
    {
        if (m_transitionInWhenLoaded && m_scores != null)
        {
            m_transitionInWhenLoaded = false;

            // One line per score, best first: "1. 23".
            string[] lines = new string[m_scores.Length];
            for (int i = 0; i < m_scores.Length; ++i)
            {
                lines[i] = (i + 1).ToString() + ". " + m_scores[i].ToString();
            }
            m_text.text = string.Join("\n", lines);

            m_transition.MoveIn(m_transitionDuration);
        }
    }
}
