/*
 * Owns the popup panels found as children named after each Type value. To show one, it slides the
 * whole container in from the right by the canvas width, and to hide it, it slides the container
 * back out. Initialise must run first, because it records the resting x, registers the popups it
 * finds and deactivates everything. The slides ignore time scale, so they work while the game is
 * paused, and only one popup is current at a time.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class Popups : MonoBehaviour {

    public enum Type {
        Settings,
        Info,
        Leaderboard,
        NumTypes,
        /// <summary>
        /// None shares the value of NumTypes, which also marks that no popup is current.
        /// </summary>
        None = NumTypes,
    }

    [SerializeField]
    private CanvasScaler m_scaler;

    private Dictionary<Popups.Type, Popup> m_popups = new Dictionary<Popups.Type, Popup>();

	private Popups.Type m_currentType = Popups.Type.NumTypes;

    private System.Action m_onClosing;

    private RectTransform m_popupsTransform;

    private float m_inX;

    private float m_transitionDuration = 1.0f;

    private Tweener m_hideTween;

    public void Initialise() {
        m_popupsTransform = GetComponent<RectTransform>();
        m_inX = m_popupsTransform.anchoredPosition.x;

		for(int i = 0;i < (int)Popups.Type.NumTypes;i++) {
			// Types with no matching child are left out of the dictionary, so showing one of them
			// throws KeyNotFoundException.
			GameObject popupObj = gameObject.FindChild(((Popups.Type)i).ToString());
			if (popupObj != null) {
				Popup popup = popupObj.GetComponent<Popup>();
                popup.Initialise();
				m_popups.Add((Popups.Type)i, popup);
				popupObj.SetActive(false);
			}
		}

		gameObject.SetActive(false);

        HardwareBackButton.RegisterListener(HandleBackPressed);
    }

    /// <summary>
    /// Consumes the back press only while the container is active.
    /// </summary>
    private bool HandleBackPressed() {
        if (gameObject.activeInHierarchy) {
            Hide();
            return true;
        }
        return false;
    }

	public void Show(Popups.Type type, float transitionDuration, System.Action onClosing) {
        // A slide out still running ends first, so its completion cannot hide this popup.
        if (m_hideTween != null) {
            m_hideTween.Complete();
        }
		m_currentType = type;
        m_transitionDuration = transitionDuration;
        m_onClosing = onClosing;

        float outX = m_inX + m_scaler.GetComponent<RectTransform>().sizeDelta.x;
        m_popupsTransform.anchoredPosition = new Vector2(outX, m_popupsTransform.anchoredPosition.y);
		
		m_popups[type].Show();
        m_popupsTransform.DOAnchorPosX(m_inX, transitionDuration).SetUpdate(true);

        gameObject.SetActive(true);
	}

	public void Hide() {
        // Already sliding out.
        if (m_hideTween != null) {
            return;
        }
        float outX = m_inX + m_scaler.GetComponent<RectTransform>().sizeDelta.x;
		m_hideTween = m_popupsTransform.DOAnchorPosX(outX, m_transitionDuration).SetUpdate(true).OnComplete(
			 delegate() {
				m_hideTween = null;
				m_popups[m_currentType].Hide();
				gameObject.SetActive(false);
				m_currentType = Popups.Type.NumTypes;
			}
		);

        // The closing callback runs when the slide out starts, not when it ends.
        m_onClosing();
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Pressed");
	}
}
