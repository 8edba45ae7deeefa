/*
 * Lazily created singleton that persists across scene loads and relays power-mode changes to
 * listeners through OnPowerModeChanged.
 */
using UnityEngine;
using System;

public class IOSPowerModeUtility : MonoBehaviour
{

    #region Events

    /// <summary>
    /// Starts with an empty handler, so raising it works with no subscribers.
    /// </summary>
    public event Action<bool> OnPowerModeChanged = delegate { };
    #endregion

    private static Action<bool> s_powerModeCallback;


    #region Singleton

    private static IOSPowerModeUtility s_instance = null;

    /// <summary>
    /// Singleton instance
    /// </summary>
    public static IOSPowerModeUtility Instance
    {
        get
        {

            // The first access creates a GameObject carrying the component; its Awake marks it to
            // persist across scene loads.
            if (s_instance == null)
            {
                GameObject go = new GameObject("IOSPowerModeUtility" , typeof(IOSPowerModeUtility));
                s_instance = go.GetComponent<IOSPowerModeUtility>();
            }

            return s_instance;
        }
    }

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
    #endregion 

    public bool IsLowPowerModeEnabled
    {
        get
        {
            // Returns false unconditionally.
            return false;
        }
    }

    private void HandlePowerModeChanged(string data)
    {
        // The string must read as a Boolean such as "True" or "false"; other text makes
        // Convert.ToBoolean throw.
        bool inLowPower = Convert.ToBoolean(data);

        if (OnPowerModeChanged != null)
        {
            OnPowerModeChanged(inLowPower);
        }
    }

}
