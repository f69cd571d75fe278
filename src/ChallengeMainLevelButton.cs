/*
 * Refreshes one challenge main-level button each time it is enabled: mainLevelNo picks the level
 * from the shared data, its unlock state switches between the lock sprite and the play label, and
 * its score fills the label.
 */
using UnityEngine;

public class ChallengeMainLevelButton : MonoBehaviour {

	public GameObject lockSprite;
	public GameObject playLable;
	public UILabel scoreLable;
	public int mainLevelNo;
	Data data;
	ChallengeMainLevelData challengeMainLevel;
	// Use this for initialization
	void Awake () {
		
	}
	void OnEnable () {
		data = CurrentData.GetInstance ().CurrentDataObj;
		challengeMainLevel = data.GetChallengeMainLevelData (mainLevelNo);
		SetChallengeMainLevelButtonData ();
	}
	void SetChallengeMainLevelButtonData () {
		
		// Runs before LeveUnlockStatus and GetScore are read below, so whatever it sets is in
		// place for both.
		challengeMainLevel.SetChallengeMainLevelData ();
		if (challengeMainLevel.LeveUnlockStatus) {
			lockSprite.SetActive (false);
			playLable.SetActive (true);
		} else {
			lockSprite.SetActive (true);
			playLable.SetActive (false);
		}
		scoreLable.text = challengeMainLevel.GetScore ().ToString ();
	}
}
