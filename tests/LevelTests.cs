/*
 * Plays levels through the same UI commands a player would use and checks loading, the countdown,
 * the timer and reward bar, medal and score on completion, failure on timeout, restarts with ads,
 * and the no-ads purchase across a relaunch.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Path prefix of the HUD controls shown during play.
    /// </summary>
    const string Gameplay = "UI/HUDScreen/GameplayRoot/";

    static GameController Game => GameController.Instance;
    /// <summary>
    /// Read again on each use, because restarting or loading sets a new current level.
    /// </summary>
    static Level Level => Game.CurrentLevel;

    [Fact]
    public void PlayLoadsTheLevelSceneWithoutEarlierDecals()
    {
        Boot();
        Run("wait 3\nclick UI/LevelSelectScreen/ScrollView/A_01\nwait 2");
        GameObject wall = new GameObject("Wall");
        // Kept across scene loads, so any child decals survive unless the game removes them
        // itself.
        Object.DontDestroyOnLoad(wall);
        Game.GetComponent<DecalController>().Add(Vector3.zero, Vector3.up, Vector3.forward, wall);
        Assert.Equal(1, wall.transform.childCount);

        Run("click UI/LevelIntroScreen/PlayButton");
        // Steps 0.04 s at a time, up to 60 steps (2.4 s), until the Level object becomes active.
        for (int frame = 0; frame < 60 && !IsActive("Level"); frame++)
        {
            Run("wait 0.04");
        }
        // Gone as the scene loads, before the level's own reset.
        Assert.Equal(0, wall.transform.childCount);

        Run("wait 0.04");
        Assert.Same(GameObject.Find("Level").GetComponent<Level>(), Level);
        Assert.Same(Game.CurrentLevelData, Level.Data);
    }

    [Fact]
    public void HudCountsDownThenRunsTheTimerAndRewardBar()
    {
        Boot();
        // By 1.2 s after Play the countdown shows 3, and each further second moves it one digit.
        Run("wait 3\nclick UI/LevelSelectScreen/ScrollView/A_01\nwait 2\nclick UI/LevelIntroScreen/PlayButton\nwait 1.2");
        Text countdown = Find<Text>("UI/HUDScreen/CountdownText");
        foreach (string digit in new[] { "3", "2", "1" })
        {
            Assert.Equal(digit, countdown.text);
            Run("wait 1");
        }
        Assert.Equal("60", Find<Text>(Gameplay + "TimerText").text);

        Run("wait 24.8");
        // 60 − 24.8 = 35.2 seconds left, shown as 35.
        Assert.Equal("35", Find<Text>(Gameplay + "TimerText").text);
        // 400 wide over 60 s: no medal 0-10 s, bronze 10-25, silver 25-40, gold 40-60.
        float Width(string medal) => Find<RectTransform>(Gameplay + "RewardProgressBar/Active_" + medal).sizeDelta.x;
        Assert.Equal(0.0f, Width("Gold"), 1);
        // With about 35.2 s left the silver bar is about (35.2 − 25) × 400/60 ≈ 68 wide, hence the
        // looser tolerance.
        Assert.Equal(400.0f / 60 * (Level.TimeLeft - 25), Width("Silver"), 0.5f);
        Assert.Equal(400.0f * 15 / 60, Width("Bronze"), 1);
        Assert.Equal(400.0f * 10 / 60, Width("NoMedal"), 1);
    }

    [Fact]
    public void EndingWithTimeLeftShowsItsMedalAndReportsTheScore()
    {
        PlayLevel("A_01");
        // After 21 s of play about 39 s remain, inside silver's 25–40 band.
        Run("wait 21\nsend Level End\nwait 1.5");

        Assert.True(IsActive("UI/LevelCompleteScreen"));
        Assert.True(IsActive("UI/LevelCompleteScreen/MedalPanel/Silver"));
        foreach (string other in new[] { "Gold", "Bronze", "NoMedal" })
        {
            Assert.False(IsActive("UI/LevelCompleteScreen/MedalPanel/" + other));
        }
        long[] scores = null;
        Game.GameServices.LoadScores(loaded => scores = loaded);
        // The scores callback runs on a later frame, so the check waits one step. The score is the
        // rounded time left.
        Run("wait 0.04");
        Assert.Equal(new[] { (long)Mathf.Round(Level.TimeLeft) }, scores);
    }

    [Fact]
    public void RunningOutOfTimeShowsLevelFailed()
    {
        PlayLevel("A_01");
        // The 60 s timer runs out, and the extra time lets the failed screen fade in to full
        // alpha.
        Run("wait 62.5");

        Assert.True(IsActive("UI/LevelFailedScreen"));
        Assert.Equal(1.0f, Find<CanvasGroup>("UI/LevelFailedScreen").alpha);
        Assert.False(IsActive("UI/LevelCompleteScreen"));
    }

    [Fact]
    public void RestartShowsAnAdAndCountsDownAFreshLevel()
    {
        PlayLevel("A_01");
        Run("wait 5\nclick " + Gameplay + "RestartButton\nwait 1.2");

        // Log captures the console, where the ad is reported.
        Assert.Contains("Ad: interstitial shown", Log.ToString());
        Assert.Equal(60.0f, Level.TimeLeft);
        Assert.Equal("3", Find<Text>("UI/HUDScreen/CountdownText").text);
    }

    [Fact]
    public void NoAdsHidesItsButtonAndTheAdsForGoodOnlyOncePaid()
    {
        Boot();
        Run("wait 3\nclick UI/LevelSelectScreen/NoAdsButton");
        Button button = Find<Button>("UI/LevelSelectScreen/NoAdsButton");
        // While the store answers not paid, the click leaves the button enabled.
        Assert.True(button.enabled);

        Store.AnswerPaidForTest(true);
        Run("click UI/LevelSelectScreen/NoAdsButton");
        Assert.False(button.enabled);
        Assert.All(button.GetComponentsInChildren<MaskableGraphic>(), graphic => Assert.Equal(0.0f, graphic.color.a));

        // Relaunch keeps saved preferences and the store's test answer. After it, the button stays
        // disabled and a restart logs no ad.
        Relaunch();
        Run("wait 3");
        Assert.False(Find<Button>("UI/LevelSelectScreen/NoAdsButton").enabled);
        Run("click UI/LevelSelectScreen/ScrollView/A_01\nwait 2\nclick UI/LevelIntroScreen/PlayButton\nwait 5\nclick " + Gameplay + "RestartButton\nwait 1.2");
        Assert.Equal(60.0f, Level.TimeLeft);
        Assert.DoesNotContain("Ad:", Log.ToString());
    }
}
