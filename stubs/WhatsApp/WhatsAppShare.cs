// Stand-in for the device's WhatsApp sharing: WhatsApp counts as installed unless the setting
// WHATSAPP_INSTALLED is 0, and what is shared is printed.
using System;
using UnityEngine;

public static class WhatsAppShare {
	public static bool IsInstalled () { return Environment.GetEnvironmentVariable ("WHATSAPP_INSTALLED") != "0"; }

	public static void ShareText (string text) { Console.WriteLine ("[whatsapp] text: " + text); }

	public static void ShareImage (Texture image) { Console.WriteLine ("[whatsapp] image: " + image.name); }
}
