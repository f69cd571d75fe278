/*
 * Fades two UI overlays: a blood spot with a screen tint after a hit, and the tint alone while
 * life is in danger. PlayerGotHit and PlayerInDanger raise flags and reset alpha counters. Each
 * frame, Update fades the danger tint first and the hit second, so when both run, the hit's alpha
 * is written last to the shared dangerScreen.
 */
using UnityEngine;

public class BloodEffect : MonoBehaviour {
	
	public UISprite 		bloodSpot;
	public UITexture 		dangerScreen;
	public PlayerScript playerObj;
	public bool 			isPlayerInDanger;
	private bool 	 		isPlayerHit;
	private float 	 		hitalpha = 1;
	private float	         dangerAlpha = 1;
	
	
	// Use this for initialization
	void Start () {
		bloodSpot.gameObject.SetActive (false);
		
	}
	
	void OnEnable()
	{
	}
	
	void OnDisable()
	{
	}
	
	// Update is called once per frame
	void Update () {
		LifeInDangerEffect ();
		BulletHitEffect ();
	}
	
	private void BulletHitEffect()
	{
		if (isPlayerHit) {
			Color bloodAlpha = bloodSpot.color;
			
			// The alpha drops 0.05 per frame from 1, so the fade lasts about 20 frames before the
			// else branch hides both overlays.
			if (hitalpha > 0) {
				bloodAlpha.a = BloodAlpha ();	
				bloodSpot.color = bloodAlpha;
				dangerScreen.color = bloodAlpha;
			} else {
				isPlayerHit		= false;
				bloodSpot.gameObject.SetActive (false);	
				dangerScreen.gameObject.SetActive (false);	
				// Opacity is restored after hiding so the next activation starts fully visible.
				bloodSpot.alpha = 1;
				dangerScreen.alpha = 1;
			}
		}
	}
	
	private void LifeInDangerEffect()
	{
		if (isPlayerInDanger) {
			Color dangerColor = dangerScreen.color;
			if (dangerAlpha > 0) {
				
				dangerColor.a = DangerAlpha();
				dangerScreen.color = dangerColor;
			}
			else
			{
				isPlayerInDanger = false;
				dangerScreen.gameObject.SetActive (false);
				dangerScreen.alpha = 1;
			}
		}
	}
	
	public void LifeNotInDanger()
	{
		isPlayerInDanger = false;
		dangerScreen.gameObject.SetActive (false);
		dangerScreen.alpha = 1;
	}
	
	private float BloodAlpha()
	{
		hitalpha -= 0.05f;
		return Mathf.Clamp01 (hitalpha);
	}
	
	private float DangerAlpha()
	{
		dangerAlpha -= 0.05f;
		return Mathf.Clamp01 (dangerAlpha);
	}
	
	//function updates isPlayerHit!!
	public void PlayerGotHit()
	{
		isPlayerHit = true;
		bloodSpot.gameObject.SetActive (true);	
		dangerScreen.gameObject.SetActive (true);	
		hitalpha = 1;
		// Keeps any active danger fade in step on the frame of the hit.
		LifeInDangerEffect ();
		
	}
	
	//function updates isPlayerInDanger!!
	public void PlayerInDanger()
	{
		isPlayerInDanger	= true;
		dangerAlpha = 1;
		dangerScreen.gameObject.SetActive (true);
	}
	
}
