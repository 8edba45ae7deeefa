using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingController : MonoBehaviour
{
    /// <summary>
    /// Raised just before a scene load, while the old scene's objects still exist.
    /// </summary>
    public event System.Action OnPreSceneLoad;

    public void LoadScene(TypeSafe.Scene scene)
    {
        if (OnPreSceneLoad != null)
        {
            OnPreSceneLoad();
        }

        SceneManager.LoadScene(scene.name);
    }
}
