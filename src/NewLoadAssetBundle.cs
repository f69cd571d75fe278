/*
 * Startup loader that chains server requests and counts finished coroutines in count before
 * calling ActivateScreenScripts, which parses server data on first run, saves current data and
 * opens the screens scene. LoadDataFromServer fetches the main file and the item-name list in
 * sequence. It then starts three parallel coroutines for player data, item names and bank URL;
 * each adds one to count, and the one that reaches three triggers activation. The gun loaders use
 * NO_OF_METHODE, seven, as their threshold and need parsor set by LoadMainFileData first.
 */
using UnityEngine;
using System.Collections;

public class NewLoadAssetBundle : MonoBehaviour {
	private const string MAIN_FILE_URL = "http://websrv.game-content.example/assets/JsonFiles/MainFile/asset_bundel_main_file.txt";
	private const string ASSET_BUNDLE_NAME_FILE_URL = "http://websrv.game-content.example/assets/JsonFiles/MainFile/AssetBundleItemsNameList.txt";
	private const int NO_OF_METHODE = 7;
	
	private int count = 0;
	private float progress = 0f;
	private MainFileJsonParser parsor ;
	
	public ServerDataManager serverManager;
	
	private CurrentData data;
	
	private void Awake () {
	}
	
	private void Start () {
	}
	
	// Update is called once per frame
	private void Update () {
	}
	
	private IEnumerator Test() {
		string url = "http://legacy-host.example/War1965/JsonFiles/MainFile/asset_bundel_main_file.txt";
		WWW www = new WWW (url); 
		yield return www;
	}
	
	private IEnumerator LoadDataFromServer () {
		WWW www = new WWW (MAIN_FILE_URL); 
		yield return www;
		
		progress++;
		if (www.isDone && www.bytesDownloaded==0) {
			// A zero-byte main file adds three at once, so count reaches the threshold and
			// activation happens immediately without the other requests.
			count+=3;
			progress+=3f;
			if (count>=3) {
				ActivateScreenScripts ();
			}
			yield break;
		}
		data.MainJSONFile = www.text;
		
		www = new WWW (ASSET_BUNDLE_NAME_FILE_URL); 
		yield return www;
		progress++;
		data.AssetBundleNameJSONFile = www.text;
		
		StartCoroutine(LoadPlayerData());
		StartCoroutine(LoadAssetBundleNameData ());
		StartCoroutine(LoadBankURL ());
	}
	
	private IEnumerator LoadPlayerData () {
		WWW www = new WWW (serverManager.GetURL()); 
		yield return www;
		
		// On error the player data already in CurrentData is kept, but count still advances so
		// activation is not held back.
		if (www.error == null) {
			data.PlayerDataJSONFile = www.text;
		}
		count++;
		if (count>=3) {
			ActivateScreenScripts ();
		}
	}
	
	private IEnumerator LoadAssetBundleNameData () {
		WWW www = new WWW (ASSET_BUNDLE_NAME_FILE_URL); 
		yield return www;
		
		if (www.error == null) {
			data.AssetBundleNameJSONFile = www.text;
		}
		count++;
		if (count>=3) {
			ActivateScreenScripts ();
		}
	}
	
	private IEnumerator LoadBankURL () {
		WWW www = new WWW ("http://websrv.game-content.example/getBankUrl.php"); 
		yield return www;
		
		progress++;
		
		// On error BankURL keeps its previous value.
		if (www.error == null) {
			data.BankURL = www.text;
		}
		
		count++;
		if (count>=3) {
			ActivateScreenScripts ();
		}
	}
	
	/// <summary>
	/// Downloads the atlas bundle and then the prefab bundle in sequence, adding one progress step
	/// after each.
	/// </summary>
	private IEnumerator LoadGunData () {
		MainFileItemData gunData = parsor.GetGunData ();
		AtlasBundle atlas = gunData.GetAtlasData ();
		PrefabBundle prefab = gunData.GetPrefabData ();
		
		WWW www = WWW.LoadFromCacheOrDownload (atlas.GetUrl(), atlas.GetVersion());
		yield return www;
		progress++;
		atlas.Bundel = www.assetBundle;
		atlas.GetListOfAtlasFromBundle ();
		www.assetBundle.Unload (false);
		www = WWW.LoadFromCacheOrDownload (prefab.GetUrl(), prefab.GetVersion());
		yield return www;
		progress++;
		prefab.Bundel = www.assetBundle;
		prefab.GetListOfPrefabFromBundle ();
		www.assetBundle.Unload (false);
		
		count++;
		if (count>=NO_OF_METHODE) {
			ActivateScreenScripts ();
		}
	}
	
	private IEnumerator LoadGunAtlasData (MainFileItemData gunData) {
		AtlasBundle atlas = gunData.GetAtlasData ();
		
		WWW www = WWW.LoadFromCacheOrDownload (atlas.GetUrl(), atlas.GetVersion());
		
		yield return www;
		
		if (www.error!=null) {
		}
		else {
			atlas.Bundel = www.assetBundle;
			
			atlas.GetListOfAtlasFromBundle ();
		}
		// count advances even on error; neither this coroutine nor LoadGunPrefabData checks a
		// threshold.
		count++;
		www.assetBundle.Unload (false);
	}
	
	private IEnumerator LoadGunPrefabData (MainFileItemData gunData) {
		PrefabBundle prefab = gunData.GetPrefabData ();
		
		WWW www = WWW.LoadFromCacheOrDownload (prefab.GetUrl (), prefab.GetVersion());
		
		yield return www;
		
		if (www.error!=null) {
		}
		else {
			prefab.Bundel = www.assetBundle;
			prefab.GetListOfPrefabFromBundle ();
			www.assetBundle.Unload (false);
		}
		count++;
	}
	
	private void LoadMainFileData() {
		parsor = MainFileJsonParser.GetInstance ();
		AssetBundleItemNameListParser.GetInstance ();
	}
	
	private void ActivateScreenScripts() {
		progress = 9;
		
		if (!Game.IS_ASSET_LOADED) {
			serverManager.ParseServerData ();
		}
		
		PPSerialization.GetInstance ().Save("current_data_tag", data);
		Game.IS_ASSET_LOADED = true;
		data.FirstTimePlayer = false;
		MyInAppManager.GetInstance();
		Application.LoadLevel("ScreensScene");
	}
}
