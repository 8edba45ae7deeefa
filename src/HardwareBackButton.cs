using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Passes the back key to listeners in registration order until one consumes it by returning true.
/// </summary>
public class HardwareBackButton : MonoBehaviour
{
    private static List<System.Func<bool>> s_listeners = new List<System.Func<bool>>();

    private static HardwareBackButton s_instance = null;

    public static void RegisterListener(System.Func<bool> listener)
    {
        s_listeners.Add(listener);

        if (s_instance == null)
        {
            // Created on first registration and kept across scene loads by Awake.
            GameObject go = new GameObject("HardwareBackButton", typeof(HardwareBackButton));
            s_instance = go.GetComponent<HardwareBackButton>();
        }
    }

    protected void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    protected void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            for (int i = 0; i < s_listeners.Count; ++i)
            {
                if (s_listeners[i]())
                {
                    break;
                }
            }
        }
    }
}
