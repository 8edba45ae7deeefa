/*
 * Checks UIController's fade calls and level-select navigation. Each test either calls the
 * controller directly or scripts clicks, then reads which screens are active and whether the fade
 * panel shows.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : GameTest
{
    static GameController Game => GameController.Instance;
    static UIController UI => Game.UIController;

    [Fact]
    public void FadesCoverTheSwitchWithOrWithoutThePanel()
    {
        Boot();
        Run("wait 4");
        Assert.False(UI.FadePanelIsVisible());

        // A 1 s fade with the panel: halfway through, the panel shows over the old screen, and by
        // 1.1 s the intro screen has replaced it.
        UI.FadeDownUIAndThenShowScreen(UIController.ScreenType.LevelIntro, 1.0f);
        Run("wait 0.5");
        Assert.True(UI.FadePanelIsVisible());
        Assert.True(IsActive("UI/LevelSelectScreen"));
        Run("wait 0.6");
        Assert.True(IsActive("UI/LevelIntroScreen"));
        Assert.False(IsActive("UI/LevelSelectScreen"));

        Run("wait 1.1");
        // Fading without the panel takes the intro screen's alpha to 0 within 0.5 s and never
        // shows the panel.
        UI.FadeDownUIWithoutPanel(null, 0.5f);
        Run("wait 0.6");
        Assert.Equal(0.0f, Find<CanvasGroup>("UI/LevelIntroScreen").alpha);
        Assert.False(UI.FadePanelIsVisible());
    }

    [Fact]
    public void ASecondFadeDropsTheFirstsCallback()
    {
        Boot();
        Run("wait 4");

        UI.FadeDownUIAndThenShowScreen(UIController.ScreenType.LevelIntro, 1.0f);
        // This fade starts before the first one ends and takes over from it. After 1.5 s, well
        // past the first fade's 1 s, the intro screen has still not been shown.
        UI.FadeUpUI(null, 0.5f);
        Run("wait 1.5");

        Assert.True(IsActive("UI/LevelSelectScreen"));
        Assert.False(IsActive("UI/LevelIntroScreen"));
        Assert.False(UI.FadePanelIsVisible());
    }

    [Fact]
    public void LevelSelectScrollsToAnAreaOpensPopupsAndStartsALevel()
    {
        Boot();
        Run("wait 4");
        UI.ShowLevelSelectScreen(Game.GameData.Areas[1]);
        // The scroll jumps to the second area at once, to position 1, with no wait.
        Assert.Equal(1.0f, Find<ScrollRect>("UI/LevelSelectScreen/ScrollView").horizontalNormalizedPosition);

        foreach (string popup in new[] { "Settings", "Info", "Leaderboard" })
        {
            Run("click UI/LevelSelectScreen/" + popup + "Button\nwait 1");
            Assert.True(IsActive("UI/Popups/" + popup));
            // Escape closes each popup, and the 1 s wait lets its slide-out finish before the next
            // button is clicked.
            Run("key Escape\nwait 1");
        }

        Run("click UI/LevelSelectScreen/ScrollView/A_02\nwait 2");
        // Button A_02 selects the second level of the second area.
        Assert.Same(Game.GameData.Areas[1].Levels[1], Game.CurrentLevelData);
        Assert.True(IsActive("UI/LevelIntroScreen"));
        Assert.False(IsActive("UI/LevelSelectScreen"));
    }
}
