/*
 * Loads store content. It fetches the main file text, then, once Unity's cache is ready, runs
 * three download coroutines in parallel: the gun atlas and prefab bundle, the store JSON bundle
 * and the bank JSON bundle. Each successful download increments noOfAssetsLoaded, and whichever
 * finishes third marks store data as loaded and raises OnLoadCompletion. A failed download shows
 * the no-connection panel and the counter never reaches three. The retry button restarts from the
 * main file, and LoadDataAssetBundle resets the counter to zero.
 */
using UnityEngine;
using System.Collections;

public class LoadStoreAssetFromServer : MonoBehaviour {
	private const string MAIN_FILE_URL = "http://websrv.game-content.example/assets/JsonFiles/MainFile/asset_bundel_main_file.txt";
	private const string BANK_URL = "http://websrv.game-content.example/getBankUrl.php";
	private const int NO_OF_ASSETS = 3;
	
	public GameObject noInternetConnection;
	public GameObject retryBtn;
	
	public delegate void AssetLoadingAction ();
	public static event AssetLoadingAction OnLoadCompletion;
	
	private CurrentData data;
	private MainFileJsonParser parsor;
	private int noOfAssetsLoaded;
	
	// Use this for initialization
	private void Start() {
		data = CurrentData.GetInstance ();
		UIEventListener.Get(retryBtn).onClick = OnRetryBtnClick;
		StartCoroutine (LoadData());
	}
	
	// Update is called once per frame
	private void Update () {
	}
	
	private void OnRetryBtnClick(GameObject obj) {
		StartCoroutine (LoadData());
	}
	
	private IEnumerator LoadData() {
		WWW www = new WWW (MAIN_FILE_URL);
		yield return www;
		
		// With no bytes, previously loaded store data lets loading continue from cache; a first
		// load stops here until retry.
		if (www.isDone && www.bytesDownloaded==0) {
			if (!data.IsStoreDataLoaded) {
				noInternetConnection.SetActive (true);
				yield break;
			}
			
			LoadDataAssetBundle ();
			yield break;
		}
		
		// On error the previously stored main file text is kept.
		if (www.error==null) {
			data.MainJSONFile = www.text;
		}
		
		LoadDataAssetBundle ();
	}
	
	private void LoadDataAssetBundle() {
		parsor = MainFileJsonParser.GetInstance ();
		noOfAssetsLoaded = 0;
		
		StartCoroutine(DownloadAndCache());
	}
	
	private IEnumerator DownloadAndCache () {
	    // Wait for the Caching system to be ready
    	while (!Caching.ready) {
	        yield return null;
	    }
		
		StartCoroutine(LoadGunData ());
		StartCoroutine(LoadStoreJsonFiles ());
		StartCoroutine(LoadBankJsonFiles ());
	}
	
	private IEnumerator LoadGunData () {
		MainFileItemData gunData = parsor.GetGunData ();
		AtlasBundle atlas = gunData.GetAtlasData ();
		PrefabBundle prefab = gunData.GetPrefabData ();
		
		// The atlas URL and version select a single bundle that supplies both the atlas list and
		// the prefab list.
		WWW www = WWW.LoadFromCacheOrDownload(atlas.GetUrl(), atlas.GetVersion());
		
		yield return www;
		
		if (www.error!=null) {
			noInternetConnection.SetActive (true);
		}
		else {
			AssetBundle bundle = www.assetBundle;
			
			atlas.Bundel = bundle;
			atlas.GetListOfAtlasFromBundle ();
			
			prefab.Bundel = www.assetBundle;
			prefab.GetListOfPrefabFromBundle ();
			
			// Unload(false) releases the bundle's file data but keeps the atlases and prefabs
			// already loaded from it.
			bundle.Unload (false);
			
			noOfAssetsLoaded++;
			if (noOfAssetsLoaded==NO_OF_ASSETS) {
				OnAssetLoadCompleted ();
			}
		}
	}
	
	private IEnumerator LoadStoreJsonFiles () {
		JsonBundle bundle = parsor.GetStoreJsonFiles ();
		
		WWW www = WWW.LoadFromCacheOrDownload(bundle.GetUrl(), bundle.GetVersion());
		
		yield return www;
		
		if (www.error!=null) {
			noInternetConnection.SetActive (true);
		}
		else {
			bundle.Bundel = www.assetBundle;
			bundle.GetListOfFilesFromBundle ();
			www.assetBundle.Unload(false);
			
			bundle = parsor.GetStoreBankJsonFiles ();
			
			noOfAssetsLoaded++;
			if (noOfAssetsLoaded==NO_OF_ASSETS) {
				OnAssetLoadCompleted ();
			}
		}
	}
	
	private IEnumerator LoadBankJsonFiles () {
		JsonBundle bundle = parsor.GetStoreBankJsonFiles ();
		
		WWW www = new WWW (BANK_URL);
		yield return www;
		
		// If the bank URL request fails, the BankURL already in CurrentData is used for the
		// download below.
		if (www.error!=null) {
		}
		else {
			data.BankURL = www.text;
		}
		
		www = WWW.LoadFromCacheOrDownload(data.BankURL, bundle.GetVersion());
		yield return www;
		
		if (www.error!=null) {
			noInternetConnection.SetActive (true);
		}
		else {
			bundle.Bundel = www.assetBundle;
			bundle.GetListOfFilesFromBundle ();
			www.assetBundle.Unload(false);
			
			noOfAssetsLoaded++;
			if (noOfAssetsLoaded==NO_OF_ASSETS) {
				OnAssetLoadCompleted ();
			}
		}
	}
	
	private void OnAssetLoadCompleted () {
		data.IsStoreDataLoaded = true;
		OnLoadCompletion ();
	}
}
