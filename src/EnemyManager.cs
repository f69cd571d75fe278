/*
 * Awake caches the Animator. Start builds the EnemyScript from the inspector values, then gives
 * the weapon this manager and the enemy's gun before InitialiseWeapon runs. That order lets the
 * weapon read its gun's clip size, so weapon must already be linked.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour {
	public int enemyType;
	public int subType;
	public bool isPlayerTarget;
	public bool isRoofEnemy;
	public SwitchPositionScript[] switchPositions;
	public EnemyWeapon weapon;
	public EnemyScript enemy;
	public int ammo;
	private Animator anim;

	void Awake () {
		anim = GetComponent<Animator> ();
	}

	void Start () {
		enemy = new EnemyScript (enemyType, subType, transform.position, isPlayerTarget, isRoofEnemy, switchPositions);
		weapon.currentEnemy = this;
		weapon.gun = enemy.gun;
		weapon.InitialiseWeapon ();
	}

	public void SetAmmo (int ammo) {
		this.ammo = ammo;
	}

	public Animator getAnim () {
		return anim;
	}
}
