/*
 * Drives the WhatsApp panel, which shares either an image or a text summary of the current data.
 * The back button hides this panel and shows the share panel again. The summary is built from the
 * CurrentData instance that Start fetches.
 */
using UnityEngine;

public class WhatsAppScreen : ScreenScript 
{
	public GameObject gameShareBtn;
	public GameObject dataShareBtn;
	public GameObject backBtn;
	
	public WhatsAppSahre share;
	private  CurrentData currentData;

	public GameObject whatsAppScreen;
	public GameObject shareScreen;
	// Use this for initialization
	void Start () 
	{
		// Fetched before the click handlers are registered, so GetDataToShare always finds it set.
		currentData = CurrentData.GetInstance();
		UIEventListener.Get (gameShareBtn).onClick = OnGameShareBtnClick;
		UIEventListener.Get (dataShareBtn).onClick = OnDataShareBtnClick;
		UIEventListener.Get (backBtn).onClick = OnBackBtnClick;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnGameShareBtnClick(GameObject obj)
	{
		share.ShareImageOnWhatsApp ();
	}

	void OnDataShareBtnClick(GameObject obj)
	{
		share.ShareTextMessageOnWhatsApp (GetDataToShare ());
	}

	void OnBackBtnClick(GameObject obj)
	{
		OnBackPress ();
	}

	public override void OnBackPress ()
	{
		// Unlike ShareScreen's back, this returns to the share panel instead of only closing.
		whatsAppScreen.SetActive (false);
		shareScreen.SetActive (true);
	}

	/// <summary>
	/// Builds one tab-padded line per field, joined by newlines: a name of A and a score of 120
	/// give "Selected Country\t\tA" then "score\t\t\t120", and so on.
	/// </summary>
	string GetDataToShare()
	{
		Data dataObj = currentData.CurrentDataObj;
		string msg1 =  "Selected Country\t\t" + dataObj.name;
		string msg2 =  "score\t\t\t"+ dataObj.GetTotalScore();
		string msg3 =  "medal\t\t\t"+ dataObj.GetTotalMedalsAchived();
		string msg4 =  "head Shots\t\t" + dataObj.HeadShot;

		return msg1 + "\n" + msg2 + "\n" + msg3 + "\n" + msg4;
	}

}
