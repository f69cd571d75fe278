/*
 * Save writes any object as JSON under a PlayerPrefs key and flushes PlayerPrefs at once. Load
 * gives default (T), which is null for classes, when the key is missing; otherwise it deserializes
 * the stored text.
 */
using UnityEngine;
using Newtonsoft.Json;

public class PPSerialization {
	private static PPSerialization instance;

	public static PPSerialization GetInstance () {
		if (instance == null) {
			instance = new PPSerialization ();
		}
		return instance;
	}

	public void Save (string tag, object obj) {
		PlayerPrefs.SetString (tag, JsonConvert.SerializeObject (obj));
		PlayerPrefs.Save ();
	}

	public T Load<T> (string tag) {
		if (!PlayerPrefs.HasKey (tag)) {
			return default (T);
		}
		return JsonConvert.DeserializeObject<T> (PlayerPrefs.GetString (tag));
	}
}
