/*
 * Shows the pause overlay's goal text and handles its three buttons. SetObjectiveLable must be
 * called with the current level first: it stores the level and writes an English label plus a
 * localization key taken from the level's target, or from its second objective when there is no
 * target. Whenever UILocalize raises OnPauseTextSet while this screen is enabled, SetText appends
 * the numeric part to the label. Continue and back hide the overlay, raise OnContinueClick and
 * restore normal time scale, and menu goes to the screens scene through the loading scene.
 */
using UnityEngine;

public class PauseScreen : ScreenScript {
	public delegate void ContinueClick ();
	/// <summary>
	/// Raised by both the Continue button and back press, after the overlay is hidden and before
	/// time scale is restored.
	/// </summary>
	public static event ContinueClick OnContinueClick;

	public UILabel targetLable;
	public UIButton continueBtn;
	public UIButton settingBtn;
	public UIButton menuBtn;
	
	public GameObject pauseScreen;
	public GameObject settingScreen;

	/// <summary>
	/// Stored by SetObjectiveLable and read by SetText, so it must be set before OnPauseTextSet is
	/// raised.
	/// </summary>
	LevelBaseScript level;
	public UILocalize targetLocalization;
	public Fix3dTextCS arabicSupport;
	// Use this for initialization
	void Start () {
		// Assigning to onClick replaces any delegate already on each listener rather than adding
		// to it.
		UIEventListener.Get(continueBtn.gameObject).onClick = OnContinueBtnClick;
		UIEventListener.Get(settingBtn.gameObject).onClick = OnSettingBtnClick;
		UIEventListener.Get(menuBtn.gameObject).onClick = OnMenuBtnClick;
	}

	void OnEnable () {
		UILocalize.OnPauseTextSet += SetText;
	}
	void OnDisable () {
		UILocalize.OnPauseTextSet -= SetText;
	}

	public void SetObjectiveLable (LevelBaseScript level) {
		this.level = level;
		Target target = level.getTarget ();
		if (target != null) {
			SetTarget (target);
		} else {
			// Index 1 is the second objective; when the level has no target, that objective is the
			// one shown.
			SetObjective (level.getObjectives ().GetObjectives () [1]);
		}
	}
	/// <summary>
	/// Maps each target type to English text and a localization key; a type not listed leaves both
	/// unchanged.
	/// </summary>
	void SetTarget (Target target) {
        switch (target.GetTargetType())
        {
            case TypeOfTarget.DESTROY_CANNON:
                targetLable.text = "TARGET : DESTROY CANNON";
                targetLocalization.key = "Current_DESTROY_CANNON";
                break;
            case TypeOfTarget.DIFFUSE_BOMB:
                targetLable.text = "TARGET : DIFFUSE BOMB";
                targetLocalization.key = "Current_DIFFUSE_BOMB";
                break;
            case TypeOfTarget.SAVE_HOSTAGES:
                targetLable.text = "TARGET : SAVE HOSTAGE";
                targetLocalization.key = "Current_SAVE_HOSTAGE";
                break;
            case TypeOfTarget.NO_AIRSTRIKE:
                targetLable.text = "TARGET : DON'T USE AIRSTRIKE";
                targetLocalization.key = "Current_Dont_Airstrike";
                break;
            case TypeOfTarget.NO_SHIELD:
                targetLable.text = "TARGET : DON'T USE SHIELD";
                targetLocalization.key = "Current_Dont_Shield";
                break;
            case TypeOfTarget.NO_MEDICALKIT:
                targetLable.text = "TARGET : DON'T USE MEDICALKIT";
                targetLocalization.key = "Current_Dont_Medical";
                break;
            case TypeOfTarget.TIME:
                // GetTargetTime is divided by 60 to show minutes, for example 180 gives "3 : 00"
                // and 210 gives "3.5 : 00".
                targetLable.text = "TARGET : TARGET TIME  " + ((TankTimerTarget)target).GetTargetTime() / 60f + " : 00";
                targetLocalization.key = "Current_TARGET_TIME3";
                break;
        }
        // Called only after the key has been assigned, so localization uses the key chosen above;
        // the time value is appended after it.
        targetLocalization.OnLocalize();
        if (target.GetTargetType() == TypeOfTarget.TIME)
        {
            targetLable.text += ((TankTimerTarget)target).GetTargetTime() / 60f + " : 00";
        }
    }
	/// <summary>
	/// Objective counterpart of SetTarget; for TIME only the key is set and the label keeps its
	/// previous text.
	/// </summary>
	void SetObjective (Objective obj) {
        switch (obj.GetObjectiveType())
        {
            case TypeOfObjective.BAZOOKA:
                targetLable.text = "OBJECTIVE : " + obj.GetTargetValue() + " BAZOOK KILLS";
                targetLocalization.key = "Current_BAZOOK_KILLS";
                break;
            case TypeOfObjective.GRENADE:
                targetLable.text = "OBJECTIVE : " + obj.GetTargetValue() + " GRENADE KILLS";
                targetLocalization.key = "Current_GRENADE_KILLS";
                break;
            case TypeOfObjective.HEAD_SHOTS:
                targetLable.text = "OBJECTIVE : " + obj.GetTargetValue() + " HEAD SHOT";
                targetLocalization.key = "Current_HEAD_SHOTS";
                break;
            case TypeOfObjective.HEALTH:
                targetLable.text = "OBJECTIVE : " + obj.GetTargetValue() + "% HEALTH";
                targetLocalization.key = "Current_HEALTH";
                break;
            case TypeOfObjective.TIME:
                targetLocalization.key = "Current_OBJECTIVE_TIME3";
                break;
            case TypeOfObjective.USE_RIFEL_ONLY:
                targetLable.text = "OBJECTIVE : USE RIFLE ONLY";
                targetLocalization.key = "Current_USE_RIFLE_ONLY";
                break;
        }

    }

	/// <summary>
	/// Appends to whatever text the label already holds. For example, a HEALTH objective with value
	/// 80 gets " 80" added, and a TIME objective with value 3 gets " 3 :00".
	/// </summary>
	void SetText () {
		Target target = level.getTarget ();
		if (target != null) {
			if (target.GetTargetType () == TypeOfTarget.TIME) {
				targetLable.text += ((TankTimerTarget)target).GetTargetTime() / 60f + " : 00";
			}
		} else {
			Objective obj = level.getObjectives ().GetObjectives()[1];
			if (obj.GetObjectiveType () == TypeOfObjective.TIME) {
	
				targetLable.text += " "+ obj.GetTargetValue ();
				targetLable.text += " :00";
			} else {
				targetLable.text += " "+ obj.GetTargetValue ();
			}
		}

	}

	void OnContinueBtnClick (GameObject go) {
		pauseScreen.SetActive (false);
        OnContinueClick();
        Time.timeScale = 1f;
	}

	void OnSettingBtnClick (GameObject go) {
		settingScreen.SetActive (true);
		pauseScreen.SetActive (false);
	}

	void OnMenuBtnClick (GameObject go) {
		// Game.COUNT is incremented on each return to the menu, as it is when the victory screen
		// is dismissed.
		Game.COUNT++;
		// Time.timeScale is global and persists into the next scene, so it is reset to 1 before
		// loading.
		Time.timeScale = 1f;
		LoadingScript.sceenName = "ScreensScene";
		Application.LoadLevel ("LoadingScene");
		// The screens scene is given 3 after a challenge map and 1 otherwise through the static
		// Game.SCREEN_TO_CHANGE.
		if (Game.isChallengeMap) {
			Game.SCREEN_TO_CHANGE = 3;
		} else {
			Game.SCREEN_TO_CHANGE = 1;
		}
	}
	/// <summary>
	/// Back press behaves the same as the Continue button.
	/// </summary>
	public override void OnBackPress () {
		pauseScreen.SetActive (false);
		OnContinueClick();
        Time.timeScale = 1f;
    }
}
