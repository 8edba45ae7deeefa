using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// Plays a clip from StreamingAssets on the UI and calls back once when it ends or is skipped.
/// </summary>
public class UIMovie : MonoBehaviour
{
    private VideoPlayer m_player;

    private System.Action m_onComplete;

    public bool Ready => m_player.isPrepared;

    public void Init(string file, float uiHeight)
    {
        m_player = gameObject.AddComponent<VideoPlayer>();
        m_player.url = System.IO.Path.Combine(Application.streamingAssetsPath, file);
        m_player.loopPointReached += HandleLoopPointReached;
        m_player.Prepare();

        RectTransform rectTransform = GetComponent<RectTransform>();
        rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, uiHeight);
    }

    public void Play(System.Action onComplete)
    {
        m_onComplete = onComplete;
        m_player.Play();
    }

    public void Skip()
    {
        m_player.Stop();
        Complete();
    }

    private void HandleLoopPointReached(VideoPlayer source)
    {
        Complete();
    }

    /// <summary>
    /// Cleared before the call so the callback runs at most once.
    /// </summary>
    private void Complete()
    {
        if (m_onComplete != null)
        {
            System.Action onComplete = m_onComplete;
            m_onComplete = null;
            onComplete();
        }
    }
}
