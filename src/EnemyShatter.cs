/*
 * Plays a blast sound once when the object appears: Awake loads the clip and adds an audio source,
 * then Start plays the clip if both exist.
 */
using UnityEngine;

public class EnemyShatter : MonoBehaviour {

	public MeshRenderer[] mesh;
 	private AudioSource enemyAudioSource;
	AudioClip dieAudioClip;

	// Use this for initialization
	void Awake () {
		dieAudioClip = Resources.Load("Sounds/Die/DieBomb") as AudioClip;
		enemyAudioSource = gameObject.AddComponent<AudioSource>();
		enemyAudioSource.playOnAwake = false;
		enemyAudioSource.minDistance = 2f;
	}

	void Start(){

		//play Blast sound
		if(enemyAudioSource && dieAudioClip)
		{
			enemyAudioSource.PlayOneShot(dieAudioClip);
		}
	}
}
