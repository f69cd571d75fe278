/*
 * Routes the share panel's buttons: Facebook and WhatsApp each swap this panel for their own, and
 * back hides it. While enabled, the panel listens for the main menu's activation event and greys
 * out the WhatsApp button when the service is unavailable.
 */
using UnityEngine;

public class ShareScreen : ScreenScript 
{
	public UIButton whatsAppBtn;
	public GameObject fbBtn;
	public GameObject backBtn;


	public GameObject fbScreen;
	public GameObject whatsAppScreen;
	public GameObject shareScreen;
	public GameObject indiaMenuScreen;
	public GameObject pakMenuScreen;


	public WhatsAppSahre share;
	

	void Start () 
	{
		UIEventListener.Get (fbBtn).onClick = OnFBBtnClick;
		UIEventListener.Get (whatsAppBtn.gameObject).onClick = OnWhatsAppBtnClick;
		UIEventListener.Get (backBtn).onClick = OnBackBtnClick;
	}
	void OnEnable()
	{
		// Paired with the removal in OnDisable, so the static event stops calling this object once
		// it is hidden.
		MainMenuScript.OnShareScreenActivation += SetWhatsAppScreenState;
	}
	
	void OnDisable()
	{
		MainMenuScript.OnShareScreenActivation -= SetWhatsAppScreenState;
	}

	void SetWhatsAppScreenState()
	{
		if(!share.IsWhatsAppServiceAvailable())
		{
			whatsAppBtn.SetState(UIButtonColor.State.Disabled, true);
			// Besides the disabled look, removing the collider stops the WhatsApp click handler
			// from firing.
			whatsAppBtn.collider.enabled = false;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnFBBtnClick(GameObject obj)
	{
		// The Facebook panel replaces this panel rather than opening on top of it.
		fbScreen.SetActive (true);
		shareScreen.SetActive (false);
	}

	void OnWhatsAppBtnClick(GameObject obj)
	{
		whatsAppScreen.SetActive (true);
		shareScreen.SetActive (false);
	}


	void OnBackBtnClick(GameObject obj)
	{
		OnBackPress ();
	}

	public override void OnBackPress ()
	{
		shareScreen.SetActive (false);
	}
}
