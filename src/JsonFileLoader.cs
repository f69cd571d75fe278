/*
 * Fetches the game's JSON text files over HTTP and stores them in the shared CurrentData instance.
 * A connectivity probe runs first; a first-time player always gets bundled player data from
 * Resources, and a failed probe shows the no-connection object. With a connection, LoadData
 * downloads the main file and asset bundle name list in turn, then starts parallel requests for
 * player data, the name list and the bank URL.
 */
using UnityEngine;
using System.Collections;

public class JsonFileLoader : MonoBehaviour {

	private	const string	MAIN_FILE_URL = "http://gameserver.example/assets/JsonFiles/MainFile/asset_bundel_main_file.txt";
	private	const string	ASSET_BUNDLE_NAME_FILE_URL = "http://gameserver.example/assets/JsonFiles/MainFile/AssetBundleItemsNameList.txt";


	private CurrentData data;

	public GameObject noInternetConnection;
	public ServerDataManager serverManager;

	// Use this for initialization
	private void Start ()
	{
		data = CurrentData.GetInstance();
		StartCoroutine(LoadDataFromServer());
	}

	private	IEnumerator LoadDataFromServer()
	{
		//Check if there is internet connection
		WWW www = new WWW("http://google.com");
		yield return www;

		//Load player data from resources if we are loading game for first time
		if (data.FirstTimePlayer) 
		{
			TextAsset jsonFile = Resources.Load("JSONFile/PlayerData/PlayerServerData") as TextAsset;
			data.PlayerDataJSONFile = jsonFile.text;

			// Zero bytes after the probe counts as no connection; only a first-time player sees
			// the warning here, while a returning player with no connection simply gets no further
			// loading.
			if (www.isDone && (www.bytesDownloaded == 0)) 
			{
				//Display back button
				print ("no connection");
				noInternetConnection.SetActive(true);
				yield break;
				
			} 
			else 
			{
				noInternetConnection.SetActive(false);
			}
		}
		
		if (www.isDone && (www.bytesDownloaded > 0)) 
		{
			StartCoroutine(LoadData());
		}
		
	}

	private IEnumerator LoadData()
	{
		//Load main file
		WWW www = new WWW(MAIN_FILE_URL);
		yield return www;
		
		// An empty main-file response stops the whole chain, so nothing after it is fetched.
		if (www.isDone && (www.bytesDownloaded == 0)) 
			yield break;

		if(www.error == null)
		{
			data.MainJSONFile = www.text;
		}

		//load asset bundle file item names list
		www = new WWW(ASSET_BUNDLE_NAME_FILE_URL);

		yield return www;

		if( www.error == null)
		{
			data.AssetBundleNameJSONFile = www.text;
		}

		//load player data
		www = new WWW(serverManager.GetURL());
		
		yield return www;

		// These three coroutines run at the same time and each writes its own field only if its
		// request had no error, so they may finish in any order.
		StartCoroutine(LoadPlayerData());
		StartCoroutine(LoadAssetBundleNameData());
		StartCoroutine (LoadBankURL ());

	}

	IEnumerator LoadPlayerData()
	{
		WWW www = new WWW(serverManager.GetURL());
		yield return www;
		if (www.error == null)
		{
			data.PlayerDataJSONFile = www.text;
		}

		
	}
	IEnumerator LoadAssetBundleNameData()
	{
		WWW www = new WWW(ASSET_BUNDLE_NAME_FILE_URL);
		yield return www;
		if (www.error == null)
		{
			data.AssetBundleNameJSONFile = www.text;
		}
	}
	IEnumerator LoadBankURL()
	{
		WWW www = new WWW("http://gameserver.example/getBankUrl.php");
		yield return www;
		if (www.error == null)
		{
			data.BankURL = www.text;
		}
	}
}
