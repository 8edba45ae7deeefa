/*
 * Popup whose two button handlers pass a mail link and a privacy page link to the operating system
 * through Application.OpenURL.
 */
using UnityEngine;

public class InfoPopup : Popup {

    public void OpenSupportEmail() {
        Application.OpenURL("mailto:support@gamestudio.example");
    }

    public void OnPrivacyLink() {
        Application.OpenURL("https://gamestudio.example/privacy");
    }
}
