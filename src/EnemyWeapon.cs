/*
 * An enemy weapon built on WeaponManager's bullet pool. It moves pooled bullets onto the
 * EnemyBullet layer and marks them as non-player with the gun's power. Each StartShooting call
 * spends a round, reports it to currentEnemy (which must already be set), and schedules
 * FireBullet.
 */
using UnityEngine;

public class EnemyWeapon : WeaponManager
{
	EnemyManager _currentEnemy;
	float randomXRot;
	public EnemyManager currentEnemy {
		get {
			return _currentEnemy;
		}
		set {
			_currentEnemy = value;
		}
	}

	public override void InitialiseWeapon ()
	{
		// Initialise the gun
		Initialise ();
		for (int i = 0; i < bulletList.Count; i++) {
			bulletList [i].layer = LayerMask.NameToLayer ("EnemyBullet");
		}
	}
	protected override void SetBulletPower ()
	{
		for (int i = 0; i < bulletList.Count; i++) {
			Bullet bulletScriptObj = bulletList [i].GetComponent<Bullet> ();
			bulletScriptObj.power = gun.getItemPower();
			bulletScriptObj.isPlayerBullet = false;
		}
	}
	
	public override void StartShooting ()
	{
		// The decrement comes before the checks: with 1 round left, ammo becomes 0, the <= 0 test
		// cancels, and nothing fires; at 0, it becomes -1 and the outer test skips.
		currentAmmo--;
		currentEnemy.SetAmmo(currentAmmo);
		// Check if have bullet to fire
		if (currentAmmo >= 0) {
			
			if (currentEnemy.getAnim ().GetBool ("isHit") || currentAmmo <= 0) {
				CancelInvoke ("FireBullet");
			}
			else {
				// Shoot with some deley
				Invoke ("FireBullet", 0.01f);
			}
		}
	}
	
	public override void RefillAmmo ()
	{
		currentAmmo = maxAmmo;
		currentEnemy.SetAmmo(currentAmmo);
	}

	protected override void FireBullet ()
	{
		// Iterate the list and check if there are inactive ones.
		for (int i = 0; i < bulletList.Count; i++) {
			if (!bulletList [i].activeInHierarchy) {
				bulletRotation = bulletSpawnPoint.rotation;
				bulletList [i].transform.position = bulletSpawnPoint.position;
				
				// Yaw varies within ±3 degrees of the spawn point's yaw for spread, while pitch
				// and roll are kept.
				float randomYRot = Random.Range (bulletRotation.eulerAngles.y - 3f, bulletRotation.eulerAngles.y + 3f);
				
				bulletList [i].transform.eulerAngles = new Vector3 (bulletRotation.eulerAngles.x, randomYRot, bulletRotation.eulerAngles.z);
				
				// Enable the bullet
				bulletList [i].SetActive (true);
				// Play the muzzle effect
				muzzleFlash.SetActive (true);
				// Only one bullet fires per call; if every pooled bullet is active, nothing fires.
				break;
			}
		}
	}
	
}
