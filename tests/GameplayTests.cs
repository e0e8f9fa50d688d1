/*
 * Drives the game through the base class's Launch, Do and ToGameplay helpers, typing commands as a
 * player would, then checks scene objects, saved ints, time scale, volume and the captured console
 * output. Most tests launch with TL at 2, the value the second tutorial's win saves, so that
 * gameplay starts past the tutorials; the tutorial tests launch with TL at 0 or 1. Waits are
 * seconds of game time, so each assertion's timing is the sum of the waits since the step it
 * depends on. Ads and sounds are checked only through the lines printed for them, such as "[AdMob]
 * interstitial shown" or "♪ " plus a clip name.
 */
using System;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>Teleports, leaving, the gameplay store, the tutorial, messages, controls, rating, day and night, props and ads.</summary>
public class GameplayTests : GameTest
{
	/// <summary>
	/// n matches split the text into n + 1 pieces, so "a♪b♪c" split on "♪" gives 3 pieces and a
	/// count of 2, and text with no match gives 1 piece and 0. Split works left to right, so
	/// overlapping matches count once.
	/// </summary>
	static int Count(string all, string s) => all.Split(s).Length - 1;

	[Fact]
	public void TeleportFadesMovesThePlayerAfterADelayWaitsOutACooldownAndGunWReturnsToThePoint()
	{
		Launch(("TL", 2));
		ToGameplay();
		// The Gun touch comes 0.3 s before the GunW touch; 0.3 s after GunW the fade is up but the
		// player is still at the origin.
		Do("touch Player Gun", "wait 0.3", "touch Player GunW", "wait 0.3");
		Assert.True(Shown("FadePanel"));
		Assert.True(Obj("Player").transform.position == Vector3.zero);
		// At 0.7 s after the GunW touch, the player has been moved to (100, 0, 5).
		Do("wait 0.4");
		Assert.True(Obj("Player").transform.position == new Vector3(100, 0, 5));
		// By 1.8 s after GunW, the fade panel is hidden again.
		Do("wait 1.1");
		Assert.False(Shown("FadePanel"));
		// After that wait, a second GunW touch puts the player at (10, 0, 3) within 0.7 s.
		Do("touch Player GunW", "wait 0.7");
		Assert.True(Obj("Player").transform.position == new Vector3(10, 0, 3));
	}

	[Fact]
	public void PauseStopsAndMutesResumeRestoresAndEachWayOutLeavesWithAnInterstitial()
	{
		Launch(("TL", 2));
		ToGameplay();
		Do("click pause");
		// Pausing sets time scale and listener volume to 0 together; resume restores both to 1.
		Assert.True(Time.timeScale == 0 && AudioListener.volume == 0 && Shown("PausePanel"));
		Do("click resume");
		Assert.True(Time.timeScale == 1 && AudioListener.volume == 1 && !Shown("PausePanel"));
		Do("click pause", "click levels", "click Okay", "wait 2");
		// VehicleSelection has no registered builder, so the stub's LoadScene only logs this error
		// and the scene stays as it is.
		Assert.Contains("Scene 'VehicleSelection' couldn't be loaded", Printed);
		Assert.True(Shown("LosePanel"));
		Do("click skip", "wait 0.1");
		Assert.True(Shown("ObjectivePanel"));
		Do("click Okay", "wait 2", "click retry", "wait 0.1");
		Assert.True(Shown("ObjectivePanel") && !Shown("LosePanel"));
		// Restart from the pause panel must also bring time scale back to 1.
		Do("click pause", "click restart", "wait 0.1");
		Assert.True(Time.timeScale == 1 && !Shown("PausePanel"));
		Do("click pause", "click home", "wait 0.1");
		Assert.Equal("mainmenu", Scene);
		Assert.Equal(1, Time.timeScale);
		// Four exits were taken (levels, retry, restart and home), and the test expects four
		// interstitials in all.
		Assert.Equal(4, Count(Printed, "[AdMob] interstitial shown"));
	}

	[Fact]
	public void GameplayStoreStopsTimeAndSwapsPanelsMusicAndMinimapUntilStoreoff()
	{
		Launch(("TL", 2));
		ToGameplay();
		string[] store = { "StorePanel", "Store3D", "StoreMusic" }, play = { "GameplayPanel", "MiniMapCanvas", "GameplayMusic" };
		Do("click store");
		Assert.Equal(0, Time.timeScale);
		// activeSelf is used rather than activeInHierarchy, so each object's own flag is checked
		// whatever its parents' state.
		Assert.True(store.All(n => Obj(n).activeSelf) && !play.Any(n => Obj(n).activeSelf));
		Assert.Contains("♪ store theme", Printed);
		// storeback is expected not to be in the gameplay scene at all.
		Assert.Null(Obj("storeback"));
		Do("click storeoff");
		Assert.Equal(1, Time.timeScale);
		Assert.True(play.All(n => Obj(n).activeSelf) && !store.Any(n => Obj(n).activeSelf));
		// The gameplay theme plays once when gameplay starts and again when storeoff reactivates
		// GameplayMusic, as the stub's AudioSource does each time a playOnAwake source becomes
		// active.
		Assert.Equal(2, Count(Printed, "♪ gameplay theme"));
	}

	[Fact]
	public void TutorialOneWalksStoreMapTeleportsZonesAndHorseToItsWin()
	{
		// No saved TL, so the game starts in the first tutorial.
		Launch();
		ToGameplay();
		// Gameplay gives 1000 gold here, even though the menu zeroes gold before the tutorial (see
		// MenuTests).
		Assert.Equal(1000, Pref(PP.GoldPrefs));
		Do("wait 2", "click store", "click cloths", "wait 2", "click t-1-buy", "click t-1", "wait 1", "click guns", "wait 2",
			"click storeoff", "wait 2", "click quests", "wait 1");
		Assert.True(Shown("TLStartHint"));
		Do("click TL", "click closed", "wait 2.1", "key N", "wait 0.3", "key N", "wait 0.1", "touch Player Gun", "wait 0.7");
		Assert.Contains("♪ tutorial voice", Printed);
		// Touching Gun during the tutorial hides it until the RBM gun is bought with BuyTL below.
		Assert.False(Shown("Gun"));
		Do("click store", "click guns", "click RBM", "click BuyTL", "click storeoff", "touch Player GunW", "wait 0.7",
			"touch Player TLZ7", "touch Player TLWP1");
		Assert.True(Shown("Gun"));
		Assert.False(Shown("horse"));
		Do("touch Player HorseCube");
		Assert.True(Shown("horse"));
		Do("click horse", "key T", "touch Player TLWP2", "click closed");
		Assert.True(Shown("TLRideHint"));
		// The horse's name is quoted because it contains a space.
		Do("touch \"Horse 3\" TLZ22", "send TLEnemy SendDeathMessageToController", "touch Player TLWP3", "wait 3");
		// Winning the first tutorial saves TL as 1, and next returns to the main menu.
		Assert.Equal(1, Pref("TL"));
		Assert.True(Shown("WinPanel"));
		Do("click next");
		Assert.Equal("mainmenu", Scene);
	}

	[Fact]
	public void TutorialTwoLeadsToTheSideQuestTutorialWhoseFirstPressZeroesGoldAndWinSavesTwo()
	{
		Launch(("TL", 1), (PP.GoldPrefs, 300));
		ToGameplay();
		Do("wait 1", "click quests", "click squest");
		Assert.True(Shown("TLSQTLHint"));
		Do("click SQTL");
		// Starting SQTL drops the 300 saved gold to 0 on the first press; the three bottles then
		// win it and save TL as 2.
		Assert.Equal(0, Pref(PP.GoldPrefs));
		Do("touch Player TLSQWP", "send TLBottle1 destroy_Me", "send TLBottle2 destroy_Me", "send TLBottle3 destroy_Me");
		Assert.Equal(2, Pref("TL"));
	}

	[Fact]
	public void MessagesTypeLetterByLetterANewOneReplacesTheOldAndClosedHidesIt()
	{
		// A QuestLockPrefs value of 1 leaves quest 2-M open to start.
		Launch(("TL", 2), (PP.QuestLockPrefs, 1));
		ToGameplay();
		// 0.4 s after the quest starts, the dialogue is not yet shown; 0.2 s later it holds only a
		// proper prefix of the full message.
		Do("click quests", "click 2-M", "wait 0.4");
		Assert.False(Shown("InfoDialogue"));
		Do("wait 0.2");
		string t = Text("InfoText"), all = "A stranger rides into town";
		Assert.True(t.Length > 0 && t.Length < all.Length && all.StartsWith(t));
		// A waypoint's message replaces the one still typing and is complete after 1 s.
		Do("touch Player WP1", "wait 1");
		Assert.Equal("Ride to the outlaws' camp", Text("InfoText"));
		Assert.Contains("♪ typing", Printed);
		Assert.Contains("♪ WP1Voice", Printed);
		Do("click closed");
		Assert.False(Shown("InfoDialogue"));
		// Entering NoEntry while riding gives the on-foot message instead.
		Do("touch \"Horse 3\" NoEntry", "wait 2");
		Assert.Equal("You can only enter when you are on foot", Text("InfoText"));
		// TLF ends the level with its own message and hides itself.
		Do("touch Player TLF", "wait 2");
		Assert.Equal("Level Completed Successfully", Text("InfoText"));
		Assert.False(Shown("TLF"));
	}

	[Fact]
	public void KeysAndButtonsToggleMapSpeedHintsHorseCameraHandAndSounds()
	{
		Launch();
		ToGameplay();
		Do("key N");
		Assert.True(Shown("Mapc") && !Shown("MapE"));
		// N toggles between Mapc and MapE, and Z turns on MapON.
		Do("key N", "key Z");
		Assert.True(Shown("MapE") && !Shown("Mapc") && Shown("MapON"));
		Do("key O");
		Assert.True(Shown("SlowDown") && !Shown("SpeedUp"));
		Do("click SlowDown");
		Assert.True(Shown("SpeedUp") && !Shown("SlowDown"));
		Do("key O", "key I");
		Assert.True(Shown("SpeedUp") && !Shown("SlowDown"));
		Do("wait 2", "key K");
		Assert.False(Shown("TLDim"));
		Do("click horse");
		Assert.True(Shown("HorseCamera") && Shown("SlowDown"));
		Do("show MainCamera", "click dismount");
		// The state is printed before dismounting; the newline after "far 1" keeps the match from
		// also accepting 100 or 1000.
		Assert.Contains("MainCamera active at (0, 0, 0) rot (0, 0, 0) far 1\n", Printed);
		Assert.False(Shown("HorseCamera") || Shown("SlowDown") || Shown("SpeedUp"));
		Assert.Equal(100, Get<Camera>("MainCamera").farClipPlane);
		// The pointing hand is shown 3.9 s after the message and gone once 4 s have passed and the
		// next two messages have been sent.
		Do("send GameController CandEQuestPointingHandFunc", "wait 3.9");
		Assert.True(Shown("QuestHand"));
		Do("wait 0.1", "send GameController playWhistleSoundWCFunc", "send GameController enableGunAfterHorseRiding");
		Assert.False(Shown("QuestHand"));
		Assert.True(Shown("Revolver"));
		Assert.Contains("♪ whistle", Printed);
		// MapON is still shown after a restart.
		Do("click pause", "click restart", "wait 0.1");
		Assert.True(Shown("MapON"));
	}

	[Fact]
	public void RateDialogAfterAWinClosesOnCrusAndOpensTheStorePageOnRateus()
	{
		Launch(("TL", 2));
		ToGameplay();
		// Side quest 7-S won by reaching WP1 and killing both enemies; the win opens the rate
		// dialog.
		string[] win = { "click quests", "click squest", "click 7-S", "touch Player WP1", "wait 0.1",
			"send Enemy1 SendDeathMessageToController", "send Enemy2 SendDeathMessageToController" };
		Do(win);
		Assert.True(Shown("RateUsDialogue"));
		// crus closes the dialog without opening any page.
		Do("click crus");
		Assert.False(Shown("RateUsDialogue"));
		Assert.DoesNotContain("OpenURL", Printed);
		// Continue, wait and play lead back into gameplay so the same win can be repeated for the
		// rateus path.
		Do("wait 3", "click continue", "wait 0.1", "click play", "wait 0.1");
		Do(win);
		Do("click rateus");
		Assert.False(Shown("RateUsDialogue"));
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=" + Application.identifier, Printed);
	}

	[Theory]
	[InlineData(false, 25)]
	[InlineData(true, 10)]
	public void SkyDimsStepwiseAndTheLightTurnsExceptInThePauseAtEachEnd(bool t1, int stay)
	{
		// t1 runs the case inside the first tutorial (TL 0), with the tutorial quest started and
		// the level restarted.
		Launch(("TL", t1 ? 0 : 2));
		ToGameplay();
		if (t1)
			Do("click quests", "click TL", "click pause", "click restart", "wait 0.1");
		Func<float> E = () => RenderSettings.skybox.GetFloat("_Exposure");
		Transform L = Obj("DirectionalLight").transform;
		float e = Get<DayNightScript>("DayNight").exposureValue, x = L.rotation.eulerAngles.x;
		Do("wait 5");
		// After 5 s the exposure is 0.1 lower, to three decimal places, and the light has turned
		// 3.8 × 5.02 degrees about x, to two.
		Assert.Equal(e - 0.1f, E(), 3);
		Assert.Equal(x + 3.8f * 5.02f, L.rotation.eulerAngles.x, 2);
		Assert.Contains("[sky exposure 0.9]", Printed);
		// Formats the angle with invariant culture and at most two decimals, so the show command's
		// printed rotation can be matched exactly.
		string rot = string.Format(System.Globalization.CultureInfo.InvariantCulture, " rot ({0:0.##}, 0, 0)", L.rotation.eulerAngles.x);
		Do("show DirectionalLight");
		Assert.Contains(rot, Printed);
		// At the 46 s mark the cycle is expected to be inside its pause at one end.
		Do("wait 41");
		Quaternion q = L.rotation;
		e = E();
		// Light and exposure stay frozen for stay − 1 more seconds (24 normally, 9 in the
		// tutorial), at an exposure of 0.1 to one decimal place.
		Do("wait " + (stay - 1));
		Assert.Equal(q, L.rotation);
		Assert.Equal(e, E());
		Assert.Equal(0.1f, e, 1);
		// 1.5 s later the exposure is rising and the light is turning again.
		Do("wait 1.5");
		Assert.True(E() > e);
		Assert.NotEqual(q, L.rotation);
	}

	[Fact]
	public void QuestPropsRotateMoveDetachTimeActAndSpawn()
	{
		Launch(("TL", 2), (PP.QuestLockPrefs, 5));
		ToGameplay();
		Do("click quests", "click 6-M", "wait 0.1");
		Transform W = Obj("Windmill").transform, T = Obj("Tumbleweed").transform;
		float a = W.rotation.eulerAngles.x, y = T.rotation.eulerAngles.y;
		Vector3 p = T.position;
		// After the show command, the windmill is 5 degrees further round about x, the tumbleweed
		// has moved 0.1 and turned 2 degrees about y, and the vulture has no parent.
		Do("show Windmill");
		Assert.Equal(a + 5, W.rotation.eulerAngles.x, 3);
		Assert.Equal(0.1f, (T.position - p).magnitude, 4);
		Assert.Equal(y + 2, T.rotation.eulerAngles.y, 3);
		Assert.Null(Obj("Vulture").transform.parent);
		// At 2.8 s the fuse is shown instead of the timer.
		Do("wait 2.8");
		Assert.True(Shown("Fuse") && !Shown("Timer"));
		Do("wait 0.1", "touch Wagon sound", "touch Wagon blast1", "touch Wagon blast1", "touch Wagon accident1");
		Assert.Null(Obj("Fuse"));
		Assert.Equal("59", Text("TimerText"));
		Assert.Contains("♪ Creak", Printed);
		// blast1 is touched twice, yet exactly one explosion clone exists and the wagon is
		// replaced by its wrecked model.
		Assert.Single(Engine.SceneObjects, g => g.name == "Explosion(Clone)");
		Assert.True(Shown("WreckedWagon") && !Shown("Wagon"));
		// Abandoning and starting 2-M then showing the rifle brings up the vulture, the spawned
		// props and the quest rifle.
		Do("click CQuest", "click quests", "click 2-M", "wait 0.1", "send GunShow show_Rifle");
		Assert.True(Shown("Vulture") && Shown("Cactus(Clone)") && Shown("Rock(Clone)") && Shown("QuestRifle"));
	}

	[Fact]
	public void AdsAreRequestedWithTheConfiguredIdsBannerShowsInGameplayAndAnInterstitialIsRequestedAgain()
	{
		Launch();
		// Reads the private fields bannerView and interstitial of the singleton through reflection
		// and casts each to AdView to get its ad unit id.
		Func<string, string> Id = f => ((AdView)typeof(AdsManagerLandelio).GetField(f, BindingFlags.NonPublic | BindingFlags.Instance)
			.GetValue(AdsManagerLandelio.instance)).adUnitId;
		Assert.Contains("[AdMob] initialized ca-app-pub-0000000000000000~0000000000", Printed);
		Assert.Equal("ca-app-pub-0000000000000000/0000000001", Id("bannerView"));
		Assert.Equal("ca-app-pub-0000000000000000/0000000002", Id("interstitial"));
		Assert.Contains("HandleAdLoaded event received", Printed);
		// Output is measured from this offset so later assertions see only what is printed
		// afterwards.
		int n = Printed.Length;
		ToGameplay();
		Assert.Contains("[AdMob] banner shown", Printed.Substring(n));
		n = Printed.Length;
		// Two exits in a row show one interstitial and load one replacement.
		Do("click pause", "click levels", "click pause", "click levels");
		string s = Printed.Substring(n);
		Assert.Equal(1, Count(s, "[AdMob] interstitial shown"));
		Assert.Equal(1, Count(s, "HandleInterstitialLoaded event received"));
		Assert.Contains("HandleInterstitialOpened event received", s);
		Assert.Contains("HandleInterstitialClosed event received", s);
		Do("click pause", "click levels");
		// n still marks the point before the first of these exits, so the third exit brings the
		// total to two.
		Assert.Equal(2, Count(Printed.Substring(n), "[AdMob] interstitial shown"));
	}
}
