/// <summary>
/// Wraps the objective array it is given; GetObjectives returns that same array, not a copy.
/// </summary>
public class Objectives {
	private Objective[] objectives;

	public Objectives (Objective[] objectives) {
		this.objectives = objectives;
	}

	public Objective[] GetObjectives () {
		return objectives;
	}
}
