/*
 * Fills the victory results panel for a finished level and handles leaving it. SetScreen is the
 * entry point. ResetScreen hides the reward icons and summary panels, then CheckForObjectives and
 * CheckForeTarget write the row captions and localization keys and store objectives and target in
 * fields. SetData then uses those fields and the saved star flags to show each earned row's reward
 * and add it to the grenade, coin and dollar totals. Row 0 is victory, row 1 is the level's target
 * when it has one and otherwise its second objective, and row 2 is the remaining objective.
 * Continue or back opens the story screen once all five main levels are complete, and otherwise
 * reloads the screens scene through the loading scene.
 */
using UnityEngine;

public class VictoryScreen : ScreenScript {
	public GameObject continueBtn;
	public GameObject storyScreen;
	public GameObject victoryScreen;
	/// <summary>
	/// leftLables index 1 receives the target caption; objectivesList holds one caption per row,
	/// indexed 0 to 2.
	/// </summary>
	public UILabel[] leftLables;
	public UILabel[] objectivesList;
    public UISprite victoryStar;
	public UILabel victoryReawrd;
	public GameObject grenadeVictoryReward;
	public UILabel grenadeVictoryLable;
	public GameObject weaponVictoryReward;
	public GameObject dollarVictoryReward;
	public GameObject coinVictoryReward;
	public GameObject plusVictoryReward;

	//Star 2
	public GameObject onjective1;
    public UISprite objective1Star;
	public UILabel obj1RewardLable;
	public GameObject grenadeObj1Reward;
	public UILabel grenadeObj1Lable;
	public GameObject weaponObj1Reward;
	public GameObject plusObj1Reward;
	public GameObject dollarObj1Reward;
	public GameObject coinObj1Reward;
	//Star 3
	public GameObject objective2;
    public UISprite objective2Star;
	public UILabel obj2ReawrdLable;
	public GameObject grenadeObj2Reward;
	public UILabel grenadeObj2Lable;
	public GameObject weaponObj2Reward;
	public GameObject plusObj2Reward;
	public GameObject dollarObj2Reward;
	public GameObject coinObj2Reward;

	// game summry
	public GameObject GCD;
	public GameObject GC;
	public GameObject GD;
	public GameObject CD;
	public GameObject C;
	public GameObject D;

	public UILabel GCDGrenadeLable;
	public UILabel GCDCoinLable;
	public UILabel GCDDollarLable;

	public UILabel GCGrenadeLable;
	public UILabel GCCoinLable;

	public UILabel GDGrenadeLable;
	public UILabel GDDollarLable;

	public UILabel CDCoinLable;
	public UILabel CDDollarLable;

	public UILabel CCoinLable;
	public UILabel DDollarLable;
	public GameObject plusAndRewardType;

	/// <summary>
	/// Must be assigned before SetScreen is called, since every step reads it.
	/// </summary>
	public LevelBaseScript level;
	public int time;
	/// <summary>
	/// Totals are zeroed at the start of SetData and summed across the earned rows.
	/// </summary>
	int totalGrenade;
	int totalCoin;
	int totalDollar;
	/// <summary>
	/// Filled by CheckForObjectives and CheckForeTarget; SetData reads both, so those checks must
	/// run before it.
	/// </summary>
	Objective[] objectives;
	Target target;
	// Use this for initialization
	void Start () {
		
		UIEventListener.Get (continueBtn).onClick = OnVictoryContinueClick;
	}
	void Awake () {
	}
	/// <summary>
	/// Order matters: ResetScreen first so icons from an earlier showing are hidden, and
	/// SetLableName before SetData because SetData reads the objectives and target fields that
	/// SetLableName fills.
	/// </summary>
	public void SetScreen () {
		ResetScreen ();
		SetLableName ();
		SetData ();
	}

	void SetLableName () {
		CheckForObjectives ();
		CheckForeTarget ();
	}
	void OnVictoryContinueClick (GameObject gameObj) {
        // Both counters rise each time the results are dismissed, whichever branch follows.
        Game.COUNT++;
        Game.VIDEO_AD_COUNT++;
        // Only when every main level is complete does the story screen replace this one; otherwise
        // a scene load follows.
        if (IsGameCompleted ()) {
			storyScreen.SetActive (true);
			victoryScreen.SetActive (false);
		} else {
            Game.isGameOver = false;
            Game.SCREEN_TO_CHANGE = 1;
            LoadingScript.sceenName = "ScreensScene";
			LoadingScript.isFromVictoryScreen = true;
			Application.LoadLevel("LoadingScene");
			// Time.timeScale is global and carries into the loaded scene, so it is reset to 1
			// here.
			Time.timeScale = 1f;
		}
	}
	//set lable names
	void CheckForObjectives () {
		objectives  = level.getObjectives ().GetObjectives ();
		UILocalize localize;
		int index = 0;
		// Row and objective index differ when a target exists. Row 1 is skipped (CheckForeTarget
		// fills it), so objectives[0] goes to row 0 and objectives[1] to row 2, and only two
		// objectives are read. Without a target, objectives[i] fills row i.
		for (int i = 0; i < 3; i++) {
			if (i == 1 && level.getTarget () != null) {
				continue;
			}
            switch (objectives[index].GetObjectiveType())
            {
                case TypeOfObjective.VICTORY:
                    objectivesList[i].text = "VICTORY";
                    localize = objectivesList[i].GetComponent<UILocalize>();
                    localize.key = "VICTORY";
                    break;
                case TypeOfObjective.HEALTH:
                    objectivesList[i].text = objectives[index].GetTargetValue() + "% HEALTH";
                    localize = objectivesList[i].GetComponent<UILocalize>();
                    localize.key = "HEALTH";
                    break;
                case TypeOfObjective.HEAD_SHOTS:
                    objectivesList[i].text = objectives[index].GetTargetValue() + " HEAD SHOT";
                    localize = objectivesList[i].GetComponent<UILocalize>();
                    localize.key = "HEAD_SHOTS";
                    break;
                case TypeOfObjective.GRENADE:
                    objectivesList[i].text = objectives[index].GetTargetValue() + " GRENADE KILLS";
                    localize = objectivesList[i].GetComponent<UILocalize>();
                    localize.key = "GRENADE_KILLS";
                    break;
                case TypeOfObjective.BAZOOKA:
                    objectivesList[i].text = objectives[index].GetTargetValue() + " BAZOOK KILLS";
                    localize = objectivesList[i].GetComponent<UILocalize>();
                    localize.key = "BAZOOK_KILLS";
                    break;
                case TypeOfObjective.USE_RIFEL_ONLY:
                    objectivesList[i].text = "USE RIFLE ONLY";
                    localize = objectivesList[i].GetComponent<UILocalize>();
                    localize.key = "USE_RIFLE_ONLY";
                    break;
                case TypeOfObjective.TIME:
                    objectivesList[i].text = "TARGET TIME " + objectives[index].GetTargetValue() + " :00";
                    localize = objectivesList[i].GetComponent<UILocalize>();
                    // A value of 3 selects TARGET_TIME3 and 3.5 selects TARGET_TIME35; any other
                    // value leaves the key as it was.
                    if (objectives[index].GetTargetValue() == 3)
                    {
                        localize.key = "TARGET_TIME3";
                    }
                    else if (objectives[index].GetTargetValue() == 3.5f)
                    {
                        localize.key = "TARGET_TIME35";
                    }
                    break;
            }
            index++;
		}
	}
	//set data
	void SetData () {
		// Zeroed so that calling SetScreen again does not add onto totals from a previous showing.
		totalGrenade = 0;
		totalCoin= 0;
		totalDollar = 0;
		SubLevelData data = CurrentData.GetInstance ().CurrentDataObj.GetData(level.getMainLevelNo (),level.getLevelNo ());
		// Flags are indexed by row: 0 victory, 1 target or second objective, 2 remaining
		// objective. They are read from the saved sub-level data for this level's main and level
		// numbers.
		bool[] stars = data.StarsAcived;
		if (stars [0] == true) {
            victoryStar.spriteName = "Medal_A";
			SetDataForVictory (objectives [0]);
		}
		// With a target, the row 1 reward comes from the Target and row 2 from objectives[1].
		// Without one, rows 1 and 2 use objectives[1] and objectives[2], matching where
		// CheckForObjectives placed their captions.
		if (target != null) {
			if (stars [1] == true) {
                objective1Star.spriteName = "Medal_A";
                if (target.GetNoOfGrenades() > 0) {
					grenadeObj1Reward.SetActive (true);
					grenadeObj1Lable.text = target.GetNoOfGrenades () + "";
					plusObj1Reward.SetActive (true);
					totalGrenade += target.GetNoOfGrenades ();
				} else {
					grenadeObj1Reward.SetActive (false);
				}

				if (target.GetIsRewardInCoin ()) {
					coinObj1Reward.SetActive (true);
					totalCoin += target.GetRewardValue ();
				} else {
					dollarObj1Reward.SetActive (true);
					totalDollar += target.GetRewardValue ();
				}
				obj1RewardLable.text = target.GetRewardValue () + "";
			} else {
				// A row whose star was not earned is hidden entirely, reward included.
				onjective1.SetActive (false);
			}

			if (stars [2] == true) {
                objective2Star.spriteName = "Medal_A";
				SetDataForObj2 (objectives [1]);
			} else {
				objective2.SetActive (false);
			}
			SetDataForTotal ();

		} else {
			if (stars [1] == true) {
				Objective obj = objectives [1];
                objective1Star.spriteName = "Medal_A";
                if (obj.GetNoOfGrenades() > 0) {
					grenadeObj1Reward.SetActive (true);
					grenadeObj1Lable.text = obj.GetNoOfGrenades () + "";
					plusObj1Reward.SetActive (true);
					totalGrenade += obj.GetNoOfGrenades ();
				} else {
					grenadeObj1Reward.SetActive (false);
				}

				if (obj.GetIsRewardInCoin ()) {
					coinObj1Reward.SetActive (true);
					totalCoin += obj.GetRewardValue ();
				} else {
					dollarObj1Reward.SetActive (true);
					totalDollar += obj.GetRewardValue ();
				}
				obj1RewardLable.text = obj.GetRewardValue () + "";
			} else {
				onjective1.SetActive (false);
			}
			
			if (stars [2] == true) {
                objective2Star.spriteName = "Medal_A";
				SetDataForObj2 (objectives [2]);
			} else {
				objective2.SetActive (false);
			}
			SetDataForTotal ();
		}



	}
	/// <summary>
	/// Shows the grenade icon only for a positive grenade count, and adds the reward value to the
	/// coin or dollar total according to GetIsRewardInCoin. For example, 2 grenades and a 100 coin
	/// reward add 2 to totalGrenade and 100 to totalCoin, and the label shows "100".
	/// </summary>
	void SetDataForVictory (Objective obj) {
        if (obj.GetNoOfGrenades()> 0) {
			grenadeVictoryReward.SetActive (true);
			grenadeVictoryLable.text = obj.GetNoOfGrenades() + "";
			plusVictoryReward.SetActive (true);
			totalGrenade += obj.GetNoOfGrenades();
		} else {
			grenadeVictoryReward.SetActive (false);
		}

		if (obj.GetIsRewardInCoin ()) {
			coinVictoryReward.SetActive (true);
			totalCoin += obj.GetRewardValue ();
		} else {
			dollarVictoryReward.SetActive (true);
			totalDollar += obj.GetRewardValue ();
		}
		victoryReawrd.text = obj.GetRewardValue () + "";
	
	}
	/// <summary>
	/// Same rules as SetDataForVictory, applied to the row 2 icons and label.
	/// </summary>
	void SetDataForObj2 (Objective obj) {
        if (obj.GetNoOfGrenades() > 0) {
			grenadeObj2Reward.SetActive (true);
			grenadeObj2Lable.text = obj.GetNoOfGrenades() + "";
			plusObj2Reward.SetActive (true);
			totalGrenade += obj.GetNoOfGrenades();
		} else {
			grenadeObj2Reward.SetActive (false);
		}

		if (obj.GetIsRewardInCoin ()) {
			coinObj2Reward.SetActive (true);
			totalCoin += obj.GetRewardValue ();
		} else {
			dollarObj2Reward.SetActive (true);
			totalDollar += obj.GetRewardValue ();
		}
		obj2ReawrdLable.text = obj.GetRewardValue () + "";
	}



	/// <summary>
	/// The first matching combination wins, tested from three kinds down to one; for example
	/// grenade 2, coin 0 and dollar 50 picks GD. If only grenades are positive, or every total is
	/// zero, no summary panel is activated.
	/// </summary>
	void SetDataForTotal () {
		if (totalGrenade > 0 && totalCoin > 0 && totalDollar > 0) {
			SetDataForGCD ();
		} else if (totalGrenade > 0 && totalCoin > 0) {
			SetDataForGC ();
		} else if (totalGrenade > 0 && totalDollar > 0) {
			SetDataForGD ();
		} else if (totalCoin > 0 && totalDollar > 0) {
			SetDataForCD ();
		} else if (totalCoin > 0) {
			SetDataForC ();
		} else if (totalDollar > 0) {
			SetDataForD ();
		}
	}
	void SetDataForGCD () {
		GCD.SetActive (true);
		GCDGrenadeLable.text = totalGrenade + "";
		GCDCoinLable.text = totalCoin + "";
		GCDDollarLable.text = totalDollar + "";
	}
	void SetDataForGC () {
		GC.SetActive (true);
		GCGrenadeLable.text = totalGrenade + "";
		GCCoinLable.text = totalCoin + "";
	}
	void SetDataForGD () {
		GD.SetActive (true);
		GDGrenadeLable.text = totalGrenade + "";
		GDDollarLable.text = totalDollar + "";
	}
	void SetDataForCD () {
		CD.SetActive (true);
		CDCoinLable.text = totalCoin + "";
		CDDollarLable.text = totalDollar + "";
	}
	void SetDataForC () {
		C.SetActive (true);
		CCoinLable.text = totalCoin + "";
	}
	void SetDataForD () {
		D.SetActive (true);
		DDollarLable.text = totalDollar + "";
	}
	/// <summary>
	/// Acts only when the level has a target. It sets the row 1 reward icons and caption, and the
	/// localization key goes to the component on objectivesList[1] while the text goes to
	/// leftLables[1].
	/// </summary>
	void CheckForeTarget () {
		target = level.getTarget ();
		if (target == null) {
			return;
		}
		UILocalize localize = objectivesList [1].GetComponent<UILocalize> ();
        // A positive grenade count turns on the weapon icon and plus sign here; SetData later adds
        // the grenade icon and count if the star was earned.
        if (target.GetNoOfGrenades() > 0) {
			weaponObj1Reward.SetActive (true);
			plusObj1Reward.SetActive (true);

		}

		if (target.GetIsRewardInCoin ()) {
			coinObj1Reward.SetActive (true);
		} else {
			dollarObj1Reward.SetActive (true);
		}
		obj1RewardLable.text = target.GetRewardValue () +"";

		switch (target.GetTargetType()) {
		case TypeOfTarget.DESTROY_CANNON:
            leftLables[1].text = "DESTROY CANNON";
            localize.key = "DESTROY_CANNON";
            break;
		case TypeOfTarget.DIFFUSE_BOMB:
            leftLables[1].text = "DIFFUSE BOMB";
            localize.key = "DIFFUSE_BOMB";
            break;
		case TypeOfTarget.SAVE_HOSTAGES:
            leftLables[1].text = "SAVE HOSTAGE";
            localize.key = "SAVE_HOSTAGE";
            break;
        case TypeOfTarget.NO_AIRSTRIKE:
            leftLables[1].text = "DON'T USE AIRSTRIKE";
            localize.key = "Dont_Airstrike";
            break;
        case TypeOfTarget.NO_MEDICALKIT:
            leftLables[1].text = "DON'T USE MEDICAL KIT";
            localize.key = "Dont_Medical";
            break;
        case TypeOfTarget.NO_SHIELD:
            leftLables[1].text = "DON'T USE SHIELD";
            localize.key = "Dont_Shield";
            break;
        case TypeOfTarget.TIME:
            // GetTargetTime is divided by 60: 180 gives 3 and selects TARGET_TIME3, and any other
            // value, such as 210 giving 3.5, selects TARGET_TIME35.
            leftLables[1].text = "TARGET TIME  " + ((TankTimerTarget)target).GetTargetTime() / 60f + " : 00";
            if (((TankTimerTarget)target).GetTargetTime() / 60f == 3)
            {
                localize.key = "TARGET_TIME3";
            }
            else
            {
                localize.key = "TARGET_TIME35";
            }
            break;
		}

	}

	/// <summary>
	/// Hides every grenade, plus, coin and dollar reward icon and all six summary panels, so
	/// SetData only has to turn on what this showing earned.
	/// </summary>
	void ResetScreen () {
		grenadeVictoryReward.SetActive (false);
		grenadeObj1Reward.SetActive (false);
		grenadeObj2Reward.SetActive (false);
		plusVictoryReward.SetActive (false);
		plusObj1Reward.SetActive (false);
		plusObj2Reward.SetActive (false);
		dollarVictoryReward.SetActive (false);
		dollarObj1Reward.SetActive (false);
		dollarObj2Reward.SetActive (false);
		coinVictoryReward.SetActive (false);
		coinObj1Reward.SetActive (false);
		coinObj2Reward.SetActive (false);

		GCD.SetActive (false);
		GC.SetActive (false);
		GD.SetActive (false);
		CD.SetActive (false);
		C.SetActive (false);
		D.SetActive (false);
	}
	public override void OnBackPress () {
		// Back press acts as Continue; the handler ignores its GameObject argument, so null is
		// passed.
		OnVictoryContinueClick (null);
	}

	/// <summary>
	/// Checks main levels 0 to 4 in order and returns false at the first one not completed; it
	/// returns true only when all five are completed.
	/// </summary>
	bool IsGameCompleted () {
        Data data = CurrentData.GetInstance().CurrentDataObj;
        for (int i = 0; i < 5; i++) {
            if (data.GetMainLevelData(i).LeveCompletedStatus == false) {
                return false;
            }
        }
        return true;

    }
}
