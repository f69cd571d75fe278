/// <summary>
/// Describes a gun from its constructor arguments. getItemPower and getClipSize give back the power
/// and clip size passed in.
/// </summary>
public class GunStore {
	private int power;
	private int clipSize;

	public GunStore (GunType gunType, string itemName, int level, string displayName, string description, int price, bool isPurchased, int power, int clipSize, int range, int accuracy, int quantity, int reloadTime, string spriteName) {
		this.power = power;
		this.clipSize = clipSize;
	}

	public int getItemPower () {
		return power;
	}

	public int getClipSize () {
		return clipSize;
	}
}
