// Stand-in for the Google analytics plug-in: the component whose Awake creates the tracker, and
// the user's opt-out, saved and applied. Nothing is sent.
using UnityEngine;

public class Analytics : MonoBehaviour
{
    const string OPT_OUT_KEY = "ANALYTICS_OPT_OUT";

    public static AnalyticsTracker gua { get; private set; }

    protected void Awake()
    {
        gua = new AnalyticsTracker { analyticsDisabled = PlayerPrefs.GetInt(OPT_OUT_KEY, 0) == 1 };
    }

    public static void setPlayerPref_disableAnalyticsByUserOptOut(bool disabled)
    {
        PlayerPrefs.SetInt(OPT_OUT_KEY, disabled ? 1 : 0);
        PlayerPrefs.Save();
        if (gua != null)
        {
            gua.analyticsDisabled = disabled;
        }
    }
}

public class AnalyticsTracker
{
    public bool analyticsDisabled;
}
