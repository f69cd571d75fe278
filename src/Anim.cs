/*
 * Maps each CharacterAnimationState to a clip name and plays that clip on a legacy Animation
 * component. PlayAnimation looks names up through GetAnimation, so every clip named there must
 * exist in the Animation passed in. Several states share one clip, and the Defend clip is played
 * in reverse.
 */
using UnityEngine;

/// <summary>
///  This class is responsible for character animation
/// </summary>
public class Anim {

	/// <summary>
	/// Gets the animation for a specific state of character
	/// </summary>
	/// <returns>The animation.</returns>
	/// <param name="charAnimationState">Char animation state.</param>
	public string GetAnimation(CharacterAnimationState charAnimationState)
	{
		// Idle, Run, Reload and Hit all resolve to the same clip; any state not listed here gives
		// an empty string.
		switch (charAnimationState) {
		//Base layer animations
		case CharacterAnimationState.Idle:
			return "BulletHitSit";
		case CharacterAnimationState.Defend:
			return "StandToSit";
		case CharacterAnimationState.Run:
			return "BulletHitSit";
		case CharacterAnimationState.ShootSitPos:
			return "ShootSitPos";
		case CharacterAnimationState.ShootSitShake:
			return "ShootSitShake";
		case CharacterAnimationState.ShootStandPos:
			return "ShootStandPos";
		case CharacterAnimationState.ShootStandShake:
			return "ShootStandShake";
		case CharacterAnimationState.Reload:
			return "BulletHitSit";
		case CharacterAnimationState.Hit:
			return "BulletHitSit";
		case CharacterAnimationState.Die:
			return "DieSit";

		default:
			return string.Empty;
		}
	}
	
	/// <summary>
	/// This function plays animation for a character when character is in a specific state
	/// </summary>
	/// <param name="thisAnimation">This animation.</param>
	/// <param name="charAnimationState">Char animation state.</param>
	
	public void PlayAnimation(Animation thisAnimation, CharacterAnimationState charAnimationState)
	{
		// Hit and Die fall to the default branch, so this method plays nothing for them.
		switch (charAnimationState) {
		case CharacterAnimationState.Idle:
			// CrossFade blends from whatever is playing into the named clip rather than cutting to
			// it.
			thisAnimation.CrossFade(GetAnimation(CharacterAnimationState.Idle));
			break;
		case CharacterAnimationState.Defend:
			// Speed -1 with the time set to the clip length makes StandToSit run backwards from
			// its last frame; for a 1.2 s clip the time starts at 1.2 and falls toward 0.
			thisAnimation[GetAnimation(CharacterAnimationState.Defend)].speed = -1.0f;
			thisAnimation[GetAnimation(CharacterAnimationState.Defend)].time = thisAnimation[GetAnimation(CharacterAnimationState.Defend)].length;
			thisAnimation.CrossFade(GetAnimation(CharacterAnimationState.Defend));
			break;
		case CharacterAnimationState.Run:
			thisAnimation.CrossFade(GetAnimation(CharacterAnimationState.Run));
			break;

		case CharacterAnimationState.ShootSitPos:
			thisAnimation.CrossFade(GetAnimation(CharacterAnimationState.ShootSitPos));
			break;
		case CharacterAnimationState.ShootSitShake:
			thisAnimation.CrossFade(GetAnimation(CharacterAnimationState.ShootSitShake));
			break;
		case CharacterAnimationState.ShootStandPos:
			thisAnimation.CrossFade(GetAnimation(CharacterAnimationState.ShootStandPos));
			break;
		case CharacterAnimationState.ShootStandShake:
			thisAnimation.CrossFade(GetAnimation(CharacterAnimationState.ShootStandShake));
			break;
		case CharacterAnimationState.Reload:
			thisAnimation.CrossFade(GetAnimation(CharacterAnimationState.Reload));
			break;

		default:
			
			break;
		}
	}
	
}
