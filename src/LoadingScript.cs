/*
 * On Start, loads the scene named in the static sceenName, so a caller sets that field before this
 * scene loads.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour {
	public static string sceenName;
	public static bool isFromVictoryScreen;

	void Start () {
		Application.LoadLevel (sceenName);
	}
}
