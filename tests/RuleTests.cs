/*
 * Checks the game's rules by launching it with chosen saved values, playing scripted input and
 * asserting on shown objects, texts and saved values. Most tests start from the "TL" value 2, so
 * the tutorial test alone launches with no values. KillAll is the shared path to clear a quest's
 * enemies.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the game rests on: the tutorial's steps, bets, win and lose, unlocking, rounds, the rate dialog and paused time.</summary>
public class RuleTests : GameTest
{
	/// <summary>
	/// Touches the first waypoint, then hits enemies numbered 1 to the given count.
	/// </summary>
	void KillAll(int enemies)
	{
		Do("touch Player WP1", "wait 0.1");
		Hit("Enemy", 1, enemies);
	}

	[Fact]
	public void TutorialStepsOutOfTurnAreIgnoredAndTheZonesJumpAhead()
	{
		Launch();
		ToGameplay();
		Do("wait 2");
		// At 9 the tutorial waits for a zone. Keys, quest clicks and TL clicks leave the counter
		// unchanged.
		Assert.Equal(9, GameController.TLCounter);
		Assert.True(Shown("TLHint"));
		Do("key T", "click quests", "click TL");
		Assert.Equal(9, GameController.TLCounter);
		// Touching zone TLZ7 skips the counter from 9 straight to 18. The horse cube then moves it
		// to 19.
		Do("touch Player TLZ7");
		Assert.Equal(18, GameController.TLCounter);
		Do("touch Player HorseCube");
		Assert.Equal(19, GameController.TLCounter);
		Assert.True(Shown("horse"));
	}

	[Fact]
	public void BetStaysBetween50And500AndIsTakenOnlyWhenGoldCoversIt()
	{
		// With 100 gold, a 500 bet is refused and 100 is accepted.
		Launch(("TL", 2), (PP.GoldPrefs, 100));
		ToGameplay();
		Quest("1-S");
		Do("touch Player WP1", "touch Player WP2", "click betm");
		Assert.True(Shown("BetScreen"));
		Assert.Equal("50", Text("BetText"));
		// Ten presses from 50 would reach 550, so the 500 asserted shows the upper bound holds.
		for (int i = 0; i < 10; i++)
			Do("click betp");
		Assert.Equal(500, GameController.betCounter);
		Do("click okbet");
		Assert.Equal(100, Pref(PP.GoldPrefs));
		Assert.True(Shown("BetScreen") && Shown("InfoDialogue"));
		Assert.False(Shown("Timer"));
		// Eight presses take 500 down to 100, which is 50 per press. The bet now equals the gold,
		// so the gold drops to 0.
		for (int i = 0; i < 8; i++)
			Do("click betm");
		Do("click okbet");
		Assert.Equal("100", Text("BetText"));
		Assert.Equal(0, Pref(PP.GoldPrefs));
		Assert.False(Shown("BetScreen"));
		Assert.True(Shown("Woods") && Shown("Timer"));
	}

	[Fact]
	public void WinAndLoseExcludeEachOther()
	{
		Launch(("TL", 2), (PP.GoldPrefs, 10));
		ToGameplay();
		Quest("4-S");
		// Reaching the cliff before the enemies die loses the quest and leaves the gold at 10.
		// After the retry, killing them first and then touching the cliff wins.
		Do("touch Player WP1", "touch Player Cliff", "wait 0.1");
		KillAll(2);
		Do("wait 3");
		Assert.True(Shown("LosePanel"));
		Assert.False(Shown("WinPanel"));
		Assert.Equal(10, Pref(PP.GoldPrefs));
		Do("click retry", "wait 0.1");
		Quest("4-S");
		KillAll(2);
		Do("touch Player Cliff", "wait 3");
		Assert.True(Shown("WinPanel"));
		Assert.False(Shown("LosePanel"));
	}

	[Theory]
	[InlineData(7, "8-M", 2, 8)]
	[InlineData(7, "2-M", 2, 7)]
	[InlineData(7, "6-S", 3, 7)]
	[InlineData(10, "11-M", 5, 10)]
	public void OnlyWinningTheTrackedMainQuestUnlocksTheNextUpTo10(int locked, string quest, int enemies, int after)
	{
		// Cases: winning 8-M from 7 unlocks 8. Winning the already open 2-M, or side quest 6-S,
		// leaves 7. Winning 11-M at 10 stays at the cap.
		Launch(("TL", 2), (PP.QuestLockPrefs, locked));
		ToGameplay();
		Quest(quest);
		KillAll(enemies);
		Assert.Equal(after, Pref(PP.QuestLockPrefs));
		// The sum is taken before concatenation, so after = 8 gives "9-MLabel" tracking and
		// "10-MLabel" locked.
		Assert.Equal("Tracking...", Text(after + 1 + "-MLabel"));
		if (after < 10)
			Assert.Equal("Locked", Text(after + 2 + "-MLabel"));
	}

	[Fact]
	public void GlassRoundsOfSideQuest3SwitchAt36And18()
	{
		Launch(("TL", 2));
		ToGameplay();
		Quest("3-S");
		// There are 37 bottles. After 1 hit, 36 remain and round 2 shows. After 19 hits, 18 remain
		// and round 3 shows. All 37 win.
		Do("touch Player WP1");
		Hit("Bottle", 1, 1);
		Do("wait 0.7");
		Assert.True(Shown("GlassRound2"));
		Assert.False(Shown("GlassRound1"));
		Hit("Bottle", 2, 18);
		Do("wait 0.7");
		Assert.False(Shown("GlassRound3"));
		Hit("Bottle", 19, 19);
		Do("wait 0.7");
		Assert.True(Shown("GlassRound3"));
		Hit("Bottle", 20, 37);
		Do("wait 3");
		Assert.True(Shown("WinPanel"));
	}

	[Fact]
	public void WoodRoundsSwitchAt18And12AndATieWithTheBetLoses()
	{
		Launch(("TL", 2), (PP.GoldPrefs, 600));
		ToGameplay();
		Quest("1-M");
		Do("touch Player WP1", "touch Player WP2", "click okbet", "wait 1");
		// There are 19 wood pieces. After 1 hit, 18 remain for round 2. After 7 hits, 12 remain
		// for round 3.
		Hit("Wood", 1, 1);
		Do("wait 0.7");
		Assert.True(Shown("WoodRound2"));
		Do("wait 6");
		Hit("Wood", 2, 6);
		Do("wait 0.7");
		Assert.False(Shown("WoodRound3"));
		Hit("Wood", 7, 7);
		Do("wait 0.7");
		Assert.True(Shown("WoodRound3"));
		// Sets the bet to 76, which the test treats as a tie with the score of all 19 hits, and a
		// tie must lose.
		GameController.betCounter = 19 * 4;
		Do("wait 12");
		Hit("Wood", 8, 19);
		Do("wait 3");
		Assert.True(Shown("LosePanel"));
	}

	[Fact]
	public void RateDialogShowsOnEverySecondMainWinAndEverySideWin()
	{
		Launch(("TL", 2), (PP.QuestLockPrefs, 7));
		ToGameplay();
		Quest("8-M");
		// The first main win shows no dialog and the second one does. The side win after it shows
		// the dialog again.
		KillAll(2);
		Assert.False(Shown("RateUsDialogue"));
		Do("wait 3", "click continue", "click play", "wait 0.1");
		Quest("9-M");
		KillAll(3);
		Assert.True(Shown("RateUsDialogue"));
		Do("click crus", "wait 3", "click continue", "click play", "wait 0.1");
		Quest("7-S");
		KillAll(2);
		Assert.True(Shown("RateUsDialogue"));
	}

	[Fact]
	public void PausedTimeStopsTheQuestTimer()
	{
		Launch(("TL", 2));
		ToGameplay();
		Quest("5-S");
		// The 60 paused seconds do not count, leaving "4" on the timer. Seven more seconds then
		// run it out.
		Do("wait 40", "click pause", "wait 60", "click resume");
		Assert.False(Shown("LosePanel"));
		Assert.Equal("4", Text("TimerText"));
		Do("wait 5", "wait 2");
		Assert.True(Shown("LosePanel"));
	}
}
