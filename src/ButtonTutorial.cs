/*
 * Lets one button be pressed during a tutorial step. Show moves the button under a root owned by
 * the tutorial, places the tutorial panel at the button's anchored position and starts listening
 * for presses. Hide moves the button back to the parent that Initialise recorded. IsComplete
 * reports whether a press arrived while the step was shown.
 */
using UnityEngine;

public class ButtonTutorial : Tutorial
{
    [SerializeField]
    private RectTransform m_button;

    [SerializeField]
    private RectTransform m_buttonRoot;

    private RectTransform m_originalButtonParent;

    private bool m_buttonPressed;

    public override void Initialise()
    {
        // Initialise must run before the first Hide, because Hide reparents the button to this
        // value.
        m_originalButtonParent = m_button.gameObject.transform.parent.GetComponent<RectTransform>();
    }

    public override void Show(LevelCameras cameras)
    {
        m_buttonPressed = false;
        // Hide removes this same handler, so each Show needs a matching Hide or presses will be
        // handled more than once.
        m_button.GetComponent<InteractiveElementButton>().OnDownNotify += HandleTutorialButtonPressed;

        gameObject.SetActive(true);
        m_button.gameObject.transform.SetParent(m_buttonRoot);
        // This is read after the reparenting, so the position is relative to m_buttonRoot.
        GetComponent<RectTransform>().anchoredPosition = m_button.GetComponent<RectTransform>().anchoredPosition;
    }

    public override void Hide()
    {
        m_buttonPressed = false;
        m_button.GetComponent<InteractiveElementButton>().OnDownNotify -= HandleTutorialButtonPressed;

        gameObject.SetActive(false);
        m_button.gameObject.transform.SetParent(m_originalButtonParent);
    }

    public override bool IsComplete()
    {
        return m_buttonPressed; 
    }

    private void HandleTutorialButtonPressed()
    {
        m_buttonPressed = true;
    }
}
