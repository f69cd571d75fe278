/// <summary>
/// A Target with a time value, read through GetTargetTime.
/// </summary>
public class TankTimerTarget : Target {
	public int time;

	public int GetTargetTime () {
		return time;
	}
}
