/*
 * Shared game state, loaded lazily from the PlayerPrefs tag "current_data_tag" and kept for the
 * rest of the run. It holds one Data per country, and CurrentDataObj picks one of them by
 * SelectedCountryIndia.
 */
using UnityEngine;
using Newtonsoft.Json;

public class CurrentData {
	private static CurrentData instance;

	[JsonProperty ("india")]
	public Data India = new Data ();
	[JsonProperty ("pakistan")]
	public Data Pakistan = new Data ();

	public bool SelectedCountryIndia;
	public bool CountrySelectionStatus;
	[JsonIgnore]
	public bool FirstTimePlayer;
	public bool IsStoreDataLoaded;
	public string PlayerDataJSONFile;
	public string MainJSONFile;
	public string AssetBundleNameJSONFile;
	public string BankURL;

	[JsonIgnore]
	public Data CurrentDataObj {
		get {
			return SelectedCountryIndia ? India : Pakistan;
		}
	}

	public static CurrentData GetInstance () {
		if (instance == null) {
			instance = PPSerialization.GetInstance ().Load<CurrentData> ("current_data_tag");
		}
		// When nothing was saved, Load gives null and a fresh object marked FirstTimePlayer is
		// made. That flag is not serialized, so a loaded object always has it false.
		if (instance == null) {
			instance = new CurrentData ();
			instance.FirstTimePlayer = true;
		}
		return instance;
	}
}
