/*
 * Loads each named item from the attached bundle as a GameObject prefab and keeps them in
 * item-list order.
 */
using UnityEngine;

public class PrefabBundle : MainFileSubItemData {
	
	private GameObject[] gameObjList;
	
	public PrefabBundle(string url, int version, string[] itemsList) : base (url, version, itemsList) {
	}
	
	public void GetListOfPrefabFromBundle () {
		// Call only after Bundel is set.
		gameObjList = new GameObject[itemsList.Length];
		for (int i=0; i<itemsList.Length; i++) {
			gameObjList[i] = bundle.Load (itemsList[i], typeof(GameObject)) as GameObject;
		}
	}
	
	public GameObject[] GetListOfObj () {
		return gameObjList;
	}
}
