/*
 * Fades in when shown; Play fades the UI down, then loads the first scene in SRScenes.All named as
 * the current level's scene, through the loading controller.
 */
using UnityEngine;

using DarkTonic.MasterAudio;

public class LevelIntroScreen : GameScreen
{
    public override void Show()
    {
        GameController.Instance.UIController.FadeUpUI(null, UIController.DEFAULT_SCREEN_TRANSITION_DURATION);
    }

    /// <summary>
    /// Fades down, then loads the chosen level's scene, found by name among SRScenes.
    /// </summary>
    public void Play()
    {
        // Read now, before the fade, not when the callback runs.
        string sceneName = GameController.Instance.CurrentLevelData.SceneData.Name;

        GameController.Instance.UIController.FadeDownUI(() =>
        {
            foreach (TypeSafe.Scene scene in SRScenes.All)
            {
                if (scene.name == sceneName)
                {
                    GameController.Instance.LoadingController.LoadScene(scene);
                    break;
                }
            }
        });

        MasterAudio.PlaySound("Pressed");
    }
}
