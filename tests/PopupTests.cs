/*
 * Exercises the popup layer over level select: the shared slide-in and slide-out, Settings values
 * that apply at once and survive a relaunch, Info's link buttons, the Leaderboard's fade-in with
 * scores, and the sign-out button. Tests boot the game, wait out the splash, and open a popup from
 * its level-select button. They then read component state, player prefs, the audio mixer and the
 * log.
 */
using System.Reflection;
using System.Text.RegularExpressions;

using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class PopupTests : GameTest
{
    const string Settings = "UI/Popups/Settings/";

    static void Open(string popup)
    {
        // Waits 3 s for the splash to hand over to level select, clicks the button named after the
        // popup with Button appended, and gives the slide-in 1 s.
        Run("wait 3\nclick UI/LevelSelectScreen/" + popup + "Button\nwait 1");
    }

    [Fact]
    public void PopupSlidesInFromTheRightAndOutOnClose()
    {
        Boot();
        Run("wait 3\nclick UI/LevelSelectScreen/InfoButton");
        RectTransform popups = Find<RectTransform>("UI/Popups");
        // Right after the click the popup layer sits far to the right, past 500, and one second
        // later it has slid to 0.
        Assert.True(popups.anchoredPosition.x > 500.0f);
        Run("wait 1");
        Assert.Equal(0.0f, popups.anchoredPosition.x);

        // Back pressed again while sliding out closes it once.
        Run("click UI/Popups/Info/CloseButton\nwait 0.2\nkey Escape");
        Assert.True(popups.anchoredPosition.x > 0.0f);
        Run("wait 0.5");
        Assert.False(IsActive("UI/Popups"));
        // Counts every press sound in the whole log since boot, not just the ones since the close.
        Assert.Equal(2, Regex.Matches(Log.ToString(), "Sound: Pressed").Count);

        // Another popup opened while one slides out stays up.
        Run("click UI/LevelSelectScreen/SettingsButton\nwait 1\nclick UI/Popups/Settings/CloseButton\nwait 0.2");
        Run("click UI/LevelSelectScreen/InfoButton\nwait 1");
        Assert.True(IsActive("UI/Popups/Info"));
        Assert.False(IsActive("UI/Popups/Settings"));
        Assert.Equal(0.0f, popups.anchoredPosition.x);
    }

    [Fact]
    public void SettingsApplyAndKeepTheirValues()
    {
        Boot();
        Open("Settings");
        // Music goes to -20 and both toggles flip from their starting state. The send then
        // simulates the system reporting its power mode as on.
        Run("slide " + Settings + "MusicSlider -20\ntoggle " + Settings + "AnalyticsToggle\ntoggle " + Settings + "LowPowerToggle");
        Run("send IOSPowerModeUtility HandlePowerModeChanged True");
        Assert.Equal(-20.0f, PlayerPrefs.GetFloat("MusicVolume"));
        Assert.Equal(-20.0f, MusicMixerVolume());
        // The analytics toggle starts on, as the relaunch check shows, so flipping it disables
        // analytics.
        Assert.True(Analytics.gua.analyticsDisabled);
        Assert.True(GameController.Instance.DeviceQuality.LowPowerMode);
        Assert.True(IsActive(Settings + "SystemPowerCheckMark"));

        // After relaunch the settings reload from stored values. The system power check mark is
        // off because no power-mode message is sent again, while the player's own low-power choice
        // stays on.
        Relaunch();
        Open("Settings");
        Assert.Equal(-20.0f, Find<Slider>(Settings + "MusicSlider").value);
        Assert.Equal(-20.0f, MusicMixerVolume());
        Assert.False(Find<Toggle>(Settings + "AnalyticsToggle").isOn);
        Assert.True(Analytics.gua.analyticsDisabled);
        Assert.True(Find<Toggle>(Settings + "LowPowerToggle").isOn);
        Assert.False(IsActive(Settings + "SystemPowerCheckMark"));
    }

    static float MusicMixerVolume()
    {
        // Reads the popup's private mixer by reflection and then its exposed MusicVolume
        // parameter, so the test sees the level actually applied and not only the slider.
        FieldInfo field = typeof(SettingsPopup).GetField("m_mixer", BindingFlags.Instance | BindingFlags.NonPublic);
        ((AudioMixer)field.GetValue(Find<SettingsPopup>("UI/Popups/Settings"))).GetFloat("MusicVolume", out float volume);
        return volume;
    }

    [Fact]
    public void InfoOpensSupportMailAndPrivacyPage()
    {
        Boot();
        Open("Info");
        // Both clicks run with no wait between them, and each leaves an Open URL line in the log.
        Run("click UI/Popups/Info/SupportButton\nclick UI/Popups/Info/PrivacyButton");

        Assert.Contains("Open URL: mailto:support@gamestudio.example", Log.ToString());
        Assert.Contains("Open URL: https://gamestudio.example/privacy", Log.ToString());
    }

    [Fact]
    public void LeaderboardFadesInWithTheScoresOnceTheyCome()
    {
        Boot();
        Run("wait 3");
        GameController.Instance.GameServices.ReportScore(12);
        GameController.Instance.GameServices.ReportScore(30);

        // Invokes the button directly, so no frame passes before the first check and the board is
        // still fully transparent.
        Find<Button>("UI/LevelSelectScreen/LeaderboardButton").onClick.Invoke();
        Text board = Find<Text>("UI/Popups/Leaderboard/Board");
        Assert.Equal(0.0f, board.color.a);

        Run("wait 0.04");
        // One 0.04 s frame later the two reported scores show, highest first: 30, then 12.
        Assert.Equal("1. 30\n2. 12", board.text);
        Run("wait 1");
        Assert.Equal(1.0f, board.color.a);
    }

    [Fact]
    public void SignOutButtonShowsOnlyWhileSignedIn()
    {
        const string signOut = Settings + "AchievementsButton/SignOutButton";
        Boot();
        Open("Settings");
        // Sign-out shows once Settings opens after boot, and it hides on the click itself with no
        // wait.
        Assert.True(IsActive(signOut));

        Run("click " + signOut);
        Assert.False(IsActive(signOut));
    }
}
