/*
 * Reads every named TextAsset from the attached bundle and keeps the text of each as a string
 * array, in item-list order.
 */
using UnityEngine;

public class JsonBundle : MainFileSubItemData {
	private string[] jsonFileList;
	
	public JsonBundle(string url, int version, string[] itemsList) : base (url, version, itemsList) {
		
	}
	
	public void GetListOfFilesFromBundle () {
		// Bundel must be assigned before this runs; GetFileList returns null until it has.
		jsonFileList = new string[itemsList.Length];
		
		TextAsset file;
		
		for (int i=0; i<itemsList.Length; i++) {
			file = bundle.Load (itemsList[i], typeof(TextAsset)) as TextAsset;
			jsonFileList[i] = file.text;
		}
	}
	
	public string[] GetFileList () {
		return jsonFileList;
	}
}
