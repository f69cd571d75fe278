/*
 * GetURL gives the fixed player-data address. ParseServerData writes the JSON in
 * PlayerDataJSONFile over the shared CurrentData. With Replace, the nested objects and arrays
 * present in that JSON are built anew rather than merged into the old ones.
 */
using UnityEngine;
using Newtonsoft.Json;

public class ServerDataManager : MonoBehaviour {
	private const string PLAYER_DATA_URL = "http://websrv.game-content.example/assets/JsonFiles/PlayerData/PlayerServerData.txt";

	public string GetURL () {
		return PLAYER_DATA_URL;
	}

	public void ParseServerData () {
		CurrentData data = CurrentData.GetInstance ();
		JsonConvert.PopulateObject (data.PlayerDataJSONFile, data, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
	}
}
