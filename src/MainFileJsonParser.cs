/*
 * Parses CurrentData's main JSON text into bundle descriptions: the gun's atlas and prefab
 * bundles, and the store and bank JSON bundles. Each has a url, a version and an item list, found
 * under keys from MainFileSubItemData.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class MainFileJsonParser {
	private static MainFileJsonParser instance;

	private string json;
	private MainFileItemData gunData;
	private JsonBundle storeJsonFiles;
	private JsonBundle storeBankJsonFiles;

	private MainFileJsonParser (string json) {
		this.json = json;
		JObject main = JObject.Parse (json);
		JToken gun = main ["gun"];
		// Under "gun", the atlas and prefab entries sit under keys from MainFileItemData. The same
		// entries are each read three times, once per field.
		gunData = new MainFileItemData (new AtlasBundle (Url (gun [MainFileItemData.ATLAS]), Version (gun [MainFileItemData.ATLAS]), Items (gun [MainFileItemData.ATLAS])),
			new PrefabBundle (Url (gun [MainFileItemData.PREFAB]), Version (gun [MainFileItemData.PREFAB]), Items (gun [MainFileItemData.PREFAB])));
		storeJsonFiles = new JsonBundle (Url (main ["store_json"]), Version (main ["store_json"]), Items (main ["store_json"]));
		storeBankJsonFiles = new JsonBundle (Url (main ["bank_json"]), Version (main ["bank_json"]), Items (main ["bank_json"]));
	}

	public static MainFileJsonParser GetInstance () {
		string json = CurrentData.GetInstance ().MainJSONFile;
		// The parser is rebuilt whenever MainJSONFile differs from the text last parsed, so a
		// newly loaded main file is picked up. Identical text reuses the old result.
		if (instance == null || instance.json != json) {
			instance = new MainFileJsonParser (json);
		}
		return instance;
	}

	private static string Url (JToken item) {
		return (string)item [MainFileSubItemData.URL];
	}

	private static int Version (JToken item) {
		return (int)item [MainFileSubItemData.VERSION];
	}

	private static string[] Items (JToken item) {
		return item [MainFileSubItemData.ITEM_LIST].ToObject<string[]> ();
	}

	public MainFileItemData GetGunData () {
		return gunData;
	}

	public JsonBundle GetStoreJsonFiles () {
		return storeJsonFiles;
	}

	public JsonBundle GetStoreBankJsonFiles () {
		return storeBankJsonFiles;
	}
}
