/*
 * Base for UI screens; each subclass decides how Show brings it in.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class GameScreen : MonoBehaviour
{
    public abstract void Show();
}
