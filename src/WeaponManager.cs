/*
 * A base for weapons. A subclass's InitialiseWeapon calls Initialise once gun is set; the subclass
 * then sets bullet power, shoots, fires and refills.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class WeaponManager : MonoBehaviour {
	public GunStore gun;
	public List<GameObject> bulletList;
	public int currentAmmo;
	public int maxAmmo;
	public Quaternion bulletRotation;
	public Transform bulletSpawnPoint;
	public GameObject muzzleFlash;

	/// <summary>
	/// Makes one inactive top-level Bullet object per round of the clip and fills ammo to that
	/// size; a clip of 30 gives 30 bullets with currentAmmo and maxAmmo at 30. SetBulletPower comes
	/// last, so the bullets it sets up already exist.
	/// </summary>
	protected void Initialise () {
		bulletList = new List<GameObject> ();
		for (int i = 0; i < gun.getClipSize (); i++) {
			GameObject bullet = new GameObject ("Bullet");
			bullet.SetActive (false);
			bullet.AddComponent<Bullet> ();
			bulletList.Add (bullet);
		}
		currentAmmo = gun.getClipSize ();
		maxAmmo = gun.getClipSize ();
		SetBulletPower ();
	}

	public abstract void InitialiseWeapon ();
	protected abstract void SetBulletPower ();
	public abstract void StartShooting ();
	public abstract void RefillAmmo ();
	protected abstract void FireBullet ();
}
