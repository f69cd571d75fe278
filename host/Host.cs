// The start: does the part of the Unity player that these scripts need. It builds the asked scene in
// code (the objects and inspector links a scene file would hold), runs frames, follows
// Application.LoadLevel and reads typed commands. See README.md for the commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Scene is the name of the scene now built; MainLevel and Level pick the level data GameScene
/// uses; root is the inactive-at-build parent of every object the scene is made of.
/// </summary>
public static class Host {
	public static string Scene;
	public static int MainLevel, Level;
	static GameObject root;

	/// <summary>
	/// The arguments are the scene name, then the main level and the level. The two numbers are
	/// read only when all three arguments are given; otherwise they stay 0. The scene defaults to
	/// StartScene and gets ten frames for its Awake, Start and first updates. Commands are then
	/// read until input ends or a line trims to quit. A failing command prints only its exception
	/// message, so the loop goes on.
	/// </summary>
	public static void Main (string[] args) {
		if (args.Length > 2) {
			MainLevel = int.Parse (args [1]);
			Level = int.Parse (args [2]);
		}
		Load (args.Length > 0 ? args [0] : "StartScene");
		Frames (10);
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			try {
				Console.Write (Command (line));
			} catch (Exception e) {
				Console.WriteLine (e.Message);
			}
		}
	}

	/// <summary>
	/// Advances the engine one frame at a time. When a frame leaves Application.loadedLevelName
	/// different from Scene, that scene is built at once, so the next frame already runs inside it.
	/// </summary>
	public static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame ();
			if (Application.loadedLevelName != Scene) Load (Application.loadedLevelName);
		}
	}

	/// <summary>Runs one typed command and then a frame; gives back what it prints.</summary>
	public static string Command (string line) {
		// The split gives at most three parts: the command, an object path without spaces, and the
		// rest of the line with its spaces kept. For example, "send Loader SetText hello world"
		// gives words [2] = "SetText hello world". A missing part makes words [1] or words [2]
		// throw, and Main reports that.
		string[] words = line.Trim ().Split (new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		switch (words [0]) {
		case "show":
			StringBuilder text = new StringBuilder ();
			// Starts from every object with no parent. After Load that is root, plus any object
			// made later without a parent.
			foreach (GameObject o in Engine.objects.Where (o => o.transform.parent == null).ToArray ()) Show (o, 0, text);
			return text.ToString ();
		case "frames":
			Frames (int.Parse (words [1]));
			return "";
		case "click":
			UICamera.Click (Find (words [1]));
			break;
		case "key":
			// The key name must match a KeyCode member exactly, such as Escape. The key counts as
			// pressed during the next frame, which the Frames (1) below runs.
			Engine.PressKey ((KeyCode)Enum.Parse (typeof (KeyCode), words [1]));
			break;
		case "send":
			// The first word of the rest is the message name. Whatever follows its first space
			// goes as one string argument, or null when there is none. For example, "send Level
			// ShowHUD" calls ShowHUD with no argument.
			Find (words [1]).SendMessage (words [2].Split (' ') [0], words [2].Contains (" ") ? words [2].Substring (words [2].IndexOf (' ') + 1) : null);
			break;
		case "collide":
			// Delivers OnCollisionEnter to the first object, with a Collision whose transform is
			// the second object's, as if the two had hit.
			Find (words [1]).SendMessage ("OnCollisionEnter", new Collision { transform = Find (words [2]).transform });
			break;
		case "open":
			// Turns on only the object itself, so it still stays inactive in the hierarchy under
			// an inactive parent.
			Find (words [1]).SetActive (true);
			break;
		default:
			return "unknown command: " + words [0] + "\n";
		}
		// Every acting command ends with one frame, so the Start, Update and due invokes reacting
		// to it have run before the next command. The show and frames commands, and unknown
		// commands, return before this point.
		Frames (1);
		return "";
	}

	/// <summary>The object whose path (names joined by '/') ends with path, an active one first.</summary>
	public static GameObject Find (string path) {
		// Both sides get a leading slash so only whole names match: "Row0/Left" finds
		// Victory/Row0/Left, but "ow0/Left" finds nothing. OrderBy puts false before true, so
		// active objects come first. Being stable, it keeps creation order among equals, so among
		// three equally inactive Left labels, Row0's wins.
		GameObject found = Engine.objects.Where (o => ("/" + Path (o)).EndsWith ("/" + path)).OrderBy (o => !o.activeInHierarchy).FirstOrDefault ();
		if (found == null) throw new ArgumentException ("no object " + path);
		return found;
	}

	/// <summary>
	/// Builds the path from the top object, for example GameScene/Victory/Row0/Left, because every
	/// built object hangs under root, which is named after the scene.
	/// </summary>
	static string Path (GameObject o) { return o.transform.parent == null ? o.name : Path (o.transform.parent.gameObject) + "/" + o.name; }

	/// <summary>
	/// Stops at any object switched off, so only active subtrees print. Each depth level indents
	/// two spaces. A label's text, a sprite name that is not empty, and a nonzero position or
	/// rotation are appended to the object's line.
	/// </summary>
	static void Show (GameObject o, int depth, StringBuilder text) {
		if (!o.activeSelf) return;
		text.Append (new string (' ', 2 * depth) + o.name);
		UILabel label = o.GetComponent<UILabel> ();
		UISprite sprite = o.GetComponent<UISprite> ();
		if (label != null) text.Append (" label \"" + label.text + "\"");
		if (sprite != null && sprite.spriteName != "") text.Append (" sprite " + sprite.spriteName);
		if (o.transform.position.x != 0f || o.transform.position.y != 0f || o.transform.position.z != 0f) text.Append (" at " + o.transform.position);
		if (o.transform.eulerAngles.x != 0f || o.transform.eulerAngles.y != 0f || o.transform.eulerAngles.z != 0f) text.Append (" turned " + o.transform.eulerAngles);
		text.AppendLine ();
		foreach (Transform child in o.transform.children) Show (child.gameObject, depth + 1, text);
	}

	/// <summary>
	/// Order matters. The engine is cleared first. Root starts inactive, so no Awake or OnEnable
	/// runs while links are still being set. Then the scene's objects are built, empty links are
	/// filled and victory pieces are grouped. Only then does activating root wake every component
	/// with its links in place.
	/// </summary>
	public static void Load (string scene) {
		Engine.Reset ();
		// Setting both to the same name keeps Frames from seeing a change and loading this scene
		// again.
		Application.loadedLevelName = Scene = scene;
		root = new GameObject (scene);
		root.SetActive (false);
		switch (scene) {
		case "StartScene":
			BuildLoaderScene (typeof (LoadAssetBundle));
			break;
		case "PlayerDataScene":
			BuildLoaderScene (typeof (LoadPlayerGameData));
			break;
		case "LoadingScene":
			Add<LoadingScript> (Obj ("Loading", null));
			break;
		case "ScreensScene":
			BuildScreensScene ();
			break;
		case "GameScene":
			BuildGameScene ();
			break;
		default:
			throw new ArgumentException ("no scene " + scene);
		}
		// Every component of the new tree starts in the queue. Fill adds each component it
		// creates, so that component's empty links are filled too, until none are left.
		Queue<Component> unset = new Queue<Component> (Engine.Tree (root).SelectMany (o => o.components));
		while (unset.Count > 0) Fill (unset.Dequeue (), unset);
		// Grouping moves children that Fill created under Victory, such as the objective2 group,
		// so it can run only after the queue is empty.
		if (scene == "GameScene") GroupVictoryRows ();
		root.SetActive (true);
	}

	/// <summary>
	/// A null parent means root. Every built object therefore sits under the inactive root, and
	/// AddComponent does not wake its components until Load activates root. Passing active as false
	/// keeps an object off even after that.
	/// </summary>
	static GameObject Obj (string name, GameObject parent, bool active = true) {
		GameObject go = new GameObject (name);
		go.transform.parent = (parent ?? root).transform;
		go.SetActive (active);
		return go;
	}

	static T Add<T> (GameObject go) where T : Component { return go.AddComponent<T> (); }

	/// <summary>A public field left unset gets a child object of that name carrying that component.</summary>
	static void Fill (Component c, Queue<Component> unset) {
		foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			// Only reference fields that are still null are filled. Abstract types are skipped, as
			// are fields that are neither a GameObject nor a Component, such as UILabel arrays or
			// numbers. For example, a CountrySellectionScreen without indiaBtn gets a child named
			// indiaBtn under its own object, which the click command can then find.
			if (f.GetValue (c) != null || f.FieldType.IsAbstract || (f.FieldType != typeof (GameObject) && !typeof (Component).IsAssignableFrom (f.FieldType))) continue;
			GameObject child = Obj (f.Name, c.gameObject);
			if (f.FieldType == typeof (GameObject)) f.SetValue (c, child);
			else if (f.FieldType == typeof (Transform)) f.SetValue (c, child.transform);
			else {
				// Any other component type is added to the new child and queued, so its own empty
				// links are filled in turn.
				Component added = child.AddComponent (f.FieldType);
				f.SetValue (c, added);
				unset.Enqueue (added);
			}
		}
	}

	/// <summary>Puts each medal row's and each totals panel's pieces inside it, as the scene file does.</summary>
	static void GroupVictoryRows () {
		GameObject victory = Find ("Victory");
		// The list is copied first, because giving a child a new parent removes it from this list.
		foreach (Transform child in victory.transform.children.ToArray ()) {
			string name = child.gameObject.name.ToLower ();
			// Names are lower-cased for the obj1 and obj2 tests. Names holding obj1 or objective1
			// go to the first branch's group. Names holding obj2 or objective2 go to objective2,
			// except the objective2 object itself, which would otherwise be put inside itself. Any
			// other name keeps its case and takes its leading run of G, C and D letters before
			// Grenade, Coin or Dollar, so CDollarIcon goes to C.
			string group = name.Contains ("obj1") || name.Contains ("objective1") ? "onjective1" : (name.Contains ("obj2") || name.Contains ("objective2")) && name != "objective2" ? "objective2" : Regex.Match (child.gameObject.name, "^[GCD]+(?=Grenade|Coin|Dollar)").Value;
			// A name matching nothing gives an empty group and stays where it is. A group with no
			// such object under Victory makes Find throw.
			if (group != "") child.parent = Find ("Victory/" + group).transform;
		}
	}

	/// <summary>The start-up loaders' scenes: LoadAssetBundle or LoadPlayerGameData, with the no-internet panel.</summary>
	static void BuildLoaderScene (Type loaderType) {
		GameObject loader = Obj ("Loader", null);
		// dynamic sets the fields by name on whichever loader type is passed. Both loader types
		// therefore need serverManager, noInternetConnection and retryBtn fields; a missing one
		// fails at run time here.
		dynamic load = loader.AddComponent (loaderType);
		load.serverManager = Add<ServerDataManager> (loader);
		// The no-internet panel starts off, with its retry button inside it.
		load.noInternetConnection = Obj ("NoInternet", loader, false);
		load.retryBtn = Obj ("RetryBtn", load.noInternetConnection);
	}

	/// <summary>
	/// Every screen here starts off, and MainMenuScript's Start turns on the one to show. The
	/// country menus, store and share screens are made once and handed to every script that
	/// switches them, so all those scripts act on the same objects.
	/// </summary>
	static void BuildScreensScene () {
		GameObject managers = Obj ("Managers", null);
		GameObject india = Obj ("IndiaMenu", null, false), pakistan = Obj ("PakistanMenu", null, false);
		GameObject store = Obj ("Store", null, false);
		GameObject share = Obj ("Share", null, false), whatsApp = Obj ("WhatsApp", null, false);
		WhatsAppSahre sharing = Add<WhatsAppSahre> (managers);
		sharing.gameImage = new Texture { name = "GameImage" };

		JsonFileLoader json = Add<JsonFileLoader> (managers);
		json.serverManager = Add<ServerDataManager> (managers);
		json.noInternetConnection = Obj ("NoInternet", managers, false);
		StoreManager storeManager = Add<StoreManager> (managers);
		storeManager.storeScreen = store;
		storeManager.bankPage = Obj ("BankPage", store, false);
		storeManager.loadingPanel = Obj ("Loading", store);
		LoadStoreAssetFromServer storeLoader = Add<LoadStoreAssetFromServer> (managers);
		storeLoader.noInternetConnection = Obj ("StoreNoInternet", store, false);
		storeLoader.retryBtn = Obj ("RetryBtn", storeLoader.noInternetConnection);
		Add<AddHandler> (managers);

		GameObject countries = Obj ("CountrySelection", null, false);
		CountrySellectionScreen country = Add<CountrySellectionScreen> (countries);
		country.countrySelectionScreen = countries;
		country.indMenuScreen = india;
		country.pakMenuScreen = pakistan;

		GameObject levels = Obj ("ChallengeLevels", null, false);
		ChallengeLevelScreenScript levelScreen = Add<ChallengeLevelScreenScript> (levels);
		levelScreen.levelScreen = levels;
		levelScreen.indMenuScreen = india;
		levelScreen.pakMenuScreen = pakistan;
		levelScreen.storeScreen = store;
		// The field names use these exact spellings, with four and five in lower case. GetField is
		// case-sensitive, so i = 3 finds levelfourButton and subLevel4. A name with no matching
		// field gives null, and SetValue on it then throws.
		string[] numbers = { "One", "Two", "Three", "four", "five" };
		for (int i = 0; i < 5; i++) {
			GameObject button = Obj ("Level" + (i + 1), levels);
			// Buttons are named from 1 but carry zero-based numbers: Level1 gets mainLevelNo 0.
			Add<ChallengeMainLevelButton> (button).mainLevelNo = i;
			typeof (ChallengeLevelScreenScript).GetField ("level" + numbers [i] + "Button").SetValue (levelScreen, Add<UIButton> (button));
			// The sub-level panels are top-level screens under root, not children of the level
			// screen.
			typeof (ChallengeLevelScreenScript).GetField ("subLevel" + (i + 1)).SetValue (levelScreen, Obj ("SubLevels" + (i + 1), null, false));
		}

		GameObject credit = Obj ("BankCredit", null, false);
		Add<BankCreditScreen> (credit).creditScreen = credit;

		ShareScreen shareScreen = Add<ShareScreen> (share);
		shareScreen.shareScreen = share;
		shareScreen.whatsAppScreen = whatsApp;
		shareScreen.fbScreen = Obj ("Facebook", null, false);
		shareScreen.indiaMenuScreen = india;
		shareScreen.pakMenuScreen = pakistan;
		shareScreen.share = sharing;
		GameObject whatsAppBtn = Obj ("whatsAppBtn", share);
		Add<Collider> (whatsAppBtn);
		shareScreen.whatsAppBtn = Add<UIButton> (whatsAppBtn);
		WhatsAppScreen whatsAppScreen = Add<WhatsAppScreen> (whatsApp);
		whatsAppScreen.whatsAppScreen = whatsApp;
		whatsAppScreen.shareScreen = share;
		whatsAppScreen.share = sharing;

		// MainMenuScript is added last to Managers. In the first frame its Start, which picks the
		// screen to show, therefore runs after the other Managers components' Start, because the
		// engine walks components in the order they were added.
		MainMenuScript menu = Add<MainMenuScript> (managers);
		menu.shareScreen = share;
		menu.countrySelectionScreen = countries;
		menu.levelScreen = levels;
		menu.indMenuScreen = india;
		menu.pakMenuScreen = pakistan;
	}

	/// <summary>
	/// MainLevel and Level choose the level data that LevelBaseScript reads. The HUD, pause,
	/// settings, victory, story and blast objects start off, and the scripts turn them on.
	/// </summary>
	static void BuildGameScene () {
		GameObject cameraObj = Obj ("MainCamera", null);
		cameraObj.transform.position = new Vector3 (0f, 1f, -10f);
		Camera camera = Add<Camera> (cameraObj);
		CameraShake shake = Add<CameraShake> (cameraObj);
		// Disabled before root wakes, so its OnEnable, which records the rest position, waits
		// until something enables the shake.
		shake.enabled = false;

		GameObject levelObj = Obj ("Level", null);
		LevelBaseScript level = Add<LevelBaseScript> (levelObj);
		level.mainLevelNo = MainLevel;
		level.levelNo = Level;
		level.hud = Obj ("HUD", null, false);
		level.pauseBtn = Obj ("PauseBtn", level.hud);

		GameObject pause = Obj ("Pause", null, false);
		PauseScreen pauseScreen = Add<PauseScreen> (pause);
		level.pauseScreen = pauseScreen;
		pauseScreen.pauseScreen = pause;
		pauseScreen.settingScreen = Obj ("Settings", null, false);
		GameObject target = Obj ("TargetLabel", pause);
		pauseScreen.targetLable = Add<UILabel> (target);
		pauseScreen.targetLocalization = Add<UILocalize> (target);

		GameObject victory = Obj ("Victory", null, false);
		VictoryScreen victoryScreen = Add<VictoryScreen> (victory);
		victoryScreen.victoryScreen = victory;
		victoryScreen.storyScreen = Obj ("Story", null, false);
		victoryScreen.level = level;
		// Three rows each get a left label and an objective label carrying UILocalize, filling
		// both arrays index by index.
		victoryScreen.leftLables = new UILabel[3];
		victoryScreen.objectivesList = new UILabel[3];
		for (int i = 0; i < 3; i++) {
			GameObject row = Obj ("Row" + i, victory);
			victoryScreen.leftLables [i] = Add<UILabel> (Obj ("Left", row));
			GameObject objective = Obj ("Objective", row);
			victoryScreen.objectivesList [i] = Add<UILabel> (objective);
			Add<UILocalize> (objective);
		}

		GameObject intro = Obj ("Intro", null);
		StartingAnimation startingAnimation = Add<StartingAnimation> (intro);
		startingAnimation.blastEffect = Obj ("BlastEffect", intro, false);
		startingAnimation.cameraShake = shake;
		// The object names match StartingAnimation's field names, so GetField (sources [i]) finds
		// the field each audio source goes into.
		string[] sources = { "animationAudioSource", "bgAudioSource", "airplaneAudioSource" }, clips = { "IntroSound", "BackgroundMusic", "Airplane" };
		for (int i = 0; i < 3; i++) {
			AudioSource source = Add<AudioSource> (Obj (sources [i], intro));
			source.clip = new AudioClip { name = clips [i] };
			typeof (StartingAnimation).GetField (sources [i]).SetValue (startingAnimation, source);
		}

		Add<BloodEffect> (Obj ("Blood", null));

		Add<Animator> (Obj ("Hen", null)).gameObject.AddComponent<Hen> ();
		Add<Animator> (Obj ("Goat", null)).gameObject.AddComponent<Goat> ();
		GameObject animalObj = Obj ("Animal", null);
		Add<Animator> (animalObj);
		Add<AudioSource> (animalObj);
		Add<Collider> (animalObj);
		Add<Rigidbody> (animalObj);
		Animal animal = Add<Animal> (animalObj);
		animal.animalType = Animal.AnimalType.Hen;
		animal.audioClip = new AudioClip { name = "AnimalSound" };
		Obj ("HenTrigger", null).tag = "Hen_Trigger";
		Obj ("GoatTrigger", null).tag = "Goat_Trigger";
		Obj ("AnimalTrigger", null).tag = "AnimalTrigger";

		GameObject enemyObj = Obj ("Enemy", null);
		enemyObj.transform.position = new Vector3 (0f, 0f, 20f);
		Add<Animator> (enemyObj);
		EnemyManager enemy = Add<EnemyManager> (enemyObj);
		// These numbers are passed to the EnemyScript that EnemyManager.Start builds.
		enemy.enemyType = 2;
		enemy.subType = 1;
		// The weapon sits on a child and is linked here, so EnemyManager.Start can give it this
		// enemy and its gun.
		enemy.weapon = Add<EnemyWeapon> (Obj ("EnemyWeapon", enemyObj));
		Add<EnemyShatter> (Obj ("Shatter", null, false));

		GameObject tank = Obj ("Tank", null);
		tank.transform.position = new Vector3 (0f, 1f, 10f);
		TankHealthGUI tankBar = Add<TankHealthGUI> (Obj ("TankBar", null));
		tankBar.parentTrans = tank.transform;
		tankBar.cam = camera;
		tankBar.uiCamera = Add<Camera> (Obj ("UICamera", null));

		GameObject text = Obj ("Text3D", null);
		Add<UILabel> (text);
		Fix3dTextCS fix = Add<Fix3dTextCS> (text);
		fix.divide = true;
		fix.maxCharCount = 10;
	}
}
