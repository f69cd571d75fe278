/// <summary>
/// Screen kinds, held for example in Game.SCREEN_TO_GO_BACK_FROM_STORE; the only value is
/// CHALLENGE_LEVEL.
/// </summary>
public enum TypeOfScreen {
	CHALLENGE_LEVEL
}
