/*
 * While shakeAmount is positive, moves the object to a random offset of up to shakeAmount per axis
 * around the position saved on enable, shrinking shakeAmount by decreaseFactor per second. At zero
 * or below, it restores that position and disables itself.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
	public float shakeAmount;
	public float decreaseFactor = 0.2f;
	private Vector3 restPosition;

	void OnEnable () {
		restPosition = transform.position;
	}

	void Update () {
		if (shakeAmount > 0f) {
			transform.position = restPosition + new Vector3 (Random.Range (-1f, 1f), Random.Range (-1f, 1f), Random.Range (-1f, 1f)) * shakeAmount;
			shakeAmount -= Time.deltaTime * decreaseFactor;
		} else {
			shakeAmount = 0f;
			transform.position = restPosition;
			enabled = false;
		}
	}
}
