/*
 * Exposes a static OnCountryChange event that other scripts can subscribe to.
 */
using UnityEngine;

public class PopListCountrySellection : MonoBehaviour {
	public delegate void CountryChange ();
	public static event CountryChange OnCountryChange;
}
