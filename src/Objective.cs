/// <summary>
/// One level objective: its type, its target value, and a reward given as a grenade count, a
/// coins-or-not flag and an amount, each read through a getter.
/// </summary>
public class Objective {
	public TypeOfObjective type;
	public float value;
	public int grenades;
	public bool coin;
	public int reward;

	public TypeOfObjective GetObjectiveType () {
		return type;
	}

	public float GetTargetValue () {
		return value;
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
