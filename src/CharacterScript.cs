using UnityEngine;

public class CharacterScript {
	public GunStore gun;
	protected Vector3 initialPosition;
	protected SwitchPositionScript[] switchPositions;

	public CharacterScript (Vector3 initialPosition, SwitchPositionScript[] switchPositions) {
		this.initialPosition = initialPosition;
		this.switchPositions = switchPositions;
	}
}
