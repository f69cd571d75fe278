/*
 * Base descriptor for a downloadable bundle: URL, cache version and item names, plus the
 * AssetBundle that subclasses load items from once a caller sets Bundel.
 */
using UnityEngine;

public class MainFileSubItemData {
	public const string VERSION="version";
	public const string URL="url";
	public const string ITEM_LIST="item_list";
	
	protected string url;
	protected int version;
	protected string[] itemsList;
	
	protected AssetBundle bundle;
	
	public MainFileSubItemData (string url, int version, string[] itemsList) {
		this.url = url;
		this.version = version;
		this.itemsList = itemsList;
	}
	
	/// <summary>
	/// This is a shallow copy, so both instances share the same itemsList array.
	/// </summary>
	public MainFileSubItemData (MainFileSubItemData obj) {
		url = obj.url;
		version = obj.version;
		itemsList = obj.itemsList;
	}
	
	public AssetBundle Bundel{
		get {
			return bundle;
		}
		set {
			bundle = value;
		}
	}
	
	
	/* GET */
	public string GetUrl () {
		return url;	
	}
	
	public int GetVersion () {
		return version;	
	}
	
	public string[] GetItemsList () {
		return itemsList;	
	}
}
