using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Sorts the device into a performance class named after a reference device, oldest first.
/// </summary>
public static class EquivalentDevice
{
    public enum DEVICE
    {
        IPAD_2,
        IPAD_MINI_1G,
        IPHONE5,
        IPAD_MINI_2,
        LATEST
    }

    public delegate DEVICE GetSavedDevice(DEVICE current);
    public delegate void SetSavedDevice(DEVICE device);

    /// <summary>
    /// Same split as AspectCamera: up to 1.49 counts as iPad.
    /// </summary>
    const float IPAD_MAX_ASPECT = 1.49f;

    /// <summary>
    /// Apple model identifiers (SystemInfo.deviceModel); any model not listed is LATEST.
    /// </summary>
    private static Dictionary<string, DEVICE> s_devices = new Dictionary<string, DEVICE>
    {
        { "iPhone4,1", DEVICE.IPAD_2 },
        { "iPad2,1", DEVICE.IPAD_2 },
        { "iPad2,2", DEVICE.IPAD_2 },
        { "iPad2,3", DEVICE.IPAD_2 },
        { "iPad2,4", DEVICE.IPAD_2 },
        { "iPad3,1", DEVICE.IPAD_2 },
        { "iPad3,2", DEVICE.IPAD_2 },
        { "iPad3,3", DEVICE.IPAD_2 },
        { "iPod5,1", DEVICE.IPAD_2 },

        { "iPad2,5", DEVICE.IPAD_MINI_1G },
        { "iPad2,6", DEVICE.IPAD_MINI_1G },
        { "iPad2,7", DEVICE.IPAD_MINI_1G },

        { "iPhone5,1", DEVICE.IPHONE5 },
        { "iPhone5,2", DEVICE.IPHONE5 },
        { "iPhone5,3", DEVICE.IPHONE5 },
        { "iPhone5,4", DEVICE.IPHONE5 },
        { "iPad3,4", DEVICE.IPHONE5 },
        { "iPad3,5", DEVICE.IPHONE5 },
        { "iPad3,6", DEVICE.IPHONE5 },

        { "iPhone6,1", DEVICE.IPAD_MINI_2 },
        { "iPhone6,2", DEVICE.IPAD_MINI_2 },
        { "iPad4,1", DEVICE.IPAD_MINI_2 },
        { "iPad4,2", DEVICE.IPAD_MINI_2 },
        { "iPad4,3", DEVICE.IPAD_MINI_2 },
        { "iPad4,4", DEVICE.IPAD_MINI_2 },
        { "iPad4,5", DEVICE.IPAD_MINI_2 },
        { "iPad4,6", DEVICE.IPAD_MINI_2 },
    };

    private static GetSavedDevice s_getSavedDevice;
    private static SetSavedDevice s_setSavedDevice;

    public static void SetSavedDeviceFunctions(GetSavedDevice get, SetSavedDevice set)
    {
        s_getSavedDevice = get;
        s_setSavedDevice = set;
    }

    /// <summary>
    /// The detected class, passed through the saved-device getter when one is set; setting it only
    /// goes to the saved-device setter.
    /// </summary>
    public static DEVICE Device
    {
        get
        {
            DEVICE device;
            if (!s_devices.TryGetValue(SystemInfo.deviceModel, out device))
            {
                device = DEVICE.LATEST;
            }

            if (s_getSavedDevice != null)
            {
                device = s_getSavedDevice(device);
            }

            return device;
        }
        set
        {
            if (s_setSavedDevice != null)
            {
                s_setSavedDevice(value);
            }
        }
    }

    public static bool DeviceHasIPadAspect()
    {
        return (float)Screen.width / Screen.height <= IPAD_MAX_ASPECT;
    }

    public static bool DeviceIsEquivalentOrWorseThan(DEVICE device)
    {
        return Device <= device;
    }
}
