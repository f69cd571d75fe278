/*
 * Holds a character's gun in the public gun field, for other code to read and set.
 */
using UnityEngine;

public class CharacterScript {
	public GunStore gun;

	public CharacterScript (Vector3 initialPosition, SwitchPositionScript[] switchPositions) {
	}
}
