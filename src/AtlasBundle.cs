/*
 * Loads every name in the inherited item list from the attached bundle as a UIAtlas and keeps the
 * results for later retrieval.
 */
using UnityEngine;

public class AtlasBundle : MainFileSubItemData {
	private UIAtlas [] atlasList;
	public int l = 0;
	
	public AtlasBundle(string url, int version, string[] itemsList) : base (url, version, itemsList) {
		
	}
	
	public void GetListOfAtlasFromBundle () {
		// Bundel must be set first; slot i holds the atlas loaded for itemsList[i], and each call
		// rebuilds the array.
		atlasList = new UIAtlas[itemsList.Length];
		
		for (int i=0; i<itemsList.Length; i++) {
			atlasList[i] = bundle.Load (itemsList[i], typeof(UIAtlas)) as UIAtlas;
		}
	}
	
	public UIAtlas[] GetAtlasList () {
		return atlasList;
	}
}
