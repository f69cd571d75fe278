/// <summary>
/// The gun kinds: rifle or machine gun.
/// </summary>
public enum GunType {
	Rifle,
	MachineGun
}
