/*
 * Loads each named item from the attached bundle as a Texture and keeps the results index-aligned
 * with the item list.
 */
using UnityEngine;

public class TextureBundle : MainFileSubItemData {
	private Texture[] textureList;
	
	public TextureBundle(string url, int version, string[] itemsList) : base (url, version, itemsList) {
		
	}
	
	public void GetListOfTextureFromBundle () {
		textureList = new Texture[itemsList.Length];
		
		for (int i=0; i<itemsList.Length; i++) {
			textureList[i] = bundle.Load (itemsList[i], typeof(Texture)) as Texture;
		}
	}
	
	/// <summary>
	/// Returns null until GetListOfTextureFromBundle has run.
	/// </summary>
	public Texture[] GetTextureList () {
		return textureList;
	}
}
