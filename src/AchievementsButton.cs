/*
 * Overrides the achievements button's sprite at Start and keeps the sign-out button's root visible
 * only while game services report a signed-in user, rechecking on start, sign-in and sign-out.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementsButton : MonoBehaviour
{
	// Member variables
	// ---------------------
    [SerializeField]Button m_button = null;
	[SerializeField]Sprite m_googleplayServicesImage = null;
	[SerializeField]GameObject m_signoutButtonRoot = null;

	/////////////////////////////

	protected void Start()
	{
		m_button.image.overrideSprite = m_googleplayServicesImage;
		RefreshSignOutButtonVisible();
		GameController.Instance.GameServices.OnSignInSucceeded += RefreshSignOutButtonVisible;
		GameController.Instance.GameServices.OnSignedOut += RefreshSignOutButtonVisible;
	}

	public void OnLogoutPressed()
	{
		// The root is not hidden here; the OnSignedOut subscription made in Start does that.
		GameController.Instance.GameServices.SignOut();
	}

	private void RefreshSignOutButtonVisible()
	{
		m_signoutButtonRoot.SetActive(GameController.Instance.GameServices.SignedIn);
	}
}
