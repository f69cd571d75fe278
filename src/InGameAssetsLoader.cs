/*
 * Declares a component whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;

public class InGameAssetsLoader : MonoBehaviour {

	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
	
	}
}
