/*
 * A marker component with no behaviour, listed as positions by EnemyManager and CharacterScript.
 */
using UnityEngine;

public class SwitchPositionScript : MonoBehaviour {
}
