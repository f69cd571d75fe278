/// <summary>
/// The states a character's animation can be in, from idle through shooting and reloading to being
/// hit and dying.
/// </summary>
public enum CharacterAnimationState {
	Idle,
	Defend,
	Run,
	ShootSitPos,
	ShootSitShake,
	ShootStandPos,
	ShootStandShake,
	Reload,
	Hit,
	Die
}
