/*
 * Tests the main menu and cutscene scenes: saved sound and gold on start, the play path through
 * the cutscene, store links and which cutscene a quest index picks. Each test starts from the base
 * class's reset engine, prefs and statics, so values such as levelToLoad set here never leak into
 * other tests.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The main menu and the cutscene.</summary>
public class MenuTests : GameTest
{
	[Fact]
	public void StartHidesBannerShowsSavedSoundAndZeroesGoldBeforeTutorial()
	{
		// SoundPrefs 1 means sound off: the soundoff button is shown and volume is 0. With no TL
		// saved, the gold is zeroed.
		Launch((PP.SoundPrefs, 1), (PP.GoldPrefs, 500));
		Assert.Contains("[AdMob] banner hidden", Printed);
		Assert.False(Shown("soundon"));
		Assert.True(Shown("soundoff"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0, Pref(PP.GoldPrefs));
	}

	[Fact]
	public void SoundChoiceIsSavedAndEverySceneStartsWithIt()
	{
		Launch();
		Do("click soundon");
		Assert.Equal(1, Pref(PP.SoundPrefs));
		Assert.True(Shown("soundoff"));
		Assert.Equal(0f, AudioListener.volume);
		// Volume is put back to 1 by hand, so the check after each scene load shows that the scene
		// itself applied the saved choice.
		AudioListener.volume = 1;
		Do("click play", "wait 0.1");
		Assert.Equal(0f, AudioListener.volume);
		AudioListener.volume = 1;
		Do("click skip", "wait 0.1");
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void PlayGoesThroughTheCutsceneOnlyUntilGameplayHasRun()
	{
		Launch();
		Do("click play");
		Assert.Equal("cutscene", Scene);
		Do("click skip", "wait 0.1", "click pause", "click home", "wait 0.1");
		Assert.Equal("mainmenu", Scene);
		Do("click store", "click playS");
		Assert.Equal("gameplay", Scene);
	}

	[Fact]
	public void RateUsAndMoreGamesOpenTheStorePages()
	{
		Launch();
		Do("click rateus", "click more");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=" + Application.identifier, Printed);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Publisher+Four", Printed);
	}

	[Fact]
	public void StoreButtonOpensTheStore()
	{
		Launch();
		Do("click store");
		Assert.True(Shown("StorePanel"));
	}

	[Theory]
	[InlineData(1, "Cutscene0", "gameplay")]
	[InlineData(4, "Cutscene1", "gameplay")]
	[InlineData(10, "Cutscene2", "mainmenu")]
	[InlineData(5, null, "gameplay")]
	public void CutsceneFollowsTheQuestIndexAndSkipGoesOn(int quest, string cutscene, string next)
	{
		Launch();
		// Set directly as a static; the base constructor restores it before the next test.
		GameController.levelToLoad = quest;
		Do("click play", "wait 0.1");
		foreach (string C in new[] { "Cutscene0", "Cutscene1", "Cutscene2" })
			Assert.Equal(C == cutscene, Shown(C));
		Do("click skip");
		Assert.Equal(next, Scene);
	}
}
