using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Resets the engine, the saved data and the game's statics, and drives the host as a player would.</summary>
public abstract class GameTest {
	protected static readonly string Server = FindServer ();

	protected GameTest () {
		Environment.SetEnvironmentVariable ("WWW_ROOT", Server);
		Environment.SetEnvironmentVariable ("UNITY_PERSISTENT_DATA_PATH", Path.Combine (Path.GetTempPath (), "war-shooter-tests"));
		Environment.SetEnvironmentVariable ("WHATSAPP_INSTALLED", null);
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		Restart ();
		Time.timeScale = 1f;
	}

	/// <summary>What a new start of the program forgets: the loaded data and the game's statics.</summary>
	protected static void Restart () {
		Forget<CurrentData> ();
		foreach (FieldInfo f in typeof (Game).GetFields ()) f.SetValue (null, Activator.CreateInstance (f.FieldType));
	}

	static string FindServer () {
		string dir = AppContext.BaseDirectory;
		while (!Directory.Exists (Path.Combine (dir, "stubs", "server"))) dir = Path.GetDirectoryName (dir);
		return Path.Combine (dir, "stubs", "server");
	}

	/// <summary>Points WWW at a server that holds only the given files of the stand-in server.</summary>
	protected static void ServeOnly (params string[] files) {
		string root = Directory.CreateTempSubdirectory ("war-shooter-server-").FullName;
		foreach (string file in files) {
			Directory.CreateDirectory (Path.GetDirectoryName (Path.Combine (root, file)));
			File.Copy (Path.Combine (Server, file), Path.Combine (root, file));
		}
		Environment.SetEnvironmentVariable ("WWW_ROOT", root);
	}

	protected static void Forget<T> () { typeof (T).GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null); }

	protected static CurrentData Data { get { return CurrentData.GetInstance (); } }

	protected static GameObject Find (string path) { return Host.Find (path); }

	protected static bool Shown (string path) { return Find (path).activeInHierarchy; }

	protected static string Label (string path) { return Find (path).GetComponent<UILabel> ().text; }

	protected static void Run (params string[] commands) {
		foreach (string command in commands) Assert.Equal ("", Host.Command (command));
		Assert.Empty (Engine.Errors);
	}

	/// <summary>The start-up scene online, up to the moment the menu scene is loaded.</summary>
	protected static void StartGame () {
		Host.Load ("StartScene");
		Host.Frames (3);
	}

	protected static void OpenMenu (string country = "indiaBtn") {
		StartGame ();
		Host.Frames (12);
		Run ("click " + country);
	}

	protected static void LoadLevel (int mainLevel, int level) {
		OpenMenu ();
		Host.MainLevel = mainLevel;
		Host.Level = level;
		Host.Load ("GameScene");
		Host.Frames (1);
	}

	protected static void Play (int mainLevel, int level) {
		LoadLevel (mainLevel, level);
		Run ("send Intro OnAnimationEnd");
	}
}
