/// <summary>
/// Keeps one shared instance, created on the first GetInstance call; it holds no state.
/// </summary>
public class MyInAppManager {
	private static MyInAppManager instance;

	public static MyInAppManager GetInstance () {
		if (instance == null) {
			instance = new MyInAppManager ();
		}
		return instance;
	}
}
