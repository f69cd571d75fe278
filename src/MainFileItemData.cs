/*
 * Pairs an atlas bundle with a prefab bundle for one item group. The copy constructor shares the
 * same bundle objects rather than duplicating them.
 */
using UnityEngine;

public class MainFileItemData {
	public const string ATLAS="atlas";
	public const string PREFAB="prefab";
	
	protected AtlasBundle atlasData;
	protected PrefabBundle prefabData;
	
	public MainFileItemData(AtlasBundle atlasObj, PrefabBundle prefabObj) {
		atlasData = atlasObj;
		prefabData = prefabObj;
	}
	
	public MainFileItemData(MainFileItemData obj) {
		atlasData = obj.atlasData;
		prefabData = obj.prefabData;
	}
	
	public AtlasBundle GetAtlasData() {
		return atlasData;
	}
	
	public PrefabBundle GetPrefabData() {
		return prefabData;
	}
}
