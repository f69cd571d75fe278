/*
 * Start wires the share button and turns on one screen. Country selection comes first if no
 * country has been chosen. Otherwise the level screen opens when Game.SCREEN_TO_CHANGE is 3, or
 * else the chosen country's menu. A share click opens the share screen and raises
 * OnShareScreenActivation.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	public delegate void ShareScreenActivation ();
	public static event ShareScreenActivation OnShareScreenActivation;

	public GameObject shareBtn;
	public GameObject shareScreen;
	public GameObject countrySelectionScreen;
	public GameObject levelScreen;
	public GameObject indMenuScreen;
	public GameObject pakMenuScreen;

	void Start () {
		UIEventListener.Get (shareBtn).onClick = OnShareBtnClick;
		CurrentData data = CurrentData.GetInstance ();
		if (!data.CountrySelectionStatus) {
			countrySelectionScreen.SetActive (true);
		} else if (Game.SCREEN_TO_CHANGE == 3) {
			levelScreen.SetActive (true);
		} else if (data.SelectedCountryIndia) {
			indMenuScreen.SetActive (true);
		} else {
			pakMenuScreen.SetActive (true);
		}
	}

	void OnShareBtnClick (GameObject obj) {
		shareScreen.SetActive (true);
		if (OnShareScreenActivation != null) {
			OnShareScreenActivation ();
		}
	}
}
