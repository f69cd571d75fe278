/*
 * Checks start-up and loading against files in the Server folder. The stub WWW reads
 * WWW_ROOT/HOST/PATH, so pointing WWW_ROOT at the offline subfolder stands for having no network.
 * Tests load a scene through Host, advance frames, then inspect the Data country objects, the
 * saved data and the store bundle parsers. The last tests build bundle lists, the main file parser
 * and the server data manager directly.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LoadingTests : GameTest {
	[Fact]
	public void StartUpLoadsServerDataSavesItFillsTheBarAndOpensTheMenu () {
		Host.Load ("StartScene");
		LoadAssetBundle loader = Find ("Loader").GetComponent<LoadAssetBundle> ();
		// Four frames carry StartScene through loading to ScreensScene with the bar full.
		for (int i = 0; i < 4; i++) Engine.Frame ();
		Assert.Equal ("ScreensScene", Application.loadedLevelName);
		Assert.Equal (1f, loader.progressBar.value);
		Assert.Equal (750, Data.India.Coins);
		// After a restart the player is no longer new and the server's 750 coins are still there,
		// so the data was saved.
		Restart ();
		Assert.False (Data.FirstTimePlayer);
		Assert.Equal (750, Data.India.Coins);
	}

	[Fact]
	public void FirstStartOfflineShowsNoInternetAndRetryGoesOn () {
		Environment.SetEnvironmentVariable ("WWW_ROOT", Path.Combine (Server, "offline"));
		Host.Load ("StartScene");
		// With no files reachable, five frames still leave the game on StartScene with the
		// NoInternet panel shown.
		Host.Frames (5);
		Assert.Equal ("StartScene", Host.Scene);
		Assert.True (Shown ("NoInternet"));
		// The real root is restored before Retry, so the retry can reach the server and load
		// Pakistan's 420 coins.
		Environment.SetEnvironmentVariable ("WWW_ROOT", Server);
		Run ("click RetryBtn", "frames 3");
		Assert.Equal ("ScreensScene", Host.Scene);
		Assert.Equal (420, Data.Pakistan.Coins);
	}

	[Fact]
	public void FirstStartWithoutServerPlayerDataGoesOnWithTheBundledData () {
		// Only this page is served, so the player data file is missing and the bundled data with
		// 100 coins is used.
		ServeOnly ("google.com/index.html");
		StartGame ();
		Assert.Equal ("ScreensScene", Host.Scene);
		Assert.Equal (100, Data.India.Coins);
	}

	[Fact]
	public void LaterStartOfflineUsesTheSavedData () {
		StartGame ();
		Restart ();
		Environment.SetEnvironmentVariable ("WWW_ROOT", Path.Combine (Server, "offline"));
		// Coins are zeroed before the offline start, so the 750 afterwards can only come from the
		// saved copy.
		Data.India.Coins = 0;
		StartGame ();
		Assert.Equal ("ScreensScene", Host.Scene);
		Assert.Equal (750, Data.India.Coins);
	}

	[Fact]
	public void PlayerGameDataLoadsTheServerCopyAndOpensTheMenu () {
		Host.Load ("PlayerDataScene");
		Host.Frames (4);
		Assert.Equal ("ScreensScene", Host.Scene);
		Assert.Equal (8, Data.Pakistan.Dollar);
		// The saved copy under current_data_tag must match the 8 dollars loaded into memory.
		Assert.Equal (8, PPSerialization.GetInstance ().Load<CurrentData> ("current_data_tag").Pakistan.Dollar);
	}

	[Fact]
	public void JsonFileLoaderFillsNameListPlayerDataAndBankUrl () {
		StartGame ();
		// All three fields are cleared so the six frames below must fill them again.
		Data.AssetBundleNameJSONFile = null;
		Data.PlayerDataJSONFile = null;
		Data.BankURL = null;
		Host.Frames (6);
		Assert.Contains ("GunAtlas", Data.AssetBundleNameJSONFile);
		Assert.Contains ("\"pakistan\"", Data.PlayerDataJSONFile);
		Assert.Equal ("http://websrv.game-content.example/assets/Bundles/bank.unity3d", Data.BankURL);
	}

	[Fact]
	public void StoreLoaderFillsTheThreeBundlesAndHidesTheLoadingPanel () {
		StartGame ();
		// The loading panel is shown right after start and hidden only once the three store
		// bundles are in.
		Assert.True (Find ("Store/Loading").activeSelf);
		Host.Frames (10);
		MainFileJsonParser parser = MainFileJsonParser.GetInstance ();
		Assert.True (Data.IsStoreDataLoaded);
		Assert.False (Find ("Store/Loading").activeSelf);
		Assert.Equal ("GunAtlas", parser.GetGunData ().GetAtlasData ().GetAtlasList () [0].name);
		Assert.Equal ("MAC", parser.GetGunData ().GetPrefabData ().GetListOfObj () [1].name);
		Assert.Contains ("MAC 10", parser.GetStoreJsonFiles ().GetFileList () [0]);
		Assert.Contains ("coins", parser.GetStoreBankJsonFiles ().GetFileList () [0]);
	}

	[Fact]
	public void StoreLoaderOfflineWithNothingLoadedShowsNoInternet () {
		Environment.SetEnvironmentVariable ("WWW_ROOT", Path.Combine (Server, "offline"));
		Host.Load ("ScreensScene");
		Host.Frames (3);
		Assert.True (Find ("StoreNoInternet").activeSelf);
		Assert.False (Data.IsStoreDataLoaded);
		// Serving the main file alone is not enough; the store still shows no internet.
		ServeOnly ("websrv.game-content.example/assets/JsonFiles/MainFile/asset_bundel_main_file.txt");
		Host.Load ("ScreensScene");
		Host.Frames (3);
		Assert.True (Find ("StoreNoInternet").activeSelf);
	}

	[Fact]
	public void BundleItemListsLoadTheirItemsByName () {
		string bundles = "http://websrv.game-content.example/assets/Bundles/";
		AssetBundle guns = new WWW (bundles + "guns.unity3d").assetBundle;
		// "Missing" is not in the bundle, so its slot in the atlas list stays null, as checked
		// below.
		AtlasBundle atlas = new AtlasBundle ("", 1, new[] { "GunAtlas", "Missing" }) { Bundel = guns };
		PrefabBundle prefab = new PrefabBundle ("", 1, new[] { "Ishapore" }) { Bundel = guns };
		TextureBundle texture = new TextureBundle ("", 1, new[] { "MAC" }) { Bundel = guns };
		JsonBundle json = new JsonBundle ("", 1, new[] { "GrenadeStore" }) { Bundel = new WWW (bundles + "store.unity3d").assetBundle };
		atlas.GetListOfAtlasFromBundle ();
		prefab.GetListOfPrefabFromBundle ();
		texture.GetListOfTextureFromBundle ();
		json.GetListOfFilesFromBundle ();
		Assert.Equal ("GunAtlas", atlas.GetAtlasList () [0].name);
		Assert.Null (atlas.GetAtlasList () [1]);
		Assert.Equal ("Ishapore", prefab.GetListOfObj () [0].name);
		Assert.Equal ("MAC", texture.GetTextureList () [0].name);
		Assert.Contains ("Grenade", json.GetFileList () [0]);
	}

	[Fact]
	public void MainFileParserReadsBundlesAndFollowsANewMainFile () {
		Data.MainJSONFile = File.ReadAllText (Path.Combine (Server, "websrv.game-content.example/assets/JsonFiles/MainFile/asset_bundel_main_file.txt"));
		MainFileItemData gun = MainFileJsonParser.GetInstance ().GetGunData ();
		Assert.EndsWith ("guns.unity3d", gun.GetAtlasData ().GetUrl ());
		Assert.Equal (new[] { "Ishapore", "MAC" }, gun.GetPrefabData ().GetItemsList ());
		// Changing the version text and calling GetInstance again shows the parser reads the new
		// main file, giving version 4.
		Data.MainJSONFile = Data.MainJSONFile.Replace ("\"version\": 1", "\"version\": 4");
		Assert.Equal (4, MainFileJsonParser.GetInstance ().GetStoreJsonFiles ().GetVersion ());
	}

	[Fact]
	public void FirstTimeDataGivesEachCountryLockedLevelsAndNoScoreOrMedals () {
		// Resources.Load finds PlayerServerData under the Resources folder as a .txt or .json
		// file.
		Data.PlayerDataJSONFile = ((TextAsset)Resources.Load ("JSONFile/PlayerData/PlayerServerData")).text;
		new GameObject ("Server").AddComponent<ServerDataManager> ().ParseServerData ();
		foreach (Data country in new[] { Data.India, Data.Pakistan }) {
			Assert.Equal (0, country.GetTotalScore () + country.GetTotalMedalsAchived ());
			Assert.False (country.GetMainLevelData (0).LeveCompletedStatus);
			Assert.True (country.GetData (0, 0).unlocked);
			Assert.False (country.GetData (0, 1).unlocked);
			// Setting the challenge data still leaves challenge level 1 locked.
			country.GetChallengeMainLevelData (1).SetChallengeMainLevelData ();
			Assert.False (country.GetChallengeMainLevelData (1).LeveUnlockStatus);
		}
		// After parsing, the current data object is the Pakistan one.
		Assert.Same (Data.Pakistan, Data.CurrentDataObj);
	}
}
