/*
 * Checks the store in the menu and in gameplay by launching with saved values from PP, clicking
 * store buttons and asserting on saved values, shown objects, texts and materials. Every test sets
 * the "TL" value to 2 first, through the Done constant.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The store, in the menu and in gameplay.</summary>
public class StoreTests : GameTest
{
	const string Done = "TL";

	[Fact]
	public void OpeningShowsOwnedSlotsPricesSavedOutfitAndBalances()
	{
		// Slot 0 of hats, tops and bottoms shows as owned with no saved value. Hat 2 is owned and
		// saved as worn, so Hat2 shows instead of Hat0.
		Launch((Done, 2), (PP.GoldPrefs, 700), (PP.DiamondsPrefs, 40), (PP.DressPrefs + "h2", 1), (PP.DressCodePrefs + "h", 2));
		Do("click store");
		Assert.True(Shown("h-0-owned") && Shown("t-0-owned") && Shown("b-0-owned") && Shown("h-2-owned"));
		Assert.False(Shown("h-1-owned"));
		Assert.Equal("200", Text("h-1-price"));
		Assert.True(Shown("Hat2"));
		Assert.False(Shown("Hat0"));
		Assert.Equal("700", Text("GoldText"));
		Assert.Equal("40", Text("diamondsText"));
	}

	[Fact]
	public void BuyingADressTakesGoldOrShowsNotEnoughGold()
	{
		// The hat in slot 1 costs 200, so 250 leaves 50, which is too little for top 1.
		Launch((Done, 2), (PP.GoldPrefs, 250));
		Do("click store", "click h-1-buy");
		Assert.Equal(1, Pref(PP.DressPrefs + "h1"));
		Assert.Equal(50, Pref(PP.GoldPrefs));
		Assert.True(Shown("h-1-owned"));
		Assert.False(Shown("h-1-buy"));
		Do("click t-1-buy");
		Assert.True(Shown("NotEnoughGold"));
		Assert.Equal(0, Pref(PP.DressPrefs + "t1"));
		Assert.Equal(50, Pref(PP.GoldPrefs));
	}

	[Fact]
	public void AnyDressIsPreviewedOnlyAnOwnedOneIsSavedAndWornAfterTheStore()
	{
		Launch((Done, 2), (PP.DressPrefs + "t2", 1));
		ToGameplay();
		// Unowned top 3 is shown but not saved. Owned top 2 is saved as 2 and worn by the player
		// after leaving the store.
		Do("click store", "click t-3");
		Assert.True(Shown("Top3"));
		Assert.Equal(0, Pref(PP.DressCodePrefs + "t"));
		Do("click t-2", "click storeoff");
		Assert.Equal(2, Pref(PP.DressCodePrefs + "t"));
		Assert.True(Shown("PlayerTop2"));
		Assert.False(Shown("PlayerTop0"));
	}

	[Fact]
	public void HorsesAreBoughtWithDiamondsAndAnOwnedOneDressesTheGameplayHorse()
	{
		Launch((Done, 2), (PP.DiamondsPrefs, 150));
		ToGameplay();
		// The horse2 button writes key "1" and costs 100, so 150 leaves 50, too little for horse3.
		Do("click store", "click horses", "click horse2-buy", "click horse3-buy");
		Assert.Equal(1, Pref(PP.HorsesPrefs + "1"));
		Assert.Equal(0, Pref(PP.HorsesPrefs + "2"));
		Assert.Equal(50, Pref(PP.DiamondsPrefs));
		Assert.True(Shown("NotEnoughDiamonds"));
		// An unowned horse only changes the store preview. The gameplay "Horse 3" keeps skin 1
		// until owned horse 2 is picked.
		Do("click 3");
		Assert.Equal("HorseSkin3", Get<SkinnedMeshRenderer>("HorseBody").material.name);
		Assert.True(Shown("HorseProps3"));
		Assert.Equal("HorseSkin1", Get<SkinnedMeshRenderer>("Horse 3").material.name);
		Do("click 2");
		Assert.Equal("HorseSkin2", Get<SkinnedMeshRenderer>("Horse 3").material.name);
	}

	[Fact]
	public void GunsShowTheirPanelAndAreBoughtWithGold()
	{
		Launch((Done, 2), (PP.GoldPrefs, 1600));
		ToGameplay();
		Do("click store", "click guns", "click AK47");
		Assert.True(Shown("5") && Shown("gun5-buy"));
		Assert.False(Shown("pick"));
		// The gun5 button writes key "4" and BuyTL writes key "0". Both together take 1500 of the
		// 1600 gold.
		Do("click gun5-buy");
		Assert.Equal(1, Pref(PP.gunsPrefs + "4"));
		Assert.Equal("Purchased", Text("gun5-price"));
		Assert.True(Shown("pick"));
		Do("click BuyTL");
		Assert.Equal(1, Pref(PP.gunsPrefs + "0"));
		Assert.Equal(100, Pref(PP.GoldPrefs));
		Do("click M4", "click gun6-buy");
		Assert.True(Shown("NotEnoughGoldForGuns"));
		Assert.Equal(0, Pref(PP.gunsPrefs + "5"));
	}

	[Fact]
	public void TabsSwitchPanelsDialogsCloseAndBackRestoresTheOutfit()
	{
		Launch((Done, 2));
		Do("click store", "click guns");
		Assert.True(Shown("gunsPanel") && Shown("Guns3D") && Shown("guns-on"));
		Assert.False(Shown("clothsPanel") || Shown("Character3D") || Shown("cloths-on"));
		// With the video unavailable, this dialog shows instead of the not-enough-gold one.
		Do("click cloths", "click h-1-buy", "click WatchVG");
		Assert.True(Shown("VNot_Available"));
		Assert.False(Shown("NotEnoughGold"));
		Do("click NCB", "click h-1");
		Assert.False(Shown("VNot_Available"));
		// Leaving prints the ad message and puts back hat 0 after hat 1 was previewed.
		Do("click storeback");
		Assert.Contains("[Unity Ads] ad shown", Printed);
		Assert.False(Shown("StorePanel"));
		Assert.True(Obj("Hat0").activeSelf);
		Assert.False(Obj("Hat1").activeSelf);
	}

	[Fact]
	public void DailyRewardPaysOnceADayAndTheNextDayPaysMore()
	{
		Launch((Done, 2));
		// A second claim on the same day adds nothing, so the gold stays at 100.
		Do("click store", "click Dailyreward", "click claim", "click claim");
		Assert.Equal(100, Pref(PP.GoldPrefs));
		// Moving the last claim back one day makes the next claim pay 200, giving 300.
		PlayerPrefs.SetString(DailyReward.LastDayPrefs, DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
		Do("click storeback", "click store", "click claim");
		Assert.Equal(300, Pref(PP.GoldPrefs));
	}

	[Fact]
	public void RewardsAddGoldAndDiamonds()
	{
		Launch((Done, 2));
		Do("click store", "click RewardGold", "click RewardDiamond");
		Assert.Equal(150, Pref(PP.GoldPrefs));
		Assert.Equal(100, Pref(PP.DiamondsPrefs));
		Assert.Equal("100", Text("diamondsText"));
	}
}
