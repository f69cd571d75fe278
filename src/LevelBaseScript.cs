/*
 * Holds the main level and sub-level being played. While enabled, it shows the HUD on the
 * start-game and continue events. A pause click sets time scale to 0, fills the pause screen's
 * objectives, shows that screen and hides the HUD.
 */
using UnityEngine;

public class LevelBaseScript : MonoBehaviour {
	public int mainLevelNo;
	public int levelNo;
	public GameObject hud;
	public GameObject pauseBtn;
	public PauseScreen pauseScreen;

	void Start () {
		UIEventListener.Get (pauseBtn).onClick = OnPauseBtnClick;
	}

	void OnEnable () {
		StartingAnimation.OnStartGame += ShowHUD;
		PauseScreen.OnContinueClick += ShowHUD;
	}

	void OnDisable () {
		StartingAnimation.OnStartGame -= ShowHUD;
		PauseScreen.OnContinueClick -= ShowHUD;
	}

	void ShowHUD () {
		hud.SetActive (true);
	}

	void OnPauseBtnClick (GameObject obj) {
		Time.timeScale = 0f;
		pauseScreen.SetObjectiveLable (this);
		pauseScreen.gameObject.SetActive (true);
		hud.SetActive (false);
	}

	public int getMainLevelNo () {
		return mainLevelNo;
	}

	public int getLevelNo () {
		return levelNo;
	}

	/// <summary>
	/// Indexes the current country's main levels by mainLevelNo, then the sub-level by levelNo;
	/// both are zero-based, and out of range throws.
	/// </summary>
	SubLevelData GetLevelData () {
		return CurrentData.GetInstance ().CurrentDataObj.GetData (mainLevelNo, levelNo);
	}

	public Objectives getObjectives () {
		return new Objectives (GetLevelData ().objectives);
	}

	public Target getTarget () {
		return GetLevelData ().target;
	}
}
