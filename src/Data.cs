/*
 * One country's progress, serialized under the JSON names shown. The getters index the arrays
 * directly, so a number out of range, or an array never filled, throws.
 */
using UnityEngine;
using Newtonsoft.Json;

public class Data {
	public string name;
	[JsonProperty ("coins")]
	public int Coins;
	[JsonProperty ("dollar")]
	public int Dollar;
	[JsonProperty ("head_shot")]
	public int HeadShot;
	[JsonProperty ("music")]
	public float Music;
	[JsonProperty ("sound")]
	public float Sound;
	[JsonProperty ("main_levels")]
	public MainLevelData[] mainLevels;
	[JsonProperty ("challenge_levels")]
	public ChallengeMainLevelData[] challengeLevels;

	public MainLevelData GetMainLevelData (int mainLevelNo) {
		return mainLevels [mainLevelNo];
	}

	public ChallengeMainLevelData GetChallengeMainLevelData (int mainLevelNo) {
		return challengeLevels [mainLevelNo];
	}

	public SubLevelData GetData (int mainLevelNo, int levelNo) {
		return mainLevels [mainLevelNo] [levelNo];
	}

	public int GetTotalScore () {
		int score = 0;
		foreach (MainLevelData mainLevel in mainLevels) {
			foreach (SubLevelData level in mainLevel) {
				score += level.score;
			}
		}
		foreach (ChallengeMainLevelData mainLevel in challengeLevels) {
			foreach (SubLevelData level in mainLevel) {
				score += level.score;
			}
		}
		return score;
	}

	public int GetTotalMedalsAchived () {
		int medals = 0;
		foreach (MainLevelData mainLevel in mainLevels) {
			foreach (SubLevelData level in mainLevel) {
				// Medals count the true entries of each main-level sub-level's stars, so {true,
				// false, true} adds 2. Unlike the score, challenge levels add no medals.
				medals += System.Array.FindAll (level.StarsAcived, star => star).Length;
			}
		}
		return medals;
	}
}
