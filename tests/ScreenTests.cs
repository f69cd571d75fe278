/*
 * Drives the country menu, challenge levels screen, bank credit popup and share screens through
 * GameTest helpers. OpenMenu enters a menu, Run feeds scripted steps such as open, click, key and
 * frames, and Shown and Label read back what is on screen. Restart between steps checks that state
 * was saved and not just held in memory. The static fields Game.SCREEN_TO_CHANGE and
 * Game.SCREEN_TO_GO_BACK_FROM_STORE carry the screen choice across scene loads.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest {
	[Fact]
	public void ChosenCountryIsSavedAndTheMenuOpensItsScreenNextStart () {
		OpenMenu ("pakistanBtn");
		Assert.True (Shown ("PakistanMenu"));
		Assert.False (Shown ("CountrySelection"));
		// Restarting and then reloading the scene checks that the country choice was saved, not
		// only kept in the running screen.
		Restart ();
		Host.Load ("ScreensScene");
		Run ("frames 1");
		Assert.True (Shown ("PakistanMenu"));
		// Setting SCREEN_TO_CHANGE before the load makes the menu open another screen. The asserts
		// show that 3 leads to ChallengeLevels with Pakistan's 420 coins.
		Game.SCREEN_TO_CHANGE = 3;
		Host.Load ("ScreensScene");
		Run ("frames 2");
		Assert.True (Shown ("ChallengeLevels"));
		Assert.Equal ("420", Label ("coinLable"));
	}

	[Fact]
	public void ChallengeScreenShowsTotalsAndOpensOnlyUnlockedLevels () {
		OpenMenu ();
		Run ("open ChallengeLevels");
		Assert.Equal ("750", Label ("coinLable"));
		Assert.Equal ("20", Label ("dollarLable"));
		Assert.Equal ("2400", Label ("totalScoreLable"));
		// Level3 is locked in the starting data, so clicking it leaves the challenge screen open.
		// Level2 is unlocked and opens SubLevels2.
		Run ("click Level3");
		Assert.True (Shown ("ChallengeLevels"));
		Assert.False (Shown ("SubLevels3"));
		Run ("click Level2");
		Assert.False (Shown ("ChallengeLevels"));
		Assert.True (Shown ("SubLevels2"));
	}

	[Fact]
	public void ChallengeScreenStoreBankBackAndFreeCoins () {
		OpenMenu ();
		Run ("open ChallengeLevels", "click getFreeBtn");
		Assert.Equal ("800", Label ("coinLable"));
		// Reading Data.India.Coins after Restart checks that the free coins, 750 up to 800, were
		// saved.
		Restart ();
		Assert.Equal (800, Data.India.Coins);
		Run ("click bankBtn");
		Assert.True (Shown ("Store/BankPage"));
		Assert.False (Shown ("ChallengeLevels"));
		Assert.Equal (TypeOfScreen.CHALLENGE_LEVEL, Game.SCREEN_TO_GO_BACK_FROM_STORE);
		Run ("open ChallengeLevels", "click ChallengeLevels/backBtn");
		Assert.True (Shown ("IndiaMenu"));
		Assert.False (Shown ("ChallengeLevels"));
		// Both store pages are hidden first, so the storeBtn click can be seen to open Store
		// without BankPage.
		Find ("Store").SetActive (false);
		Find ("BankPage").SetActive (false);
		Run ("open ChallengeLevels", "click storeBtn");
		Assert.True (Shown ("Store"));
		Assert.False (Shown ("BankPage"));
	}

	[Fact]
	public void ChallengeLevelButtonShowsLockOrPlayAndScoreEachTimeItIsShown () {
		OpenMenu ();
		Run ("open ChallengeLevels");
		Assert.True (Shown ("Level1/playLable"));
		Assert.False (Shown ("Level1/lockSprite"));
		Assert.Equal ("300", Label ("Level1/scoreLable"));
		Assert.True (Shown ("Level3/lockSprite"));
		// Data index 2 drives the Level3 button. Hiding and reopening the screen checks that the
		// button refreshes its lock and score each time it is shown.
		Data.India.GetChallengeMainLevelData (2) [0].unlocked = true;
		Data.India.GetChallengeMainLevelData (2) [0].score = 70;
		Find ("ChallengeLevels").SetActive (false);
		Run ("open ChallengeLevels");
		Assert.True (Shown ("Level3/playLable"));
		Assert.Equal ("70", Label ("Level3/scoreLable"));
	}

	[Fact]
	public void BankCreditPopupOpensTheBankOrClosesOnBack () {
		OpenMenu ();
		Run ("open BankCredit", "click BankCredit/bankBtn");
		Assert.False (Shown ("BankCredit"));
		Assert.True (Shown ("Store/BankPage"));
		Run ("open BankCredit", "key Escape");
		Assert.False (Shown ("BankCredit"));
	}

	[Fact]
	public void ShareScreenOpensFacebookAndWhatsAppAndGoesBack () {
		OpenMenu ();
		Run ("click shareBtn", "click fbBtn");
		Assert.True (Shown ("Facebook"));
		Assert.False (Shown ("Share"));
		Run ("click shareBtn", "click whatsAppBtn");
		Assert.True (Shown ("WhatsApp"));
		Run ("key Escape");
		Assert.True (Shown ("Share"));
		Assert.False (Shown ("WhatsApp"));
		Run ("click Share/backBtn");
		Assert.False (Shown ("Share"));
	}

	[Fact]
	public void WhatsAppMissingDisablesItsButton () {
		// The variable is set before OpenMenu so the share screen treats WhatsApp as missing.
		Environment.SetEnvironmentVariable ("WHATSAPP_INSTALLED", "0");
		OpenMenu ();
		Run ("click shareBtn", "click whatsAppBtn");
		Assert.Equal (UIButtonColor.State.Disabled, Find ("whatsAppBtn").GetComponent<UIButton> ().state);
		Assert.False (Shown ("WhatsApp"));
	}

	[Fact]
	public void WhatsAppScreenSharesTheGameImageAndThePlayerStats () {
		OpenMenu ();
		// The WhatsApp share is observed through Console output. The finally block restores the
		// real writer even if Run throws.
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try {
			Run ("click shareBtn", "click whatsAppBtn", "click gameShareBtn", "click dataShareBtn");
		} finally {
			Console.SetOut (console);
		}
		Assert.Contains ("[whatsapp] image: GameImage", output.ToString ());
		// Rows are separated by newlines and aligned with tabs: country India, score 2400, medal
		// 4, head shots 12.
		Assert.Contains ("Selected Country\t\tIndia\nscore\t\t\t2400\nmedal\t\t\t4\nhead Shots\t\t12", output.ToString ());
	}
}
