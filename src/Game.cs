/// <summary>
/// Static flags and counters shared across scenes, such as the screen to return to from the store
/// and whether the game is over.
/// </summary>
public static class Game {
	public static TypeOfScreen SCREEN_TO_GO_BACK_FROM_STORE;
	public static bool IS_ASSET_LOADED;
	public static int COUNT;
	public static int VIDEO_AD_COUNT;
	public static bool isGameOver;
	public static int SCREEN_TO_CHANGE;
	public static bool isChallengeMap;
}
