/*
 * Drives the challenge-mode level picker. Start wires nine buttons and caches the shared
 * CurrentData object, and the country, purchase and video events refresh the coin, dollar and
 * total-score labels while the screen is enabled. A level button opens its sub-level panel only
 * when that main level is unlocked. The store and bank buttons record this screen as the store's
 * return point, and back returns to the India or Pakistan menu, depending on the selected country.
 */
using UnityEngine;

public class ChallengeLevelScreenScript : ScreenScript {
    public delegate void ChallangeBtnClickAction();
    public delegate void ShowVideoAd(bool increaseCoin);
    /// <summary>
    /// OnBankBtnClick raises OnBankBtnClicked before the store screen is shown, so its subscribers
    /// run first; ShowVideoAds is raised with true by the Get Free button.
    /// </summary>
    public static event ChallangeBtnClickAction OnBankBtnClicked;
    public static event ShowVideoAd ShowVideoAds;

    public GoogleAnalyticsV3 googleAnalytics;
	public UIButton levelOneButton;
	public UIButton levelTwoButton;
	public UIButton levelThreeButton;
	public UIButton levelfourButton;
	public UIButton levelfiveButton;
	public UIButton storeBtn;
	public UIButton bankBtn;
	public UIButton backBtn;
	public UIButton getFreeBtn;

	public UILabel dollarLable;
	public UILabel coinLable;
	public UILabel totalScoreLable;

	public GameObject subLevel1;
	public GameObject subLevel2;
	public GameObject subLevel3;
	public GameObject subLevel4;
	public GameObject subLevel5;
	public GameObject indMenuScreen;
	public GameObject pakMenuScreen;
	public GameObject levelScreen;
	public GameObject storeScreen;
	/// <summary>
	/// Set when a sub-level panel opens; while it is true, OnBackPress on this screen returns at
	/// once.
	/// </summary>
	public bool isSubLevelActive;
	CurrentData currentData;
	Data data;

	// Use this for initialization
	void Start () {
		currentData = CurrentData.GetInstance ();
		data = currentData.CurrentDataObj;
		EventDelegate.Add (levelOneButton.onClick, OnLevelOneBtnClick);
		EventDelegate.Add (levelTwoButton.onClick, OnLevelTwoBtnClick);
		EventDelegate.Add (levelThreeButton.onClick, OnLevelThreeBtnClick);
		EventDelegate.Add (levelfourButton.onClick, OnLevelFourBtnClick);
		EventDelegate.Add (levelfiveButton.onClick, OnLevelFiveBtnClick);
		EventDelegate.Add (storeBtn.onClick, OnStoreBtnClick);
		EventDelegate.Add (bankBtn.onClick, OnBankBtnClick);
		EventDelegate.Add (backBtn.onClick, OnBackPress);
		EventDelegate.Add (getFreeBtn.onClick, OnGetFreeClick);
		// Labels are filled here only if a country has already been chosen; otherwise their first
		// fill comes from a country event handled by OnCountrySelected.
		if (CurrentData.GetInstance ().CountrySelectionStatus) {
			OnCountrySelected ();
		}
	}
	/// <summary>
	/// Subscriptions are paired with the removals in OnDisable, so purchases, video completions and
	/// country changes update the labels only while this screen is enabled.
	/// </summary>
	void OnEnable () {
		CountrySellectionScreen.OnCountrySelected += OnCountrySelected;
		PopListCountrySellection.OnCountryChange += OnCountrySelected;
		StoreManager.OnPurchase+= SetRewardData;
		AddHandler.OnVideoCompletion += SetLableData;
	}

	void OnDisable () {
		CountrySellectionScreen.OnCountrySelected -= OnCountrySelected;
		PopListCountrySellection.OnCountryChange -= OnCountrySelected;
		StoreManager.OnPurchase-= SetRewardData;
		AddHandler.OnVideoCompletion -= SetLableData;
	}

	private void OnCountrySelected () {
		// CurrentDataObj is read again instead of reusing the cached field, so the labels show
		// whatever data object is current after the country change.
		data = CurrentData.GetInstance ().CurrentDataObj;
		SetLableData ();
	}

	void SetLableData () {
		SetRewardData ();
	}

	void SetRewardData () {
		coinLable.text = data.Coins+"";
		dollarLable.text = data.Dollar+"";
		totalScoreLable.text = data.GetTotalScore ().ToString ();
	}
	void OnLevelOneBtnClick () {
		OnLevelSelected(subLevel1,0);
	}
	void OnLevelTwoBtnClick () {
		OnLevelSelected(subLevel2,1);
	}
	void OnLevelThreeBtnClick () {
		OnLevelSelected(subLevel3,2);
	}
	void OnLevelFourBtnClick () {
		OnLevelSelected(subLevel4,3);
	}
	void OnLevelFiveBtnClick () {
		OnLevelSelected(subLevel5,4);
	}
	/// <summary>
	/// mainLevel is the zero-based main level index 0 to 4 matching the five buttons; for example
	/// the third button passes 2. Locked levels leave the screen unchanged.
	/// </summary>
	void OnLevelSelected (GameObject subLevel,int mainLevel) {
		if (!data.GetChallengeMainLevelData(mainLevel).LeveUnlockStatus) {
			return;
		}
		isSubLevelActive = true;
		levelScreen.SetActive (false);
		subLevel.SetActive (true);
	}

	void OnStoreBtnClick () {
		// The store reads this static to know which screen to return to; the bank button sets the
		// same value.
		Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.CHALLENGE_LEVEL;
		storeScreen.SetActive (true);
		levelScreen.SetActive (false);
	}
	void OnBankBtnClick () {
		Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.CHALLENGE_LEVEL;
		OnBankBtnClicked ();
		storeScreen.SetActive (true);
		levelScreen.SetActive (false);
	}
	public override void OnBackPress() {
		// While a sub-level panel is open, back press is ignored by this screen.
		if (isSubLevelActive) {
            return;
        }
		isSubLevelActive = false;
		if (currentData.SelectedCountryIndia) {
			indMenuScreen.SetActive (true);
			pakMenuScreen.SetActive (false);
		} else {
			pakMenuScreen.SetActive (true);
			indMenuScreen.SetActive (false);
		}
		levelScreen.SetActive (false);
	}
	void OnGetFreeClick () {
		ShowVideoAds (true);
		SendGoogleAnalyticData ();
	}

	void SendGoogleAnalyticData () {
		googleAnalytics.LogScreen ("Challenge Mode Leve Screen ");
		googleAnalytics.LogEvent (new EventHitBuilder ().SetEventCategory ("Get Free ").SetEventAction ("View Video").SetEventLabel ("Get Free"));
	}
}
