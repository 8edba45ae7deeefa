/*
 * Boots with a faked device model and a saved LOW_POWER preference, then reads back the quality
 * level name, the target frame rate and the three DeviceQuality flags. Low power set by the user
 * and low power reported by the system each drop one level, and both together still drop only one.
 * A chosen equivalent device and the user's low power setting survive an engine reset.
 */
using System;
using UnityEngine;
using Xunit;

public class DeviceTests : GameTest
{
    /// <summary>
    /// Only valid after Boot, because it reads from the running GameController.
    /// </summary>
    static DeviceQuality Q => GameController.Instance.DeviceQuality;

    /// <summary>
    /// Checks the active quality level's name and the target frame rate together.
    /// </summary>
    static void Level(string name, int fps)
    {
        Assert.Equal(name, QualitySettings.names[QualitySettings.GetQualityLevel()]);
        Assert.Equal(fps, Application.targetFrameRate);
    }

    /// <summary>
    /// The row with a low power preference on the lowest class still gives Simple. The two Simple
    /// rows differ only in postFx.
    /// </summary>
    [Theory]
    [InlineData("iPad2,1", 1, "Simple", 30, false, false, false)]
    [InlineData("iPad2,5", 0, "Simple", 30, false, false, true)]
    [InlineData("iPhone5,1", 0, "Good", 30, false, true, true)]
    [InlineData("Unknown", 0, "Beautiful", 60, true, true, true)]
    public void DeviceClassSetsQualityAndLowPowerNeverGoesBelowLow(string model, int lowPower, string name, int fps, bool decals, bool aa, bool postFx)
    {
        SystemInfo.deviceModel = model;
        PlayerPrefs.SetInt("LOW_POWER", lowPower);
        Boot();
        Level(name, fps);
        Assert.Equal((decals, aa, postFx), (Q.DecalsEnabled, Q.AntiAliasingEnabled, Q.AdditionalPostFxEnabled));
    }

    [Fact]
    public void UserLowPowerDropsOneLevelAndIsSavedAndRead()
    {
        Boot();
        Q.LowPowerMode = true;
        Level("Good", 30);
        Assert.Equal(1, PlayerPrefs.GetInt("LOW_POWER"));
        // Reset leaves PlayerPrefs alone, since only the constructor clears them, so the second
        // Boot reads LOW_POWER back.
        EngineLoop.Reset();
        Boot();
        Assert.True(Q.LowPowerMode);
        Level("Good", 30);
    }

    [Fact]
    public void SystemLowPowerMessageDropsOneLevelAndOnlyOneWithUserLowPower()
    {
        Boot();
        GameObject utility = GameObject.Find("IOSPowerModeUtility");
        // The string is parsed as a bool, so "True" and "false" work in any case and "on" throws
        // FormatException.
        utility.SendMessage("HandlePowerModeChanged", "True");
        Assert.True(Q.SystemIsInLowPowerMode);
        Level("Good", 30);
        Q.LowPowerMode = true;
        // User low power on top of system low power stays at Good: the two do not stack.
        Level("Good", 30);
        Q.LowPowerMode = false;
        utility.SendMessage("HandlePowerModeChanged", "false");
        Level("Beautiful", 60);
        Assert.Throws<FormatException>(() => utility.SendMessage("HandlePowerModeChanged", "on"));
    }

    [Fact]
    public void SavedDeviceIsAppliedAndPersists()
    {
        Boot();
        EquivalentDevice.Device = EquivalentDevice.DEVICE.IPAD_2;
        Level("Simple", 30);
        Assert.False(Q.DecalsEnabled);
        EngineLoop.Reset();
        Boot();
        Assert.Equal(EquivalentDevice.DEVICE.IPAD_2, EquivalentDevice.Device);
        Level("Simple", 30);
    }

    [Fact]
    public void SettersRaiseChangedOnlyWhenSubscribed()
    {
        Boot();
        // These assignments run before any subscriber exists. After subscribing, each of the three
        // setters raises the event once, so changes ends at 3.
        Q.DecalsEnabled = Q.AntiAliasingEnabled = Q.AdditionalPostFxEnabled = false;
        int changes = 0;
        Q.OnDeviceQualitySettingsChanged += () => changes++;
        Q.DecalsEnabled = Q.AntiAliasingEnabled = Q.AdditionalPostFxEnabled = true;
        Assert.Equal(3, changes);
    }
}
