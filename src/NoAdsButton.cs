/*
 * Keeps a no-ads purchase button in step with whether ads can still show. On enable and after each
 * press, it asks GameController.CanShowAds and then shows or hides the button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class NoAdsButton : MonoBehaviour {

    private Button m_button;
    private MaskableGraphic[] m_graphics;

    protected void Awake() {
        m_button = GetComponent<Button>();
        m_graphics = gameObject.GetComponentsInChildren<MaskableGraphic>();
    }

    protected void OnEnable() {
        RefreshVisibility();
    }

    public void OnPressed() {
        GameController.Instance.PurchaseNoAds();
        RefreshVisibility();
    }

    private void RefreshVisibility() {
        if (GameController.Instance.CanShowAds()) {
            Show();
        } else {
            Hide();
        }
    }

    private void Show() {
        m_button.enabled = true;

        foreach (MaskableGraphic graphic in m_graphics) {
            graphic.SetAlpha(1.0f);
        }
    }

    /// <summary>
    /// Hiding disables clicks and makes every child graphic transparent, while the object stays
    /// active and keeps its place in the layout.
    /// </summary>
    private void Hide() {
        m_button.enabled = false;

        foreach (MaskableGraphic graphic in m_graphics) {
            graphic.SetAlpha(0.0f);
        }
    }
}
