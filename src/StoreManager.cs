/*
 * While enabled, listens to the two bank-button events and to store-load completion. Either bank
 * event shows the store and its bank page, and load completion hides the loading panel.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour {
	public delegate void Purchase ();
	public static event Purchase OnPurchase;

	public GameObject storeScreen;
	public GameObject bankPage;
	public GameObject loadingPanel;

	void OnEnable () {
		ChallengeLevelScreenScript.OnBankBtnClicked += OpenBank;
		BankCreditScreen.OnBankBtnClickAction += OpenBank;
		LoadStoreAssetFromServer.OnLoadCompletion += OnStoreLoaded;
	}

	void OnDisable () {
		ChallengeLevelScreenScript.OnBankBtnClicked -= OpenBank;
		BankCreditScreen.OnBankBtnClickAction -= OpenBank;
		LoadStoreAssetFromServer.OnLoadCompletion -= OnStoreLoaded;
	}

	void OpenBank () {
		storeScreen.SetActive (true);
		bankPage.SetActive (true);
	}

	void OnStoreLoaded () {
		loadingPanel.SetActive (false);
	}
}
