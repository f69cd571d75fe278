/*
 * Holds one enemy's combat settings. The constructor maps an integer type code to EnemyType and
 * stores the flags, then setAIPower derives the damage, the shoot count and the gun. The string
 * constants are key names; nothing in this class reads them.
 */
using UnityEngine;

public class EnemyScript : CharacterScript
{
	public const string ENEMY = "enemy";
	public const string ENEMY_TYPE = "type";
	public const string SUB_TYPE = "subtype";
	public const string PLAYER_TARGET = "isPlayerTarget";
	public const string ROOF = "isRoofEnemy";

	private EnemyType enemyType;
	private int subType;
	private int damagePower;
	private int shootCount;
	
	private bool isDeadByHeadShot;
	
	private bool _isPlayerTarget;
	
	private bool _isRoofEnemy;
	
	public EnemyScript (int enemyType, int subType, Vector3 initialPosition, bool isPlayerTarget, bool isRoofEnemy, SwitchPositionScript[] switchPositions) : base(initialPosition, switchPositions)
	{
		this.enemyType = getEnemyType(enemyType);
		this.subType = subType;
		_isPlayerTarget = isPlayerTarget;
		_isRoofEnemy = isRoofEnemy;
		
		// This must run after subType is assigned, because setAIPower reads it to choose the gun.
		setAIPower (this.enemyType);
	}

	// The AI have different power
	private void setAIPower (EnemyType type)
	{
		// Set default value
		switch (type) {
		// Unknown types share this branch. Heavier armour trades shots for damage: 5/15, 10/10,
		// 15/5 (damage/shoot count).
		case EnemyType.NoHelemtNoJacket:
		default:
			damagePower = 5;
			shootCount = 15;
			break;
		case EnemyType.WithHelmetNoJacket:
			damagePower = 10;
			shootCount = 10;
			break;
		case EnemyType.WithHelmetWithJacket:
			damagePower = 15;
			shootCount = 5;
			break;
		}

		// Subtype 2 gets a machine gun that passes the fixed value 33 where the rifle passes
		// damagePower, so its value does not depend on enemy type.
		if (getEnemySubType () == 2) {
			gun = new GunStore (GunType.MachineGun, "MAC 10", 1, "MAC 10", "MAC 10", 0, false, 33, 30, 41, 10, 1, 10, "MAC");	
		} else {
			gun = new GunStore (GunType.Rifle, "Ishapore 2A1", 1, "Ishapore 2A1", "Ishapore 2A1", 0, false, damagePower, 10, 20, 10, 1, 25, "Ishapore");
		}
	}

	public EnemyType GetEnemyType ()
	{
		return enemyType;
	}

	public int getEnemySubType ()
	{
		return subType;
	}

	public int getDamagePower ()
	{
		return damagePower;
	}
	
	public int getShootCount ()
	{
		return shootCount;
	}
	
	public bool isTargetPlayer {
		get {
			return _isPlayerTarget;
		}
		set {
			_isPlayerTarget = value;
		}
	}

	public bool getIsRoofEnemy ()
	{
		return _isRoofEnemy;
	}

	private EnemyType getEnemyType (int type)
	{
		// Codes 1 to 3 map in order, and any other value, including 0, falls back to
		// NoHelemtNoJacket.
		switch (type) {
		case 1:
			return EnemyType.NoHelemtNoJacket;
		case 2:
			return EnemyType.WithHelmetNoJacket;
		case 3:
			return EnemyType.WithHelmetWithJacket;
		default:
			return EnemyType.NoHelemtNoJacket;
		}
	}

	public bool HeadShot {
		get {
			return isDeadByHeadShot;
		}
		set {
			isDeadByHeadShot = value;
		}
	}
}
