using UnityEngine;

using DarkTonic.MasterAudio;

/// <summary>
/// Shown when the time runs out; restarts the level or goes back to level select.
/// </summary>
public class LevelFailedScreen : GameScreen
{
    public override void Show()
    {
        // Starts invisible; the UI controller fades the active screen's canvas group up.
        GetComponent<CanvasGroup>().alpha = 0.0f;
        GameController.Instance.UIController.FadeUpUIWithoutPanel(null, UIController.DEFAULT_SCREEN_TRANSITION_DURATION);
    }

    public void Restart()
    {
        GameController.Instance.TryShowAd();
        GameController.Instance.UIController.FadeDownUI(GameController.Instance.RestartLevel, HUDScreen.GAMEPLAY_START_CROSSFADE_TIME);
        MasterAudio.PlaySound("Pressed");
    }

    /// <summary>
    /// Leaves as the pause screen does, opening level select on the next area after a gold boss.
    /// </summary>
    public void GotoMainMenu()
    {
        (GameController.Instance.UIController.FindScreen(UIController.ScreenType.Pause) as PauseScreen).GotoMainMenu();
    }
}
