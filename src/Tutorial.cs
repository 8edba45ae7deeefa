/*
 * Contract each tutorial step fulfils: setup, showing with level cameras, hiding and a completion
 * check.
 */
using UnityEngine;

public abstract class Tutorial : MonoBehaviour
{
    public abstract void Initialise();

    public abstract void Show(LevelCameras cameras);

    public abstract void Hide();

    public abstract bool IsComplete();
}
