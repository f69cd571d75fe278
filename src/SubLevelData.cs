/*
 * Saved state of one sub-level. Its stars serialize as "stars" and start as three false entries.
 */
using Newtonsoft.Json;

public class SubLevelData {
	public bool unlocked;
	public int score;
	[JsonProperty ("stars")]
	public bool[] StarsAcived = new bool[3];
	public Objective[] objectives;
	public TankTimerTarget target;
}
