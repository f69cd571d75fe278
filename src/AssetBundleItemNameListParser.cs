/// <summary>
/// Keeps one shared instance, created on the first GetInstance call; it holds no data.
/// </summary>
public class AssetBundleItemNameListParser {
	private static AssetBundleItemNameListParser instance;

	public static AssetBundleItemNameListParser GetInstance () {
		if (instance == null) {
			instance = new AssetBundleItemNameListParser ();
		}
		return instance;
	}
}
