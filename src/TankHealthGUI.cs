/*
 * Each frame, moves this UI element so it sits over a tracked world object, mapping positions
 * between two cameras through viewport space.
 */
using UnityEngine;

public class TankHealthGUI : MonoBehaviour {

	
	public UISprite healthBar;
	
	public Transform parentTrans;
	

	
	public Camera cam;
	public Camera uiCamera;

	
	private Vector3 wantedPosition;	
	private Transform trans;
	
	void  Awake (){
		trans = transform;
	}
	
	
	
	void  Update (){
		if(parentTrans){
		wantedPosition = cam.WorldToViewportPoint(parentTrans.position);
		// The viewport point's z, the depth from the world camera, is reused as the distance in
		// front of the UI camera.
		trans.position = uiCamera.ViewportToWorldPoint(wantedPosition);
		}
	}
}
