/*
 * Hides the credit panel when the bank button is clicked or back is pressed. A bank click also
 * raises a static event for other code to handle.
 */
using UnityEngine;
public class BankCreditScreen : ScreenScript 
{
	public GameObject creditScreen;
	public GameObject bankBtn;
	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get (bankBtn).onClick = OnBankBtnClicked;
	}
	
	void OnBankBtnClicked(GameObject obj)
	{
		creditScreen.SetActive (false);
		OnBankBtnClickAction ();
	}

	public override void OnBackPress ()
	{
		creditScreen.SetActive (false);
	}

	public delegate void CreditBankBtnClickAction();
	/// <summary>
	/// Static, so handlers subscribe on the class rather than on an instance.
	/// </summary>
	public static event CreditBankBtnClickAction OnBankBtnClickAction;
}
