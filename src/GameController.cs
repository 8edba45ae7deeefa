using UnityEngine;

using DarkTonic.MasterAudio;

/// <summary>
/// The start: kept across scene loads, holds the session's systems, data and current level.
/// </summary>
public class GameController : MonoBehaviour
{
    const string NO_ADS_PRODUCT = "no_ads";
    const string NO_ADS_KEY = "NO_ADS";

    public static GameController Instance { get; private set; }

    [SerializeField]
    private UIController m_uiController;

    public UIController UIController => m_uiController;

    public DeviceQuality DeviceQuality { get; private set; }

    public InteractiveElementController InteractiveElementController { get; private set; }

    public LoadingController LoadingController { get; private set; }

    public GameServices GameServices { get; private set; }

    public GameData GameData { get; private set; }

    public Level CurrentLevel { get; set; }

    public LevelData CurrentLevelData { get; set; }

    protected void Awake()
    {
        // Set first, as the components beside this one read it in their own Awake.
        Instance = this;
        DontDestroyOnLoad(gameObject);

        DeviceQuality = GetComponent<DeviceQuality>();
        InteractiveElementController = GetComponent<InteractiveElementController>();
        LoadingController = GetComponent<LoadingController>();
        GameServices = gameObject.AddComponent<GameServices>();

        GameData = JsonUtility.FromJson<GameData>(Resources.Load<TextAsset>("GameData").text);
    }

    protected void Start()
    {
        GameServices.SignIn();

        // PauseScreen.Paused raises this without a null check, so it needs a subscriber.
        PauseScreen.OnPauseToggled += HandlePauseToggled;

        m_uiController.ShowScreen(UIController.ScreenType.CompanySplash);
    }

    private void HandlePauseToggled(bool paused)
    {
        if (paused)
        {
            MasterAudio.PauseMixer();
        }
        else
        {
            MasterAudio.UnpauseMixer();
        }
    }

    public void RestartLevel()
    {
        CurrentLevel.Reset();
        CurrentLevel.StartCountdown();
    }

    public void TryShowAd()
    {
        if (CanShowAds())
        {
            AdService.ShowInterstitial();
        }
    }

    public void PurchaseNoAds()
    {
        Store.Purchase(NO_ADS_PRODUCT, paid =>
        {
            if (paid)
            {
                PlayerPrefs.SetInt(NO_ADS_KEY, 1);
                PlayerPrefs.Save();
            }
        });
    }

    /// <summary>
    /// True until the no-ads product has been bought.
    /// </summary>
    public bool CanShowAds()
    {
        return PlayerPrefs.GetInt(NO_ADS_KEY, 0) == 0;
    }
}
