/*
 * Grades the seconds left against the scene's medal limits, shows that medal, reports the rounded
 * time as a score, then fades in as the failed screen does.
 */
using UnityEngine;

/// <summary>
/// Shows the medal the time left earned and reports that time; restart and leaving are shared with
/// LevelFailedScreen.
/// </summary>
public class LevelCompleteScreen : LevelFailedScreen
{
    [SerializeField]
    private MedalPanel m_medalPanel;

    public override void Show()
    {
        float timeLeft = GameController.Instance.CurrentLevel.TimeLeft;
        SceneData sceneData = GameController.Instance.CurrentLevelData.SceneData;

        LevelData.Medal medal = LevelData.Medal.NoMedal;
        // Highest limit first: with 25 seconds left and limits of 30, 20 and 10, silver is earned,
        // and under 10 earns none.
        if (timeLeft >= sceneData.GoldTimeLimit)
        {
            medal = LevelData.Medal.Gold;
        }
        else if (timeLeft >= sceneData.SilverTimeLimit)
        {
            medal = LevelData.Medal.Silver;
        }
        else if (timeLeft >= sceneData.BronzeTimeLimit)
        {
            medal = LevelData.Medal.Bronze;
        }

        m_medalPanel.Reset(true, medal);

        // Reported even when no medal is earned.
        GameController.Instance.GameServices.ReportScore((long)Mathf.Round(timeLeft));

        base.Show();
    }

    public void Continue()
    {
        m_medalPanel.Fade(0.5f);
        GotoMainMenu();
    }
}
