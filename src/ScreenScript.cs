using UnityEngine;

public abstract class ScreenScript : MonoBehaviour {
	public abstract void OnBackPress ();

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			OnBackPress ();
		}
	}
}
