/*
 * Runs the intro sequence through animation events: it sets audio volumes from the saved settings,
 * plays the air strike sound followed by the blast and camera shake, and at the end raises
 * OnStartGame and removes itself.
 */
using UnityEngine;

public class StartingAnimation : MonoBehaviour {

	public delegate void StartGame();
	public static event StartGame OnStartGame;

	public AudioSource animationAudioSource;
	public AudioSource bgAudioSource;
	public AudioSource airplaneAudioSource;
	public GameObject blastEffect;
	public CameraShake cameraShake;

	private void Start()
	{
		if(bgAudioSource)
		{
			// Background music plays at a quarter of the music setting, so a setting of 1 gives
			// volume 0.25.
			bgAudioSource.volume = CurrentData.GetInstance().CurrentDataObj.Music / 4.0f;
		}
	}

	//Animation Event
	private void PlaySound	()
	{
		if (animationAudioSource) 
		{
			animationAudioSource.volume = CurrentData.GetInstance().CurrentDataObj.Sound;
			animationAudioSource.Play();
		}
	}

	//Animation Event
	private void OnAnimationEnd()
	{
		OnStartGame();

		gameObject.SetActive (false);
		Destroy (gameObject, 1.0f);
	}

	//Animation Event
	private void AirStrike()
	{
		airplaneAudioSource.volume = CurrentData.GetInstance().CurrentDataObj.Sound;
		airplaneAudioSource.Play();
		// Invoke calls ShakeCamera by name one second later, so renaming that method stops the
		// shake.
		Invoke ("ShakeCamera", 1.0f);
	}

	private void ShakeCamera()
	{
		//Enable the blast effect
		blastEffect.SetActive (true);
		//Enable the shake script
		cameraShake.enabled = true;
		//Set shake value
		cameraShake.shakeAmount = 0.1f;

	}
}
