/*
 * Splash screen that plays an intro movie after the UI fades up, then fades to level select and
 * starts the music playlist. Show fades up and sets a flag, and Update waits until the movie is
 * also ready before playing it. Movie completion and Skip both go to HideScreen, whose m_hiding
 * flag lets the transition run only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompanySplashScreen : GameScreen
{
    #region Member Variables
    // ------------------------------
    // Constants
    const float UI_HEIGHT = 600f;
    const string MOVIE_FILE_NAME = "AlvivikLogo.mp4";


    // Private
    UIMovie m_movie;

    private bool m_skipped;
    private bool m_hiding;
    bool m_playWhenReady;
    #endregion

    protected void Awake()
    {
        // Create the movie
        GameObject movieGo = new GameObject("movie", typeof(UIMovie));
        movieGo.transform.SetParent(transform);
        m_movie = movieGo.GetComponent<UIMovie>();
        m_movie.Init(MOVIE_FILE_NAME, UI_HEIGHT);
    }

    public override void Show()
    {
        GameController.Instance.UIController.FadeUpUI(() => { m_playWhenReady = true; }, UIController.DEFAULT_SCREEN_TRANSITION_DURATION);

        m_skipped = false;
        m_hiding = false;

        // The timer calls Skip, so the screen leaves after six seconds even if the movie never
        // becomes ready or finishes.
        Timer.DelayedCall(6f, Skip);
    }

    protected void Update()
    {
        if (m_playWhenReady && m_movie.Ready)
        {
            PlayMovie();
            m_playWhenReady = false;
        }
    }

    private void PlayMovie()
    {
        // If skipped or hiding before the movie was ready, playback is never started.
        if (!m_skipped && !m_hiding)
        {
            m_movie.Play(HideScreen);
        }
    }

    private void HideScreen()
    {
        if (!m_hiding)
        {
            GameController.Instance.UIController.FadeDownUIAndThenShowScreen(UIController.ScreenType.LevelSelect, UIController.DEFAULT_SCREEN_TRANSITION_DURATION);

            // Start the background music
            DarkTonic.MasterAudio.MasterAudio.OnlyPlaylistController.StartPlaylist("Music");

            m_hiding = true;
        }
    }

    public void Skip()
    {
        // Skip ends playback through the Play callback, which hides the screen; before playback has
        // begun, the screen is hidden here.
        if (!m_skipped && m_movie != null)
        {
            m_movie.Skip();
            m_skipped = true;
            HideScreen();
        }
    }
}
