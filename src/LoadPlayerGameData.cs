/*
 * Loads player data before moving to the screens scene, with a retry button that reruns the whole
 * load. A first-time player starts from bundled JSON; if online, the server copy replaces it, then
 * ActivateScreenScripts parses the data, saves CurrentData and loads ScreensScene.
 */
using UnityEngine;
using System.Collections;

public class LoadPlayerGameData : MonoBehaviour {

	private CurrentData data;
	public GameObject retryBtn;

	public GameObject noInternetConnection;

	public	ServerDataManager serverManager;

	// Use this for initialization
	private void Start ()
	{
		data = CurrentData.GetInstance();
		UIEventListener.Get (retryBtn).onClick = OnRetryBtnClick;

		StartCoroutine(LoadPlayerJsonFromServer());
	}

	private void OnRetryBtnClick( GameObject obj)
	{
		StartCoroutine(LoadPlayerJsonFromServer());
	}

	// Update is called once per frame
	private void Update () {
	
	}

	private IEnumerator LoadPlayerJsonFromServer()
	{
		//Check for internet connection
		WWW www = new WWW("http://google.com");
		yield return www;

		if(data.FirstTimePlayer)
		{
			//Load and parse player data from resources folder
			TextAsset jsonFile = Resources.Load("JSONFile/PlayerData/PlayerServerData") as TextAsset;
			data.PlayerDataJSONFile = jsonFile.text;

			if(www.isDone && www.bytesDownloaded == 0)
			{
				noInternetConnection.SetActive(true);
				// Stopping here skips the scene change, leaving the player on this screen until
				// Retry starts the probe again.
				yield break;
			}
			else
			{
				noInternetConnection.SetActive(false);
			}
		}
		
		if(www.isDone && www.bytesDownloaded > 0)
		{
			www = new WWW(serverManager.GetURL());
			yield return www;

			if(www.error == null)
			{
				//Save data to a string so we can load it in next scene
				data.PlayerDataJSONFile = www.text;
			}
		}

		// Reached whether or not the server fetch worked, so a failed request continues with the
		// bundled or earlier player data.
		ActivateScreenScripts();
	}

	
	private void ActivateScreenScripts()
	{
		serverManager.ParseServerData();
		//save newly loaded data
		PPSerialization.GetInstance().Save("current_data_tag", data);
		//LoadLevel
		Application.LoadLevel("ScreensScene");
	}
}
