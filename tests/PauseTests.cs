/*
 * Drives the game through pause-screen flows with scripted clicks, key presses and waits, then
 * checks screen activity, time scale, the level timer, the level-select scroll position and the
 * log. Each test starts a level or boots into gameplay, opens pause, and then takes one way out:
 * resume, main menu, settings, or the back key.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseTests : GameTest
{
    /// <summary>
    /// Run takes newline-separated commands, and the trailing wait lets the screen change finish
    /// before the next step reads it.
    /// </summary>
    const string Pause = "click UI/HUDScreen/GameplayRoot/PauseButton\nwait 1";
    const string PauseRoot = "UI/PauseScreen/PopupTransitionRoot/";
    const string MainMenu = Pause + "\nclick " + PauseRoot + "MainMenuButton\nwait 2.5";

    static Level Level => GameController.Instance.CurrentLevel;

    /// <summary>
    /// A value of 0 is the left end of the level-select scroll view and 1 is the right end.
    /// </summary>
    static float Scroll => Find<ScrollRect>("UI/LevelSelectScreen/ScrollView").horizontalNormalizedPosition;

    [Fact]
    public void PauseStopsTimeAndAudioUntilResumed()
    {
        PlayLevel("A_01");
        Run(Pause);
        Assert.True(IsActive("UI/PauseScreen"));
        Assert.False(IsActive("UI/HUDScreen"));
        Assert.Equal(0.0f, Time.timeScale);
        Assert.Contains("Audio mixer paused", Log.ToString());

        float timeLeft = Level.TimeLeft;
        Run("wait 2");
        // The timer reads the same after 2 s because time scale is 0, which shows it runs on
        // scaled time.
        Assert.Equal(timeLeft, Level.TimeLeft);

        Run("click " + PauseRoot + "ResumeButton\nwait 1.5");
        Assert.Equal(1.0f, Find<CanvasGroup>("UI/HUDScreen").alpha);
        Assert.Equal(1.0f, Time.timeScale);
        Assert.Contains("Audio mixer resumed", Log.ToString());
        // After 1.5 s at scale 1, the timer must have run below the reading taken while paused.
        Assert.True(Level.TimeLeft < timeLeft);
    }

    [Fact]
    public void MainMenuAfterAGoldBossLevelScrollsToTheNextArea()
    {
        BootIntoGameplay();
        Run(MainMenu);
        Assert.True(IsActive("UI/LevelSelectScreen"));
        Assert.Equal(0.0f, Scroll);

        // Opens Z01_L02, plays it for 4.5 s, and then leaves through pause to the main menu.
        Run("click UI/LevelSelectScreen/ScrollView/Z01_L02\nwait 2\nclick UI/LevelIntroScreen/PlayButton\nwait 4.5\n" + MainMenu);
        Assert.Equal(1.0f, Scroll);
    }

    [Fact]
    public void SettingsFromPauseSlideThePauseScreenAsideAndBack()
    {
        PlayLevel("A_01");
        Run(Pause + "\nclick " + PauseRoot + "SettingsButton\nwait 1");
        RectTransform root = Find<RectTransform>("UI/PauseScreen/PopupTransitionRoot");
        // Settings slides the pause root left by one full UI width, so with a UI 1080 wide the
        // root sits at -1080.
        Assert.Equal(-Find<RectTransform>("UI").sizeDelta.x, root.anchoredPosition.x);
        Assert.True(IsActive("UI/Popups/Settings"));

        Run("click UI/Popups/Settings/CloseButton\nwait 1");
        Assert.Equal(0.0f, root.anchoredPosition.x);
        Assert.False(IsActive("UI/Popups"));
    }

    [Fact]
    public void BackKeyPausesClosesOnlyAnOpenPopupAndLeavesPause()
    {
        PlayLevel("A_01");
        Run("key Escape\nwait 1");
        Assert.True(IsActive("UI/PauseScreen"));

        // With Settings up, Escape closes only the popup and the pause screen stays.
        Run("click " + PauseRoot + "SettingsButton\nwait 1\nkey Escape\nwait 1");
        Assert.False(IsActive("UI/Popups"));
        Assert.True(IsActive("UI/PauseScreen"));

        // A third Escape on the bare pause screen leaves for level select and puts time scale back
        // to 1.
        Run("key Escape\nwait 2.5");
        Assert.True(IsActive("UI/LevelSelectScreen"));
        Assert.Equal(1.0f, Time.timeScale);
    }
}
