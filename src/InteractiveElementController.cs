using UnityEngine;

/// <summary>
/// While a button is held every element in the loaded level shows that button's type.
/// </summary>
public class InteractiveElementController : MonoBehaviour
{
    public void Pressed(InteractiveElement.InteractiveElementType type)
    {
        foreach (InteractiveElement element in FindObjectsOfType<InteractiveElement>())
        {
            element.ElementType = type;
        }
    }

    public void Released(InteractiveElement.InteractiveElementType type)
    {
        foreach (InteractiveElement element in FindObjectsOfType<InteractiveElement>())
        {
            element.ElementType = element.Type;
        }
    }
}
