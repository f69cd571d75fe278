/*
 * Passes sharing calls to WhatsAppShare: checks whether it is installed, shares gameImage, or
 * shares the given text.
 */
using UnityEngine;

public class WhatsAppSahre : MonoBehaviour {
	public Texture gameImage;

	public bool IsWhatsAppServiceAvailable () {
		return WhatsAppShare.IsInstalled ();
	}

	public void ShareImageOnWhatsApp () {
		WhatsAppShare.ShareImage (gameImage);
	}

	public void ShareTextMessageOnWhatsApp (string text) {
		WhatsAppShare.ShareText (text);
	}
}
