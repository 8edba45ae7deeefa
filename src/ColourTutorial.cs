/*
 * Points the player at one scene object and waits for its colour type to change. Show looks up an
 * InteractiveElement by name and places the panel over it on the canvas. It turns on the tutorial
 * camera, records the element's current type and shows the indicator image for that type and
 * device aspect. Update compares the live type with the recorded one, and the first difference
 * marks the step complete. Hide turns the camera off again and drops the target.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColourTutorial : Tutorial
{
    [SerializeField]
    private string m_targetName = string.Empty;

    [SerializeField]
    private CanvasScaler m_canvasScaler;

    /// <summary>
    /// Stored only when Show turned the tutorial camera on, so Hide switches off only a camera it
    /// switched on.
    /// </summary>
    private LevelCameras m_cameras;

    private InteractiveElement m_target;

    /// <summary>
    /// NumTypes is a starting value only; Show overwrites it with the real type before Update
    /// compares against it.
    /// </summary>
    private InteractiveElement.InteractiveElementType m_elementType = InteractiveElement.InteractiveElementType.NumTypes;

    private bool m_complete;

    [SerializeField]
    private Image m_iPhoneRed;

    [SerializeField]
    private Image m_iPhoneBlue;

    [SerializeField]
    private Image m_iPadRed;

    [SerializeField]
    private Image m_iPadBlue;

    public override void Initialise()
    {

    }
    public override void Show(LevelCameras cameras)
    {
        gameObject.SetActive(true);

        // If no object has this name, m_target stays null. After a Hide that means nothing is
        // shown, the camera stays off and the step never completes.
        RefreshTarget();

        if (m_target != null)
        {
            CenterTutorialAtTarget(m_target.gameObject);
            cameras.TutorialCamera.gameObject.SetActive(true);
            m_cameras = cameras;

            m_elementType = m_target.ElementType;

            RefreshIndicatorElement(m_target);
        }

        m_complete = false;
    }

    public override void Hide()
    {
        gameObject.SetActive(false);

        if (m_cameras != null)
        {
            m_cameras.TutorialCamera.gameObject.SetActive(false);
            m_cameras = null;
        }

        m_target = null;
        m_complete = false;
    }


    private void RefreshTarget()
    {
        GameObject target = GameObject.Find(m_targetName);
        if ( target != null)
        {
            m_target = target.GetComponent<InteractiveElement>();
        }
    }

    private void CenterTutorialAtTarget(GameObject target)
    {
        // This uses Camera.main rather than the cameras passed to Show. Viewport coordinates run
        // from 0 to 1 across the view.
        var viewportPosition = Camera.main.WorldToViewportPoint(target.transform.position);

        RectTransform canvasTransform = m_canvasScaler.GetComponent<RectTransform>();
        // This maps viewport 0..1 onto a canvas-centred offset. Example: with a sizeDelta of
        // (1080, 1920) and a viewport point of (0.5, 0.75), x = 540 - 540 = 0 and y = 1440 - 960 =
        // 480.
        float x = ((viewportPosition.x * canvasTransform.sizeDelta.x) - canvasTransform.sizeDelta.x / 2);
        float y = ((viewportPosition.y * canvasTransform.sizeDelta.y) - canvasTransform.sizeDelta.y / 2);

        GetComponent<RectTransform>().anchoredPosition = new Vector2(x,y);
    }

    public override bool IsComplete()
    {
        return m_complete;
    }

    protected void Update()
    {
        // Nothing to watch while Show found no target.
        if (m_target != null && m_elementType != m_target.ElementType)
        {
            // Recording the new type means one change sets completion once, and the indicator
            // follows every later change.
            m_elementType = m_target.ElementType;
            RefreshIndicatorElement(m_target);

            m_complete = true;
        }
    }

    /// <summary>
    /// At most one of the four images is active, chosen by device aspect and Red or Blue. Any other
    /// type hides all four.
    /// </summary>
    private void RefreshIndicatorElement(InteractiveElement element)
    {
        m_iPhoneRed.gameObject.SetActive(!EquivalentDevice.DeviceHasIPadAspect() && element.ElementType == InteractiveElement.InteractiveElementType.Red);
        m_iPhoneBlue.gameObject.SetActive(!EquivalentDevice.DeviceHasIPadAspect() && element.ElementType == InteractiveElement.InteractiveElementType.Blue);
        m_iPadRed.gameObject.SetActive(EquivalentDevice.DeviceHasIPadAspect() && element.ElementType == InteractiveElement.InteractiveElementType.Red);
        m_iPadBlue.gameObject.SetActive(EquivalentDevice.DeviceHasIPadAspect() && element.ElementType == InteractiveElement.InteractiveElementType.Blue);
    }
}
