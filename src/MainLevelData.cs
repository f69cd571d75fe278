/*
 * A main level as its list of sub-levels. It counts as completed when every sub-level has its
 * first star, which is true for an empty list.
 */
using System.Collections.Generic;

public class MainLevelData : List<SubLevelData> {
	public bool LeveCompletedStatus {
		get {
			return TrueForAll (level => level.StarsAcived [0]);
		}
	}
}
