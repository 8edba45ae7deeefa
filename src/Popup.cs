/*
 * Base popup whose Show and Hide only activate and deactivate its object; Initialise is an empty
 * hook.
 */
using UnityEngine;

public class Popup : MonoBehaviour {

	public virtual void Initialise() {
    }

	public virtual void Show() {
		gameObject.SetActive(true);
	}

	public virtual void Hide() {
		gameObject.SetActive(false);
	}
}
