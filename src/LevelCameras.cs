using UnityEngine;

/// <summary>
/// Cameras of a level scene that the UI needs to reach.
/// </summary>
public class LevelCameras : MonoBehaviour
{
    [SerializeField]
    private Camera m_tutorialCamera;

    public Camera TutorialCamera => m_tutorialCamera;
}
