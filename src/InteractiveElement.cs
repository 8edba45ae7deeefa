using UnityEngine;

/// <summary>
/// A level element with its own type and the type it currently shows.
/// </summary>
public class InteractiveElement : MonoBehaviour
{
    public enum InteractiveElementType
    {
        Red,
        Blue,
        CloneLeft,
        NumTypes
    }

    [SerializeField]
    private InteractiveElementType m_type;

    public InteractiveElementType Type => m_type;

    /// <summary>
    /// The type shown; its own type until a button is held.
    /// </summary>
    public InteractiveElementType ElementType { get; set; }

    protected void Awake()
    {
        ElementType = m_type;
    }
}
