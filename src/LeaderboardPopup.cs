/*
 * Popup that, once shown, puts its leaderboard in the out state and then fades it in after
 * loading.
 */
using UnityEngine;

public class LeaderboardPopup : Popup {

    [SerializeField]
    private Leaderboard m_leaderboard;

    public override void Initialise() {
    }

	public override void Show() {
        base.Show();

        m_leaderboard.RefreshAndSetOut();
        m_leaderboard.TransitionInWhenLoaded(0.5f);
	}
}
