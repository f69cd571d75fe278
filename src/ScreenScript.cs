/*
 * A base for screens: in each LateUpdate of a frame where Escape went down, it calls the
 * subclass's OnBackPress.
 */
using UnityEngine;

public abstract class ScreenScript : MonoBehaviour {
	public abstract void OnBackPress ();

	void LateUpdate () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			OnBackPress ();
		}
	}
}
