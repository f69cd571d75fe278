/*
 * Treats a challenge main level as a list of its sub-levels. SetChallengeMainLevelData must run
 * before GetScore: it takes the unlock status from the first sub-level, which throws on an empty
 * list, and sums the scores.
 */
using System.Collections.Generic;

public class ChallengeMainLevelData : List<SubLevelData> {
	public bool LeveUnlockStatus;
	private int score;

	public void SetChallengeMainLevelData () {
		LeveUnlockStatus = this [0].unlocked;
		score = 0;
		foreach (SubLevelData level in this) {
			score += level.score;
		}
	}

	public int GetScore () {
		return score;
	}
}
