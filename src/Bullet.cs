/*
 * Each frame, moves the object forward at speed units per second, and deactivates it lifeTime
 * seconds after every enable, so an inactive bullet can be enabled again.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	public int power;
	public bool isPlayerBullet;
	public float speed = 50f;
	public float lifeTime = 1f;

	void OnEnable () {
		Invoke ("SwitchOff", lifeTime);
	}

	void Update () {
		transform.position += transform.forward * (speed * Time.deltaTime);
	}

	void SwitchOff () {
		gameObject.SetActive (false);
	}
}
