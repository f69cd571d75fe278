/// <summary>
/// What a level's target asks for: its type and its reward, given as a grenade count, a
/// coins-or-not flag and an amount.
/// </summary>
public class Target {
	public TypeOfTarget type;
	public int grenades;
	public bool coin;
	public int reward;

	public TypeOfTarget GetTargetType () {
		return type;
	}

	public int GetNoOfGrenades () {
		return grenades;
	}

	public bool GetIsRewardInCoin () {
		return coin;
	}

	public int GetRewardValue () {
		return reward;
	}
}
