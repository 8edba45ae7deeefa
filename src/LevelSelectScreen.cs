using UnityEngine;
using UnityEngine.UI;

using DarkTonic.MasterAudio;

/// <summary>
/// Scrolls to an area when one is set, and starts the chosen level's intro.
/// </summary>
public class LevelSelectScreen : GameScreen
{
    [SerializeField]
    private ScrollRect m_scrollRect;

    public LevelAreaData AreaToScrollToOnShow { get; set; }

    public override void Show()
    {
        if (AreaToScrollToOnShow != null)
        {
            LevelAreaData[] areas = GameController.Instance.GameData.Areas;
            int areaIndex = System.Array.IndexOf(areas, AreaToScrollToOnShow);

            m_scrollRect.horizontalNormalizedPosition = (float)areaIndex / Mathf.Max(1, areas.Length - 1);
        }

        GameController.Instance.UIController.FadeUpUI(null, UIController.DEFAULT_SCREEN_TRANSITION_DURATION);
    }

    /// <summary>
    /// The index counts over all levels of all areas, in data order.
    /// </summary>
    public void SelectLevel(int index)
    {
        foreach (LevelAreaData area in GameController.Instance.GameData.Areas)
        {
            if (index < area.Levels.Length)
            {
                GameController.Instance.CurrentLevelData = area.Levels[index];
                break;
            }

            index -= area.Levels.Length;
        }

        GameController.Instance.UIController.FadeDownUIAndThenShowScreen(UIController.ScreenType.LevelIntro);

        MasterAudio.PlaySound("Pressed");
    }

    /// <summary>
    /// Takes a Popups.Type as an int so a button can bind to it.
    /// </summary>
    public void ShowPopup(int type)
    {
        // Popups.Hide calls the closing action unconditionally, so it must not be null.
        GameController.Instance.UIController.ShowPopup((Popups.Type)type, () => { }, 0.5f);

        MasterAudio.PlaySound("Pressed");
    }
}
