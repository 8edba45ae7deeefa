/*
 * Chooses a rendering tier from the equivalent device model and the low-power state, then applies
 * its decal, anti-aliasing and post-effect flags, a named Unity quality level and a 30 or 60 fps
 * target. Awake gives EquivalentDevice PlayerPrefs-backed callbacks for the saved device, restores
 * the user's low-power choice, reads the OS power state and calls Refresh. Refresh runs again when
 * the saved device is set, the OS power mode changes or LowPowerMode is assigned, and each run
 * ends by raising OnDeviceQualitySettingsChanged.
 */
using UnityEngine;
using System;

public class DeviceQuality : MonoBehaviour
{
    struct DeviceQualitySettings
    {
        public bool DecalsEnabled;
        public bool AntiAliasingEnabled;
        public bool AdditionalPostFXEnabled;
        public bool SixtyFPS;
        public string QualityLevel;

        /// <summary>
        /// Parameter order differs from field order: the quality name comes before the sixty-fps
        /// flag.
        /// </summary>
        public DeviceQualitySettings(bool decals, bool antialiasing, bool postFX, string quality, bool sixty)
        {
            DecalsEnabled = decals;
            AntiAliasingEnabled = antialiasing;
            AdditionalPostFXEnabled = postFX;
            SixtyFPS = sixty;
            QualityLevel = quality;
        }
    }

    /// <summary>
    /// Values index m_settings, so this order must match its rows; NUM_SETTINGS equals the row
    /// count.
    /// </summary>
    enum DeviceQualityLevel
    {
        LOW = 0,
        MEDIUM_LOW = 1,
        MEDIUM = 2,
        MEDIUM_HIGH = 3,
        HIGH = 4,
        NUM_SETTINGS
    }

    /// <summary>
    /// One row per DeviceQualityLevel in enum order. Columns are decals, anti-aliasing, post-FX,
    /// Unity quality name and 60 fps. The MEDIUM_LOW and MEDIUM rows are identical.
    /// </summary>
    DeviceQualitySettings[] m_settings = new DeviceQualitySettings[]
    {
        new DeviceQualitySettings(false, false,  false, "Simple", false ),
        new DeviceQualitySettings(false, false,   true, "Simple", false ),
        new DeviceQualitySettings(false, false,   true, "Simple", false ),
        new DeviceQualitySettings(false,  true,   true, "Good"  , false ),
        new DeviceQualitySettings( true,  true,   true, "Beautiful",  true )
    };

    // Event
    public event Action OnDeviceQualitySettingsChanged;
    
    const string LOW_POWER_KEY = "LOW_POWER";
    const string EQUIVALENT_DEVICE_KEY = "EQ_DEVICE";

    bool m_decalsEnabled = true;
    bool m_antialiasingEnabled = true;
    bool m_additionalPostfxEnabled = true;
    bool m_sixtyFps = true;
    bool m_lowPowerMode = true;

    public bool DecalsEnabled
    {
        get { return m_decalsEnabled; }
        set
        {
            // Notifies listeners but is not persisted; the next Refresh overwrites it from the
            // tier.
            m_decalsEnabled = value;
            if( OnDeviceQualitySettingsChanged != null )
            {
                OnDeviceQualitySettingsChanged();
            }
        }
    }

    public bool AntiAliasingEnabled
    {
        get { return m_antialiasingEnabled; }
        set
        {
            m_antialiasingEnabled = value;
            if( OnDeviceQualitySettingsChanged != null )
            {
                OnDeviceQualitySettingsChanged();
            }
        }
    }

    public bool AdditionalPostFxEnabled
    {
        get { return m_additionalPostfxEnabled; }
        set
        {
            m_additionalPostfxEnabled = value;
            if( OnDeviceQualitySettingsChanged != null )
            {
                OnDeviceQualitySettingsChanged();
            }
        }
    }

    public bool LowPowerMode
    {
        get { return m_lowPowerMode;}
        set
        {
            m_lowPowerMode = value;
            // Stored as 1 or 0 so Awake can restore it; Refresh then reapplies the whole tier,
            // discarding any individual flag overrides.
            PlayerPrefs.SetInt(LOW_POWER_KEY, value ? 1 : 0);
            Refresh();
        }
    }

    /// <summary>
    /// The OS power state, kept separate from the user's LowPowerMode choice.
    /// </summary>
    public bool SystemIsInLowPowerMode
    {
        get { return m_systemIsInLowPowerMode; }
    }

    public bool SixtyFps
    {
        get
        {
            return m_sixtyFps;
        }
        set
        {
            m_sixtyFps = value;
            if (m_sixtyFps)
            {
                Application.targetFrameRate = 60;
            }
            else
            {
                Application.targetFrameRate = 30;
            }
        }
    }

    public int QualitySetting
    {
        // Raw Unity quality index; setting it bypasses the tier settings and raises no event.
        get { return QualitySettings.GetQualityLevel(); }
        set { QualitySettings.SetQualityLevel(value); }
    }

    // Private Member Variables
    // -----------------------------
    bool m_systemIsInLowPowerMode;

    /////////////////////////////////////
    protected void Awake()
    {
        // Hands EquivalentDevice a getter and setter backed by PlayerPrefs under
        // EQUIVALENT_DEVICE_KEY.
        EquivalentDevice.SetSavedDeviceFunctions(new EquivalentDevice.GetSavedDevice(GetSavedDevice),
            new EquivalentDevice.SetSavedDevice(HandleEquivalentDeviceSet));

        m_systemIsInLowPowerMode = IOSPowerModeUtility.Instance.IsLowPowerModeEnabled;

        IOSPowerModeUtility.Instance.OnPowerModeChanged += (bool inLowPowerMode) =>
        {
            m_systemIsInLowPowerMode = inLowPowerMode;
            Refresh();
        };

        m_lowPowerMode = PlayerPrefs.GetInt(LOW_POWER_KEY, 0) == 1;
        Refresh();
    }

    private void Refresh()
    {
        // Either the user's setting or the OS state lowers the tier.
        DeviceQualityLevel level = DetermineDeviceQualityLevel(EquivalentDevice.Device, m_lowPowerMode || m_systemIsInLowPowerMode);
        ApplyDeviceQualityLevel(level);
    }

    private void HandleEquivalentDeviceSet( EquivalentDevice.DEVICE device )
    {
        Debug.Log("Setting saved device to - " + device.ToString());
        PlayerPrefs.SetInt(EQUIVALENT_DEVICE_KEY, (int)device);
        Refresh();
    }

    private EquivalentDevice.DEVICE GetSavedDevice( EquivalentDevice.DEVICE current )
    {
        // With no saved value, the device passed in is returned unchanged.
        return (EquivalentDevice.DEVICE)PlayerPrefs.GetInt(EQUIVALENT_DEVICE_KEY, (int)current);
    }

    private DeviceQualityLevel DetermineDeviceQualityLevel( EquivalentDevice.DEVICE device, bool lowPowerMode )
    {
        // Determine the level
        DeviceQualityLevel level = DeviceQualityLevel.HIGH;

        // Compared by enum value: up to IPAD_2 gives LOW, up to IPAD_MINI_1G gives MEDIUM, up to
        // IPAD_MINI_2 gives MEDIUM_HIGH, and anything later stays HIGH.
        if( EquivalentDevice.Device <= EquivalentDevice.DEVICE.IPAD_2 )
        {
            level = DeviceQualityLevel.LOW;
        }
        else if( EquivalentDevice.Device <= EquivalentDevice.DEVICE.IPAD_MINI_1G )
        {
            level = DeviceQualityLevel.MEDIUM;
        }
        else if( EquivalentDevice.Device <= EquivalentDevice.DEVICE.IPAD_MINI_2 )
        {
            level = DeviceQualityLevel.MEDIUM_HIGH;
        }

        if ( lowPowerMode )
        {
            // Drops one step but never below LOW: HIGH becomes MEDIUM_HIGH, MEDIUM becomes
            // MEDIUM_LOW, and LOW stays LOW.
            if ( level > DeviceQualityLevel.LOW )
            {
                level = ( DeviceQualityLevel )( ( int )level -1 );
            }
        }

        return level;
            
    }

    private void ApplyDeviceQualityLevel( DeviceQualityLevel level )
    {
        // The enum value is the row index; DetermineDeviceQualityLevel only returns LOW through
        // HIGH, all within the five rows.
        DeviceQualitySettings settings = m_settings[ (int)level ]; 
        m_decalsEnabled = settings.DecalsEnabled;
        m_antialiasingEnabled = settings.AntiAliasingEnabled;
        m_additionalPostfxEnabled = settings.AdditionalPostFXEnabled;

        SetUnityQualityLevel(settings.QualityLevel);

        // Goes through the property so the application frame-rate target is set too.
        SixtyFps = settings.SixtyFPS;

        if( OnDeviceQualitySettingsChanged != null )
        {
            OnDeviceQualitySettingsChanged();
        }
    }

    private void SetUnityQualityLevel(string nameToSet)
    {
        // -1 marks no match; a name missing from the project's quality levels leaves Unity's
        // current level untouched.
        int levelToSet = -1;

        for (int i = 0; i < QualitySettings.names.Length; i++)
        {
            string levelName = QualitySettings.names[i];

            if (nameToSet == levelName)
            {
                levelToSet = i;
                break;
            }
        }

        if (levelToSet != -1)
        {
            QualitySettings.SetQualityLevel(levelToSet);
        }
    }
}
