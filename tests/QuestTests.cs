/*
 * Checks the gameplay scene through Play, which launches past the tutorials with a chosen number
 * of unlocked main quests and gold, and optionally starts a quest. Quests are started by name
 * ("n-M" main, "n-S" side), and the tests drive them with waypoint touches, messages to enemies,
 * woods and bottles, and waits, then read panels, labels, popups and saved gold, diamonds and
 * quest lock. Panels after a win or a loss appear some seconds later, so many steps wait just past
 * that delay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>Gameplay's start, the quests panel, quests, waypoints, enemies, win, lose, bets, glass, woods and the race.</summary>
public class QuestTests : GameTest
{
	/// <summary>
	/// unlocked goes to QuestLockPrefs and gold to GoldPrefs; quest, when given, is started through
	/// the quests panel.
	/// </summary>
	void Play(int unlocked, string quest = null, int gold = 1000)
	{
		Launch(("TL", 2), (PP.QuestLockPrefs, unlocked), (PP.GoldPrefs, gold));
		ToGameplay();
		if (quest != null)
			Quest(quest);
	}

	void Again()
	{
		// Restarts the level after a loss and lets one short wait pass.
		Do("click retry", "wait 0.1");
	}

	[Fact]
	public void GameplayStartShowsBannerQuestProgressMinimapAndRefreshesCashEachSecond()
	{
		Play(3, gold: 700);
		Assert.Contains("[AdMob] banner shown", Printed);
		// With 3 unlocked, quests 1 to 3 read Completed, 4 is Tracking and can be pressed, and 5
		// and 6 are Locked and cannot.
		Assert.Equal(new[] { "Completed", "Completed", "Completed", "Tracking...", "Locked", "Locked" }, Enumerable.Range(1, 6).Select(i => Text(i + "-MLabel")));
		Assert.True(Get<Button>("4-M").interactable);
		Assert.False(Get<Button>("5-M").interactable);
		Do("show MiniMap");
		Assert.Contains("MiniMap active at (0, 0, 0) rot (0, 0, 0) following Player", Printed);
		// The cash text stays empty until the first one-second refresh, which reads GoldPrefs, so
		// a value saved from outside shows at the next refresh.
		Assert.Equal("", Text("CashText"));
		Do("wait 1");
		Assert.Equal("700", Text("CashText"));
		PlayerPrefs.SetInt(PP.GoldPrefs, 900);
		Do("wait 1");
		Assert.Equal("900", Text("CashText"));
		Assert.False(Shown("TLWelcome") || Shown("TLDim"));
	}

	[Fact]
	public void QuestsPanelSwitchesTabsClosesStaysShutDuringAQuestAndAbandonsIt()
	{
		Play(0);
		Do("click quests", "click squest");
		Assert.True(Shown("SideQuests"));
		Assert.False(Shown("MainQuests"));
		Do("click mquest");
		Assert.True(Shown("MainQuests"));
		Assert.False(Shown("SideQuests"));
		Do("click qback");
		Assert.False(Shown("QuestsPanel"));
		Quest("2-S");
		Do("click quests");
		Assert.False(Shown("QuestsPanel"));
		Do("click CQuest");
		Assert.Null(Obj("SQ2(Clone)"));
		Assert.Null(Obj("GuideLine(Clone)"));
		Assert.True(Shown("SideQuestBar"));
		Do("click quests");
		Assert.True(Shown("QuestsPanel"));
	}

	[Fact]
	public void StartingAQuestLoadsItShowsItsBannerPlaysItsMusicAndSwitchesHorseAndTeleports()
	{
		Play(3);
		Do("click quests");
		// While isLevelLoaded is set, pressing a quest closes the panel but spawns no quest clone.
		GameController.isLevelLoaded = true;
		Do("click 3-M");
		Assert.False(Shown("QuestsPanel"));
		Assert.Null(Obj("Q3(Clone)"));
		GameController.isLevelLoaded = false;
		Do("click quests", "click 3-M");
		Assert.NotNull(Obj("Q3(Clone)"));
		Assert.False(Shown("Horse 3") || Shown("QuestCamera"));
		Assert.Equal("quest theme 1", Get<AudioSource>("GameplayMusic").clip.name);
		// The quest banner appears between 2.9 and 3.1 s after the start and is gone by 13.1 s.
		Do("wait 2.9");
		Assert.False(Shown("MainQuestBanner"));
		Do("wait 0.2");
		Assert.True(Shown("MainQuestBanner"));
		Assert.False(Shown("SideQuestBanner"));
		Do("wait 10");
		Assert.False(Shown("MainQuestBanner"));
		// Main quest 4 hides the gun and side quest bar until it is abandoned.
		Do("click CQuest", "click quests", "click 4-M");
		Assert.False(Shown("Gun") || Shown("SideQuestBar"));
		Assert.Equal("quest theme 0", Get<AudioSource>("GameplayMusic").clip.name);
		Do("click CQuest");
		Assert.True(Shown("Gun") && Shown("SideQuestBar"));
		Quest("4-S");
		Do("wait 3.1");
		Assert.True(Shown("SideQuestBanner"));
		Assert.False(Shown("MainQuestBanner"));
	}

	[Fact]
	public void GuideLineFollowsThePlayerAndEachWaypointTypeActsAndSpeaks()
	{
		Play(3, "6-S");
		LineRenderer L = Get<LineRenderer>("GuideLine(Clone)");
		Assert.Equal(Obj("WP1").transform.position, L.GetPosition(1));
		// After teleporting, the line's start follows the player to (100, 0, 5), the LRO position,
		// while its end stays on the current waypoint.
		Do("touch Player Gun", "wait 0.8", "show GuideLine(Clone)");
		Assert.Equal(Obj("LRO").transform.position, L.GetPosition(0));
		Assert.Contains("line (100, 0, 5) -> (", Printed);
		Assert.Equal(new Vector3(100, 0, 5), L.GetPosition(0));
		Do("touch Player WP1", "wait 1");
		Assert.Contains("♪ WP1Voice", Printed);
		Assert.Equal("Ride to the outlaws' camp", Text("InfoText"));
		Assert.False(Shown("WP1"));
		Assert.True(Shown("WP2") && Shown("Enemy1") && Shown("Enemy3"));
		Assert.Equal(Obj("WP2").transform.position, L.GetPosition(1));
		Do("touch Player WP2");
		Assert.False(Shown("WP2"));
		Assert.True(Shown("WP3"));
		Do("touch Player WP3");
		Assert.False(Shown("WP3"));
		Assert.NotNull(Obj("GuideLine(Clone)"));
		Do("click CQuest");
		Quest("4-M");
		// Quest 4-M's WP2 counts only when touched by its horse, not by the player.
		Do("touch Player WP1", "touch Player WP2", "wait 3.1");
		Assert.False(Shown("WinPanel"));
		Do("touch \"Horse 3 for MobileQ4\" WP2", "wait 3.1");
		Assert.True(Shown("WinPanel"));
	}

	[Fact]
	public void EnemyDeathsCountDownToAWinAndARewardedEnemyPaysAndStops()
	{
		Play(6, "7-M", 0);
		Do("wait 0.1");
		Hit("Enemy", 1, 1);
		// A rewarded enemy pays 50 gold, shows "50+" and has its NavMeshAgent turned off.
		Do("send Enemy1 givemereward");
		Assert.Equal("50+", Text("PopupText"));
		Assert.Equal(50, Pref(PP.GoldPrefs));
		Assert.Equal("50", Text("CashText"));
		Do("show Enemy1");
		Assert.Contains("Enemy1 active at (0, 0, 0) rot (0, 0, 0) NavMeshAgent off", Printed);
		Assert.True(Shown("WP1"));
		// The second death replaces WP1 with WP2; six deaths are needed before the win panel
		// appears.
		Hit("Enemy", 2, 2);
		Assert.False(Shown("WP1"));
		Assert.True(Shown("WP2"));
		Hit("Enemy", 3, 5);
		Do("wait 3.1");
		Assert.False(Shown("WinPanel"));
		Hit("Enemy", 6, 6);
		Do("wait 3.1");
		Assert.True(Shown("WinPanel"));
	}

	[Fact]
	public void WinPaysByQuestUnlocksTheNextMainQuestShowsThePanelAfter3sAndClosesTheLevel()
	{
		Play(7, "8-M", 0);
		Do("touch Player WP1", "wait 0.1");
		Hit("Enemy", 1, 2);
		// Winning 8-M from 0 gold saves 1200 gold and 20 diamonds, and raises the lock from 7 to
		// 8, so 9-M becomes Tracking.
		Assert.Equal(1200, Pref(PP.GoldPrefs));
		Assert.Equal(20, Pref(PP.DiamondsPrefs));
		Assert.Equal(8, Pref(PP.QuestLockPrefs));
		Assert.Equal("Tracking...", Text("9-MLabel"));
		Assert.True(Get<Button>("9-M").interactable);
		Do("wait 2.9");
		Assert.False(Shown("WinPanel"));
		Do("wait 0.2");
		Assert.True(Shown("WinPanel"));
		Assert.Null(Obj("Q8(Clone)"));
		Assert.Null(Obj("GuideLine(Clone)"));
		Do("click next", "wait 0.1", "click play", "wait 0.1");
		Quest("6-S");
		Do("touch Player WP1", "wait 0.1");
		Hit("Enemy", 1, 3);
		// Side quest 6-S adds 450 gold (1200 to 1650) and 4 diamonds, but leaves the quest lock at
		// 8.
		Assert.Equal(1650, Pref(PP.GoldPrefs));
		Assert.Equal(24, Pref(PP.DiamondsPrefs));
		Assert.Equal(8, Pref(PP.QuestLockPrefs));
		Assert.True(Shown("RateUsDialogue") && Shown("SideQuestBar"));
		Do("wait 3.1");
		Assert.True(Shown("WinPanel"));
	}

	[Fact]
	public void TimerHealthRunnerAndCliffEachShowTheLosePanelTwoSecondsLater()
	{
		Play(5, "5-S");
		Do("wait 0.1");
		// 0.1 s in, the timer shows 44; it reaches 0 at 45 s, and the lose panel appears between
		// 1.9 and 2.1 s after that.
		Assert.Equal("44", Text("TimerText"));
		Do("wait 44.9");
		Assert.Equal("0", Text("TimerText"));
		Do("wait 1.9");
		Assert.False(Shown("LosePanel"));
		Do("wait 0.2");
		Assert.True(Shown("LosePanel"));
		Again();
		Quest("6-M");
		Do("touch Player WP1", "wait 0.1");
		Do("send Enemy1 HitPlayer");
		// Each hit takes 0.05 off the bar, so 20 hits empty it, yet no loss shows until a 21st hit
		// arrives.
		Assert.Equal(0.95f, Get<Image>("HealthBar").fillAmount, 4);
		Do(Enumerable.Repeat("send Enemy2 HitPlayer", 19).ToArray());
		Assert.Equal(0f, Get<Image>("HealthBar").fillAmount, 4);
		Do("wait 2.1");
		Assert.False(Shown("LosePanel"));
		Do("send Enemy1 HitPlayer");
		Do("wait 2.1");
		Assert.True(Shown("LosePanel"));
		Again();
		Quest("5-M");
		Do("wait 0.1", "touch Runner CR", "wait 2.1");
		Assert.True(Shown("LosePanel"));
		Again();
		Quest("4-S");
		Do("touch Player Cliff", "wait 2.1");
		Assert.True(Shown("LosePanel"));
	}

	[Fact]
	public void BetWaypointsShowTheBetScreenWhereTheBetMovesAndOkbetTakesItAndStartsTheRound()
	{
		Play(0, "1-M");
		Do("touch Player WP1", "touch Player WP2");
		Assert.True(Shown("BetScreen"));
		Do("click closebet");
		Assert.False(Shown("BetScreen"));
		Assert.True(Shown("WP2"));
		// Two raises and one lowering leave a bet of 100, which okbet takes from 1000 gold,
		// leaving 900.
		Do("touch Player WP2", "click betp", "click betp", "click betm");
		Assert.Equal("100", Text("BetText"));
		Do("click okbet");
		Assert.Equal(900, Pref(PP.GoldPrefs));
		Assert.Equal("900", Text("CashText"));
		Assert.False(Shown("BetScreen") || Shown("WP2"));
		Assert.True(Shown("Woods") && Shown("Timer"));
		Assert.Equal("29", Text("TimerText"));
		Do("wait 1");
		Hit("Wood", 1, 1);
		Assert.Equal("8+", Text("PopupText"));
		Do("click CQuest");
		// In side quest 1-S, the bet screen shows with WP2 already hidden.
		Quest("1-S");
		Do("touch Player WP1", "touch Player WP2");
		Assert.True(Shown("BetScreen"));
		Assert.False(Shown("WP2"));
	}

	[Fact]
	public void BottleHitsCrashLeaveBrokenGlassAndCountDownThroughTheRoundsToAWin()
	{
		Play(0, "2-S", 0);
		Do("touch Player WP1");
		Assert.True(Shown("GlassRound1"));
		Assert.False(Shown("WP1"));
		Assert.Null(Obj("GuideLine(Clone)"));
		// A hit bottle is destroyed and replaced by a broken glass clone with a crash sound.
		Hit("Bottle", 1, 1);
		Assert.Null(Obj("Bottle1"));
		Assert.NotNull(Obj("BrokenGlass(Clone)"));
		Assert.Contains("♪ bottle crash", Printed);
		Assert.Equal("Good Hit", Text("PopupText"));
		Do("wait 0.7");
		Assert.True(Shown("GlassRound2"));
		Assert.False(Shown("GlassRound1"));
		// The rounds hold 1, 12 and 26 bottles; only the 39th hit leads to the win, which pays 250
		// gold.
		Hit("Bottle", 2, 13);
		Do("wait 0.7");
		Assert.True(Shown("GlassRound3"));
		Hit("Bottle", 14, 38);
		Do("wait 3.1");
		Assert.False(Shown("WinPanel"));
		Hit("Bottle", 39, 39);
		Do("wait 3.1");
		Assert.True(Shown("WinPanel"));
		Assert.Equal(250, Pref(PP.GoldPrefs));
	}

	[Fact]
	public void WoodsAppearOneASecondFallWhenHitCountOnceAndWinWhenTheScoreBeatsTheBet()
	{
		Play(0, "1-M");
		// Woods appear one per second after okbet, the first at 1.0 s.
		Do("touch Player WP1", "touch Player WP2", "click okbet", "wait 0.9");
		Assert.False(Shown("Wood1"));
		Do("wait 0.1");
		Assert.True(Shown("Wood1"));
		Hit("Wood", 1, 1);
		Do("show Wood1");
		Assert.Contains("Wood1 active at (0, 0, 0) rot (0, 0, 0) Animator off gravity on kinematic off", Printed);
		Assert.Null(Obj("Wood1").transform.parent);
		Assert.Equal("4+", Text("PopupText"));
		// Hitting Wood1 again must not add to the score.
		Hit("Wood", 1, 1);
		Do("wait 0.7", "wait 2.5");
		Assert.True(Shown("Wood2") && Shown("Wood3"));
		Assert.False(Shown("Wood4"));
		Do("wait 4");
		Hit("Wood", 2, 7);
		Do("wait 0.7", "wait 12");
		Hit("Wood", 8, 18);
		// With the default bet taken, gold is 950 until the 19th wood, which pays 500 and brings
		// it to 1450.
		Assert.Equal(950, Pref(PP.GoldPrefs));
		Hit("Wood", 19, 19);
		Assert.Equal(1450, Pref(PP.GoldPrefs));
		Do("wait 3");
		Assert.True(Shown("WinPanel"));
		Assert.False(Shown("LosePanel"));
	}

	[Fact]
	public void RaceCheckpointsHideAndShowTheNextAndTheLastWins()
	{
		Play(2, "3-M", 0);
		Assert.True(Shown("CP1"));
		Assert.False(Shown("CP2"));
		// Each checkpoint reached hides itself and shows only the next one.
		Do("touch RaceHorse CP1");
		Assert.False(Shown("CP1") || Shown("CP3"));
		Assert.True(Shown("CP2"));
		Do("touch RaceHorse CP2", "touch RaceHorse CP3", "wait 3.1");
		Assert.True(Shown("CP4"));
		Assert.False(Shown("WinPanel"));
		Do("touch RaceHorse CP4");
		Assert.False(Shown("CP4"));
		// The last checkpoint pays 700 gold at once; the win panel follows 3.1 s later.
		Assert.Equal(700, Pref(PP.GoldPrefs));
		Do("wait 3.1");
		Assert.True(Shown("WinPanel"));
	}
}
