/*
 * Start wires the two country buttons. Either click records the chosen country and marks selection
 * done, then saves the whole CurrentData under "current_data_tag". It then hides this screen,
 * shows that country's menu and raises OnCountrySelected, so listeners run only after the save and
 * the screen switch.
 */
using UnityEngine;

public class CountrySellectionScreen : MonoBehaviour {
	public delegate void CountrySelected ();
	public static event CountrySelected OnCountrySelected;

	public GameObject indiaBtn;
	public GameObject pakistanBtn;
	public GameObject countrySelectionScreen;
	public GameObject indMenuScreen;
	public GameObject pakMenuScreen;

	void Start () {
		UIEventListener.Get (indiaBtn).onClick = OnIndiaBtnClick;
		UIEventListener.Get (pakistanBtn).onClick = OnPakistanBtnClick;
	}

	void OnIndiaBtnClick (GameObject obj) {
		SelectCountry (true, indMenuScreen);
	}

	void OnPakistanBtnClick (GameObject obj) {
		SelectCountry (false, pakMenuScreen);
	}

	void SelectCountry (bool india, GameObject menuScreen) {
		CurrentData data = CurrentData.GetInstance ();
		data.SelectedCountryIndia = india;
		data.CountrySelectionStatus = true;
		PPSerialization.GetInstance ().Save ("current_data_tag", data);
		countrySelectionScreen.SetActive (false);
		menuScreen.SetActive (true);
		if (OnCountrySelected != null) {
			OnCountrySelected ();
		}
	}
}
