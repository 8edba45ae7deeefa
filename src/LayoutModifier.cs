/*
 * Swaps a RectTransform between its authored scale and anchored position and inspector-set
 * alternates when the device has an iPad aspect. Awake records the authored values first and then
 * configures, so the defaults are what the scene held before any change. Subclasses extend the two
 * Configure methods for extra properties and must record their own defaults before calling
 * base.Awake.
 */
using UnityEngine;

using FullInspector;

[ ExecuteInEditMode ]
public class LayoutModifier : MonoBehaviour, ISerializationCallbackReceiver
{
    [SerializeField] Vector2 m_modifiedScale = Vector2.one;
    [SerializeField] Vector2 m_modifedAnchor = Vector2.zero;

    bool m_initialised;
    Vector2 m_defaultScale = Vector2.one;
    Vector2 m_defaultAnchor = Vector2.zero;


    protected void Awake()
    {
        m_defaultScale = GetComponent<RectTransform>().localScale;
        m_defaultAnchor = GetComponent<RectTransform>().anchoredPosition;
        ConfigureForCurrentAspect();

        m_initialised = true;
    }

    protected virtual void ConfigureForIPad()
    {
        GetComponent<RectTransform>().localScale = m_modifiedScale;
        GetComponent<RectTransform>().anchoredPosition = m_modifedAnchor;
    }

    protected virtual void ConfigureForDefault()
    {
        GetComponent<RectTransform>().localScale = m_defaultScale;
        GetComponent<RectTransform>().anchoredPosition = m_defaultAnchor;
    }

    private void ConfigureForCurrentAspect()
    {
        if( EquivalentDevice.DeviceHasIPadAspect() )
        {
            ConfigureForIPad();
        }
        else
        {
            ConfigureForDefault();
        }
    }

    /// <summary>
    /// Inspector button that copies the recorded defaults into the alternates, giving a starting
    /// point to edit.
    /// </summary>
    [InspectorButton]
    protected virtual void Reset()
    {
        m_modifiedScale = m_defaultScale;
        m_modifedAnchor = m_defaultAnchor;
    }

    #region ISerializationCallbackReceiver implementation

    public void OnBeforeSerialize()
    {
    }

    public void OnAfterDeserialize()
    {
        
    }

    #endregion

    protected void Update()
    {
    }
}
