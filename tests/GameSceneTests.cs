/*
 * Drives the game scene through text commands given to Run (click, key, open, send, collide,
 * frames) and checks time scale, shown panels, label text and component state. Most tests start a
 * level with Play and look objects up by name. Pause and victory are each checked twice: level (0,
 * 1) has a target time and level (0, 0) has none. Anim and EnemyScript are also built directly,
 * without a scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameSceneTests : GameTest {
	[Fact]
	public void PauseShowsTheTargetTimeAndContinueResumes () {
		Play (0, 1);
		// The objectives are cleared so the label check below proves the target line is built from
		// the target time alone.
		Data.India.GetData (0, 1).objectives = null;
		Run ("click PauseBtn");
		// A time scale of 0 freezes the game while the pause panel replaces the HUD.
		Assert.Equal (0f, Time.timeScale);
		Assert.False (Shown ("HUD"));
		Assert.Equal ("TARGET : TARGET TIME 3 : 00", Label ("TargetLabel"));
		Run ("click continueBtn");
		Assert.Equal (1f, Time.timeScale);
		Assert.True (Shown ("HUD"));
		Assert.False (Shown ("Pause"));
	}

	[Fact]
	public void PauseWithoutTargetShowsTheSecondObjectiveBackSettingsAndMenu () {
		Play (0, 0);
		Run ("click PauseBtn");
		// Without a target, the label shows the head shot objective with its count of 5.
		Assert.Equal ("OBJECTIVE : HEAD SHOTS 5", Label ("TargetLabel"));
		// Escape behaves like the continue button: time runs again and the HUD comes back.
		Run ("key Escape");
		Assert.Equal (1f, Time.timeScale);
		Assert.True (Shown ("HUD"));
		Run ("click PauseBtn", "click settingBtn");
		Assert.True (Shown ("Settings"));
		Assert.False (Shown ("Pause"));
		// The challenge flag set here steers the menu route to ChallengeLevels instead of a
		// country menu.
		Game.isChallengeMap = true;
		// Settings has replaced Pause, so the pause panel is opened directly before its menu
		// button is clicked.
		Run ("open Pause", "click menuBtn");
		Assert.Equal ("LoadingScene", Host.Scene);
		// Time scale is back to 1 on leaving, so the next scene does not start frozen.
		Assert.Equal (1f, Time.timeScale);
		// LoadingScene needs two frames before it switches to ScreensScene.
		Run ("frames 2");
		Assert.Equal ("ScreensScene", Host.Scene);
		Assert.True (Shown ("ChallengeLevels"));
	}

	[Fact]
	public void VictoryWithTargetShowsItsRowEarnedMedalsAndTheGrenadeCoinDollarTotal () {
		Play (0, 1);
		Run ("open Victory", "send Victory SetScreen");
		Assert.Equal ("VICTORY", Label ("Row0/Objective"));
		Assert.Equal ("TARGET TIME  3 : 00", Label ("Row1/Left"));
		Assert.Equal ("3 GRENADE KILLS", Label ("Row2/Objective"));
		Assert.Equal ("Medal_A", Find ("victoryStar").GetComponent<UISprite> ().spriteName);
		Assert.False (Shown ("onjective1"));
		Assert.Equal ("5", Label ("obj2ReawrdLable"));
		Assert.True (Shown ("dollarObj2Reward"));
		// Where keeps only the reward groups that are shown, so the result is exactly one element:
		// G, C and D stand for grenade, coin and dollar.
		Assert.Equal (new[] { "GCD" }, new[] { "GCD", "GC", "GD", "CD", "C", "D" }.Where (p => Shown ("Victory/" + p)));
		// The three labels are joined with spaces, giving 1 grenade, 100 coins and 5 dollars.
		Assert.Equal ("1 100 5", Label ("GCDGrenadeLable") + " " + Label ("GCDCoinLable") + " " + Label ("GCDDollarLable"));
		Run ("click Victory/continueBtn", "frames 2");
		Assert.Equal ("ScreensScene", Host.Scene);
		Assert.True (LoadingScript.isFromVictoryScreen);
		Assert.True (Shown ("IndiaMenu"));
	}

	[Fact]
	public void VictoryWithoutTargetShowsThreeObjectivesAndTheGrenadeCoinTotal () {
		Play (0, 0);
		Run ("open Victory", "send Victory SetScreen");
		Assert.Equal ("5 HEAD SHOT", Label ("Row1/Objective"));
		Assert.Equal ("80% HEALTH", Label ("Row2/Objective"));
		Assert.Equal ("50", Label ("obj1RewardLable"));
		Assert.False (Shown ("objective2"));
		Assert.True (Shown ("Victory/GC"));
		Assert.False (Shown ("Victory/GCD"));
		// The same pattern for the GC group: 2 grenades and 150 coins.
		Assert.Equal ("2 150", Label ("GCGrenadeLable") + " " + Label ("GCCoinLable"));
	}

	[Fact]
	public void VictoryBackGoesToTheStoryOnceEveryMainLevelIsDone () {
		Play (0, 0);
		// Marks the first star of every level in every main level, so back from Victory opens the
		// Story panel.
		foreach (MainLevelData mainLevel in Data.India.mainLevels) mainLevel.ForEach (level => level.StarsAcived [0] = true);
		Run ("open Victory", "send Victory SetScreen", "key Escape");
		Assert.True (Shown ("Story"));
		Assert.False (Shown ("Victory"));
		// The scene stays GameScene and COUNT reads 1 after the story opens.
		Assert.Equal (1, Game.COUNT);
		Assert.Equal ("GameScene", Host.Scene);
	}

	[Fact]
	public void BloodHitFlashAndDangerFadeOut () {
		Play (0, 0);
		Run ("send Blood PlayerGotHit");
		Assert.True (Shown ("bloodSpot"));
		// An alpha below 1 right after the hit shows the flash is still fading.
		Assert.True (Find ("bloodSpot").GetComponent<UISprite> ().alpha < 1f);
		Run ("frames 20");
		Assert.False (Shown ("bloodSpot"));
		// After 20 frames the spot is hidden and its alpha is back at 1, ready for the next hit.
		Assert.Equal (1f, Find ("bloodSpot").GetComponent<UISprite> ().alpha);
		Run ("send Blood PlayerInDanger");
		Assert.True (Shown ("dangerScreen"));
		Run ("frames 20");
		Assert.False (Shown ("dangerScreen"));
	}

	[Fact]
	public void AnimalsTurnAtTheirTriggerAndDie () {
		Play (0, 0);
		// Hen also touches the goat's trigger first; the check only needs each animal to end with
		// a yaw of -180.
		Run ("collide Hen GoatTrigger", "collide Hen HenTrigger", "collide Goat GoatTrigger", "collide Animal AnimalTrigger");
		Assert.Equal (new[] { -180f, -180f, -180f }, new[] { "Hen", "Goat", "Animal" }.Select (n => Find (n).transform.eulerAngles.y));
		Run ("send Hen Die", "send Goat Die", "send Animal Die", "send Animal PlaySound");
		Assert.True (Find ("Hen").GetComponent<Animator> ().GetBool ("HenDie"));
		Assert.True (Find ("Goat").GetComponent<Animator> ().GetBool ("Die"));
		GameObject animal = Find ("Animal");
		// Die turns the collider off so a dying animal takes no more hits.
		Assert.False (animal.GetComponent<Collider> ().enabled);
		Assert.True (animal.GetComponent<AudioSource> ().isPlaying);
		Run ("send Animal AnimalDied");
		Assert.True (animal.GetComponent<Rigidbody> ().isKinematic);
		Assert.False (animal.GetComponent<AudioSource> ().isPlaying);
		Run ("frames 120");
		// Checks that the animal has been destroyed 120 frames after AnimalDied.
		Assert.False (animal);
	}

	[Fact]
	public void AnimPlaysTheClipOfAStateAndDefendsBackwards () {
		Animation animation = new GameObject ("Soldier").AddComponent<Animation> ();
		new Anim ().PlayAnimation (animation, CharacterAnimationState.ShootSitShake);
		Assert.Equal ("ShootSitShake", animation.playing);
		new Anim ().PlayAnimation (animation, CharacterAnimationState.Defend);
		Assert.Equal ("StandToSit", animation.playing);
		// Defend plays StandToSit backwards: speed -1 with time set to the clip length makes it
		// run from its end back to its start.
		Assert.Equal (-1f, animation ["StandToSit"].speed);
		Assert.Equal (animation ["StandToSit"].length, animation ["StandToSit"].time);
		Assert.Equal ("DieSit", new Anim ().GetAnimation (CharacterAnimationState.Die));
	}

	/// <summary>
	/// Type 0 gives the same values as type 1. For type 3, subType 2 raises the gun power from 15
	/// to 33 but keeps damage 15 and 5 shots.
	/// </summary>
	[Theory]
	[InlineData (1, 1, EnemyType.NoHelemtNoJacket, 5, 15, 5)]
	[InlineData (2, 1, EnemyType.WithHelmetNoJacket, 10, 10, 10)]
	[InlineData (3, 1, EnemyType.WithHelmetWithJacket, 15, 5, 15)]
	[InlineData (0, 1, EnemyType.NoHelemtNoJacket, 5, 15, 5)]
	[InlineData (3, 2, EnemyType.WithHelmetWithJacket, 15, 5, 33)]
	public void EnemyTypeGivesPowerShotsAndGun (int type, int subType, EnemyType enemyType, int damage, int shots, int gunPower) {
		EnemyScript enemy = new EnemyScript (type, subType, new Vector3 (), true, false, null);
		Assert.Equal (enemyType, enemy.GetEnemyType ());
		Assert.Equal (damage, enemy.getDamagePower ());
		Assert.Equal (shots, enemy.getShootCount ());
		Assert.Equal (gunPower, enemy.gun.getItemPower ());
	}

	[Fact]
	public void EnemyWeaponFiresPooledBulletsUntilAmmoIsSpentAndRefills () {
		Play (0, 0);
		EnemyWeapon weapon = Find ("EnemyWeapon").GetComponent<EnemyWeapon> ();
		// The weapon pools ten bullets on the EnemyBullet layer, each with power 10.
		Assert.Equal (10, weapon.bulletList.Count);
		Assert.All (weapon.bulletList, b => Assert.Equal (LayerMask.NameToLayer ("EnemyBullet"), b.layer));
		Assert.All (weapon.bulletList, b => Assert.Equal (10, b.GetComponent<Bullet> ().power));
		Run ("send Enemy/EnemyWeapon StartShooting", "frames 30");
		GameObject bullet = weapon.bulletList.Single (b => b.activeSelf);
		// After 30 frames exactly one pooled bullet is active and has moved past z 20, and the
		// manager's ammo has dropped from 10 to 9.
		Assert.True (bullet.transform.position.z > 20f);
		Assert.Equal (9, Find ("Enemy").GetComponent<EnemyManager> ().ammo);
		Run ("frames 40");
		// Forty more frames return that bullet to the pool.
		Assert.DoesNotContain (weapon.bulletList, b => b.activeSelf);
		for (int i = 0; i < 9; i++) Run ("send Enemy/EnemyWeapon StartShooting");
		// Nine more shots spend all the ammo but leave only eight bullets active.
		Assert.Equal (8, weapon.bulletList.Count (b => b.activeSelf));
		Assert.Equal (0, weapon.currentAmmo);
		weapon.RefillAmmo ();
		Find ("Enemy").GetComponent<Animator> ().SetBool ("isHit", true);
		Run ("send Enemy/EnemyWeapon StartShooting");
		// With isHit set, the shot after the refill adds no active bullet, yet currentAmmo reads
		// 9.
		Assert.Equal (8, weapon.bulletList.Count (b => b.activeSelf));
		Assert.Equal (9, weapon.currentAmmo);
	}

	[Fact]
	public void EnemyShatterPlaysTheBlastOnce () {
		Play (0, 0);
		Run ("open Shatter", "frames 3");
		// Single fails if the blast was played more than once within the three frames.
		Assert.Equal ("DieBomb", Find ("Shatter").GetComponent<AudioSource> ().oneShots.Single ().name);
	}

	[Fact]
	public void IntroSetsVolumesStartsTheGameAndShakesTheCameraOnAirStrike () {
		// LoadLevel, unlike Play, leaves the intro running, so its sounds and air strike can be
		// checked.
		LoadLevel (0, 0);
		Assert.Equal (0.25f, Find ("bgAudioSource").GetComponent<AudioSource> ().volume);
		Run ("send Intro PlaySound", "send Intro AirStrike");
		Assert.Equal (0.8f, Find ("animationAudioSource").GetComponent<AudioSource> ().volume);
		Assert.True (Find ("animationAudioSource").GetComponent<AudioSource> ().isPlaying);
		Run ("frames 62");
		Assert.True (Shown ("BlastEffect"));
		Assert.True (Find ("MainCamera").GetComponent<CameraShake> ().enabled);
		// During the shake the camera is moved off its resting z of -10.
		Assert.NotEqual (-10f, Find ("MainCamera").transform.position.z);
		Run ("frames 40");
		Assert.False (Find ("MainCamera").GetComponent<CameraShake> ().enabled);
		// When the shake ends, the camera is back at z -10.
		Assert.Equal (-10f, Find ("MainCamera").transform.position.z);
		Run ("send Intro OnAnimationEnd");
		Assert.True (Shown ("HUD"));
		Assert.False (Shown ("Intro"));
		Run ("frames 60");
		// Sixty frames after the intro ends, it no longer appears in the show listing.
		Assert.DoesNotContain ("Intro", Host.Command ("show"));
	}

	[Fact]
	public void TankBarFollowsItsTankOnScreen () {
		Play (0, 0);
		Assert.Equal (new Vector3 (0f, 0f, 20f), Find ("TankBar").transform.position);
		Find ("Tank").transform.position = new Vector3 (5f, 1f, 10f);
		Run ("frames 1");
		// A small range allows for float error when the bar is placed over the tank's new x of 5.
		Assert.InRange (Find ("TankBar").transform.position.x, 4.99f, 5.01f);
	}

	[Fact]
	public void LongTextIsSplitIntoPartsOfMaxCharCount () {
		Play (0, 0);
		Run ("send Text3D SetText abcdefghijklmnopqrstuvwxy");
		// 25 letters become parts of 10, 10 and 5, each full part followed by a hyphen, a space
		// and a line break.
		Assert.Equal ("abcdefghij- \nklmnopqrst- \nuvwxy", Label ("Text3D"));
	}
}
