/*
 * Drives the startup loading screen. Unless assets were already loaded, it probes connectivity,
 * fetches player data from the server and then hands off to ActivateScreenScripts, which saves
 * current data and switches to the screens scene. NewLoadAssetBundleData runs first and starts
 * LoadDataFromServer only when the probe returned bytes. LoadDataFromServer stops waiting after
 * five seconds of Update-accumulated time. Progress is a count out of nine, shown on the slider
 * each frame.
 */
using UnityEngine;
using System.Collections;

public class LoadAssetBundle : MonoBehaviour {
	private const string MAIN_FILE_URL = "http://websrv.game-content.example/assets/JsonFiles/MainFile/asset_bundel_main_file.txt";
	private const string ASSET_BUNDLE_NAME_FILE_URL = "http://websrv.game-content.example/assets/JsonFiles/MainFile/AssetBundleItemsNameList.txt";
	private const int NO_OF_METHODE = 3;
	
	public static bool loadCompleted = false;
	
	private bool thereIsConnection = false;
	
	private bool isDataLoaded = false;
	
	public GameObject noInternetConnection;
	public GameObject retryBtn;
	public UISlider progressBar;
	private float progress = 0f;
	private MainFileJsonParser parsor ;
	
	public ServerDataManager serverManager;
	private int count = 0;
	
	public UILabel[] label;
	
	private CurrentData data;
	private float currentTime = 0f;
	
	// Use this for initialization
	public void Start() {
		data = CurrentData.GetInstance ();
		
		UIEventListener.Get(retryBtn).onClick = OnRetryBtnClick;
		
		if (Game.IS_ASSET_LOADED) {
			ActivateScreenScripts ();
			return;
		}
		
		StartCoroutine (NewLoadAssetBundleData());
		
		Screen.sleepTimeout = -2;
	}
	
	// Update is called once per frame
	private void Update () {
		currentTime+=Time.deltaTime;
		// The slider fraction is progress over nine, so a finished probe shows about 0.11 and
		// ActivateScreenScripts fills the bar by setting progress to nine.
		progressBar.value = progress/9f;
	}
	
	private void OnRetryBtnClick(GameObject obj) {
		StartCoroutine(NewLoadAssetBundleData());
	}
	
	private void LoadData() {
		LoadMainFileData ();
	}
	
	private IEnumerator NewLoadAssetBundleData() {
		WWW www = new WWW ("http://google.com");
		yield return www;
		progress++;
		// First-time players need the bundled default player data and a working connection. A
		// zero-byte probe shows the no-connection panel and waits for the retry button, which
		// reruns this coroutine.
		if (data.FirstTimePlayer) {
			TextAsset jsonFile = Resources.Load("JSONFile/PlayerData/PlayerServerData") as TextAsset;
			data.PlayerDataJSONFile = jsonFile.text;

			if (www.isDone && www.bytesDownloaded==0) {
				noInternetConnection.SetActive(true);
				yield break;
			}
			noInternetConnection.SetActive(false);
		}
		
		if (www.isDone && www.bytesDownloaded>0) {
			StartCoroutine (LoadDataFromServer());
		}
		else {
			ActivateScreenScripts ();
		}
	}
	
	private IEnumerator LoadDataFromServer () {
		WWW www = new WWW (serverManager.GetURL()); 
		// currentTime only advances in Update, so the deadline is five seconds of frame time. When
		// it expires, the existing player data is used.
		float maxTime = currentTime + 5f;
		while(!www.isDone) {
			if (currentTime>=maxTime) {
				ActivateScreenScripts();
				yield break;	
			}
			yield return null;
		}
		yield return www;
		
		if (www.isDone && www.bytesDownloaded==0) {
			ActivateScreenScripts();
			yield break;
		}
		
		data.PlayerDataJSONFile = www.text;
		count++;
		ActivateScreenScripts ();
	}
	
	private void FirstTimeLoad () {
		if (data.FirstTimePlayer && count>=NO_OF_METHODE) {
			LoadData ();
		}
	}
	
	private void LoadDataOffline () {
		// isDataLoaded makes this a one-shot for returning players.
		if (!isDataLoaded && !data.FirstTimePlayer) {
			isDataLoaded = true;
			LoadData ();
		}
	}
	
	private void ActivateScreenScripts() {
		progress = 9;
		// Server data is parsed only on the first pass; later calls just save and change scene.
		if (!Game.IS_ASSET_LOADED) {
			serverManager.ParseServerData ();
		}
		
		PPSerialization.GetInstance ().Save("current_data_tag", data);
		Game.IS_ASSET_LOADED = true;
		data.FirstTimePlayer = false;
		loadCompleted = true;
		MyInAppManager.GetInstance();
		
		Application.LoadLevel("ScreensScene");
	}
	
	private void LoadMainFileData() {
		parsor = MainFileJsonParser.GetInstance ();
		AssetBundleItemNameListParser.GetInstance ();
	}
}
