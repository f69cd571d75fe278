// Stand-in for the Unity 4 engine (UnityEngine): WWW downloads, asset bundles, caching and PlayerPrefs.
// WWW reads $WWW_ROOT/HOST/PATH when WWW_ROOT is set, else makes a real HTTP GET. An asset bundle here
// is a JSON object of asset name to text. A plain replacement written for this project; it is not Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine {
	public class WWW {
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (5) };
		byte[] bytes = new byte[0];
		AssetBundle bundle;
		public string error;

		public WWW (string url) {
			string root = Environment.GetEnvironmentVariable ("WWW_ROOT");
			try {
				if (root == null) {
					// Blocks until the download ends, so isDone is always true, unlike Unity's
					// WWW, which downloads in the background.
					bytes = client.GetByteArrayAsync (url).Result;
					return;
				}
				Uri uri = new Uri (url);
				string file = Path.Combine (root, uri.Host, uri.AbsolutePath == "/" ? "index.html" : uri.AbsolutePath.Substring (1));
				if (File.Exists (file)) bytes = File.ReadAllBytes (file);
				else error = "404 Not Found";
			} catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
		}

		public bool isDone { get { return true; } }
		public int bytesDownloaded { get { return bytes.Length; } }
		public string text { get { return Encoding.UTF8.GetString (bytes); } }
		public AssetBundle assetBundle { get { return bundle ?? (bundle = new AssetBundle (text)); } }

		/// <summary>
		/// The version is ignored and nothing is cached, unlike Unity.
		/// </summary>
		public static WWW LoadFromCacheOrDownload (string url, int version) { return new WWW (url); }
	}

	public class AssetBundle : Object {
		Dictionary<string, string> assets;

		internal AssetBundle (string json) { assets = JsonSerializer.Deserialize<Dictionary<string, string>> (json); }

		public Object Load (string name, Type type) {
			string text;
			if (assets == null || !assets.TryGetValue (name, out text)) return null;
			if (type == typeof (TextAsset)) return new TextAsset { name = name, text = text };
			if (type == typeof (GameObject)) {
				// A GameObject asset comes back as an empty object named after the asset, not a
				// copy of a real prefab.
				GameObject prefab = new GameObject (name);
				Engine.objects.Remove (prefab);
				return prefab;
			}
			Object asset = (Object)Activator.CreateInstance (type);
			asset.name = name;
			return asset;
		}

		public void Unload (bool unloadAllLoadedObjects) { assets = null; }
	}

	public static class Caching {
		public static bool ready { get { return true; } }
	}

	public static class PlayerPrefs {
		static Dictionary<string, string> prefs;
		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.json"); } }
		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null) prefs = File.Exists (FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (FilePath)) : new Dictionary<string, string> ();
				return prefs;
			}
		}

		public static void SetString (string key, string value) { Prefs [key] = value; }
		public static string GetString (string key) { return HasKey (key) ? Prefs [key] : ""; }
		public static bool HasKey (string key) { return Prefs.ContainsKey (key); }
		public static void DeleteAll () { prefs = new Dictionary<string, string> (); }

		public static void Save () {
			Directory.CreateDirectory (Application.persistentDataPath);
			File.WriteAllText (FilePath, JsonSerializer.Serialize (Prefs));
		}
	}
}
