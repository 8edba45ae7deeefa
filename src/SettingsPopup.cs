/*
 * Settings popup that binds the music and effects volume sliders, an analytics opt-in toggle and a
 * low-power toggle to stored settings. Volumes are kept in PlayerPrefs under the same names as the
 * AudioMixer parameters, and they are pushed to the mixer both when loaded and when changed. The
 * UI is refreshed from settings on Initialise and on every Show, and each refresh also
 * re-subscribes to system power mode changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using DarkTonic.MasterAudio;

public class SettingsPopup : Popup {

    private const string MUSIC_PARAMETER_NAME = "MusicVolume";
    private const string SFX_PARAMETER_NAME = "SFXVolume";

    private const string ANALYTICS_KEY = "COLLECTING_DATA";

    private const float MIN_VOLUME = -80.0f;
    private const float DEFAULT_VOLUME = 0.0f;
    private const float MAX_VOLUME = 0.0f;

    [SerializeField]
    private Slider m_musicSlider;

    [SerializeField]
    private Slider m_sfxSlider;

    [SerializeField]
    private Toggle m_analyticsToggle;

    [SerializeField]
    private Toggle m_lowPowerToggle;

    [SerializeField]
    private AudioMixer m_mixer;

    [SerializeField]
    private GameObject m_systemPowerCheckMark;

    /// <summary>
    /// Set after the first refresh, so toggles changed by Initialise do not play the toggle sound.
    /// </summary>
    private bool m_initialised = false;

	public override void Initialise() {
        RefreshUIFromSettings();
        m_initialised = true;
    }

    public override void Show() {
        base.Show();

        RefreshUIFromSettings();
    }

    private void RefreshUIFromSettings() {
        SetAudioSliderValue(MUSIC_PARAMETER_NAME, m_musicSlider);
        SetAudioSliderValue(SFX_PARAMETER_NAME, m_sfxSlider);

        m_lowPowerToggle.isOn = GameController.Instance.DeviceQuality.LowPowerMode;
        m_systemPowerCheckMark.SetActive(GameController.Instance.DeviceQuality.SystemIsInLowPowerMode);
        // Removed first, so each refresh leaves a single subscription.
        IOSPowerModeUtility.Instance.OnPowerModeChanged -= HandlePowerModeChanged;
        IOSPowerModeUtility.Instance.OnPowerModeChanged += HandlePowerModeChanged;
        // Analytics state is read only when its tracker exists; otherwise the toggle keeps its
        // current value.
        if (Analytics.gua != null) {
            m_analyticsToggle.isOn = !Analytics.gua.analyticsDisabled;
        }
    }

    private void HandlePowerModeChanged(bool inLowPowerMode) {
        m_systemPowerCheckMark.SetActive(inLowPowerMode);
    }

    /// <summary>
    /// The argument is ignored, and the value is read from the slider itself.
    /// </summary>
    public void OnMusicValueChanged(float useless) {
        SetVolumeDataValue(MUSIC_PARAMETER_NAME, m_musicSlider.value);
    }

    public void OnSFXValueChanged(float useless) {
        SetVolumeDataValue(SFX_PARAMETER_NAME, m_sfxSlider.value);
    }

    public void OnAnalyticsValueChanged(bool value) {
        // The toggle means that data is being collected, so its value is inverted into the opt-out
        // flag.
        Analytics.setPlayerPref_disableAnalyticsByUserOptOut(!m_analyticsToggle.isOn);

        if (m_initialised) {
            MasterAudio.PlaySound("Toggle");
        }
    }

    public void OnLowPowerValueChanged(bool value) {
        GameController.Instance.DeviceQuality.LowPowerMode = m_lowPowerToggle.isOn;
        if (m_initialised) {
            MasterAudio.PlaySound("Toggle");
        }
    }

    private void SetAudioSliderValue(string parameterName, Slider slider) {
        // Uses DEFAULT_VOLUME, which equals MAX_VOLUME, when nothing is stored.
        float volume = PlayerPrefs.GetFloat(parameterName, DEFAULT_VOLUME);
        slider.value = volume;

        SetMixerVolume(m_mixer, parameterName, volume);
    }

    private void SetVolumeDataValue(string parameterName, float volume) {
        PlayerPrefs.SetFloat(parameterName, volume);
        PlayerPrefs.Save();

        SetMixerVolume(m_mixer, parameterName, volume);
    }

    private void SetMixerVolume(AudioMixer mixer, string parameterName, float volume) {
        mixer.SetFloat(parameterName, volume);
    }
}
