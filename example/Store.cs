/*
 * Builds the store panel hierarchy for a StoreManager and fills its arrays of items, buttons,
 * prices and panels. There are three tabs: clothes, guns and horses. A tab's button, panel and
 * title share one index, and the clothes tab starts selected. Clothes and horses use four buyable
 * buttons each, indexed in step with their price arrays. Guns get ten buttons and property panels
 * in the order of Guns. The caller passes inGameplay to choose between the gameplay-only pick
 * sound and the menu-only back button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The store panel (clothes, horses, guns, daily reward), shared by the menu and gameplay.
/// </summary>
public static class Store
{
	/// <summary>
	/// These gun codes serve as button names and as name labels, in the same order as gunsPrices.
	/// </summary>
	static readonly string[] Guns = { "RBM", "RL", "HG", "VSG", "AK47", "M4", "MP5", "AKS", "RSG", "Rifle" };

	/// <summary>
	/// Root "StorePanel" (inactive) under parent; the StoreManager sits on its child "StoreManager".
	/// </summary>
	public static StoreManager Build(GameObject parent, bool inGameplay)
	{
		GameObject root = GO("StorePanel", parent, false);
		StoreManager sm = Add<StoreManager>("StoreManager", root);
		// Only the character model starts visible; the guns and horse models are hidden.
		GameObject s3d = GO("Store3D", root), ch = GO("Character3D", s3d), h3d = GO("Horse3D", s3d, false);
		sm.main3DObjects = new[] { ch, GO("Guns3D", s3d, false), h3d };
		sm.hats_Go = Items("Hat", ch);
		sm.tops_Go = Items("Top", ch);
		sm.bottom_Go = Items("Bottom", ch);
		sm.horsesBody = Add<SkinnedMeshRenderer>("HorseBody", h3d).gameObject;

		string[] tabs = { "cloths", "guns", "horses" };
		sm.mainButtons = new GameObject[3];
		sm.mainChildrens_1 = new GameObject[3];
		sm.mainChildrens_2 = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject t = Btn(tabs[i], root, sm.mainButtonClicks).gameObject;
			// Tab 0 (cloths) starts with "-on" shown and "-off" hidden; the other tabs are the
			// reverse.
			GO(tabs[i] + "-off", t, i != 0);
			GO(tabs[i] + "-on", t, i == 0);
			sm.mainButtons[i] = t;
			sm.mainChildrens_1[i] = GO(tabs[i] + "Panel", root, i == 0);
			sm.mainChildrens_2[i] = GO(tabs[i] + "Title", root, i == 0);
		}

		GameObject cp = sm.mainChildrens_1[0];
		// The first item of each clothing type costs 0.
		sm.hats_Prices = new[] { 0, 200, 300, 400 };
		sm.tops_Prices = new[] { 0, 300, 400, 500 };
		sm.bottom_Prices = new[] { 0, 200, 300, 400 };
		// Prefix "h-" from 0 gives buttons h-0 to h-3 with children such as h-0-owned and h-0-buy.
		sm.Hat_Buttons = Buyables(cp, "h-", "h-", 0, sm.DressSelectionButtonsClick, sm.buyButtonClick);
		sm.Top_Buttons = Buyables(cp, "t-", "t-", 0, sm.DressSelectionButtonsClick, sm.buyButtonClick);
		sm.Bottom_Buttons = Buyables(cp, "b-", "b-", 0, sm.DressSelectionButtonsClick, sm.buyButtonClick);

		GameObject hp = sm.mainChildrens_1[2];
		sm.Prices_Horses = new[] { 0, 100, 200, 300 };
		// Empty prefix from 1 gives buttons named "1" to "4", with children named horse1-owned,
		// horse1-buy and so on.
		sm.Horse_Selection_Buttons = Buyables(hp, "", "horse", 1, sm.HorsesSelectionButtonsClick, sm.buyButtonClick_Horses);
		sm.Materials_Horses = new Material[4];
		sm.horses_Properties = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Skins are named HorseSkin1 to HorseSkin4; the gameplay horse starts with a
			// HorseSkin1 material.
			sm.Materials_Horses[i] = new Material("HorseSkin" + (i + 1));
			sm.horses_Properties[i] = GO("HorseProps" + (i + 1), hp, i == 0);
		}

		GameObject gp = sm.mainChildrens_1[1];
		sm.gunsPrices = new[] { 500, 600, 700, 800, 1000, 1200, 1400, 1600, 1800, 2000 };
		sm.gunPropertiesPanels = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			// The button's name is its gun code, so ShowSelectedGunProperties gets, for example,
			// "AK47".
			Btn(Guns[i], gp, B => sm.ShowSelectedGunProperties(B.name));
			string n = "gun" + (i + 1);
			// Panels are named "1" to "10", and each holds gun1-name and the other gun1 children.
			GameObject p = sm.gunPropertiesPanels[i] = GO((i + 1).ToString(), gp, false);
			Txt(n + "-name", p, Guns[i]);
			GO(n + "-stats", p);
			GO(n + "-coin", p);
			Txt(n + "-price", p);
			Btn(n + "-buy", p, sm.GunsBuyButtonClick);
		}
		// A null handler adds no listener, so outside gameplay the pick button does nothing when
		// clicked.
		sm.pickButtonGO = Btn("pick", gp, inGameplay ? B => GameController.instance.playGunPickSound() : null, false).gameObject;
		sm.storeTLGOs = new[] { GO("storeTL-buy", gp, false), GO("storeTL-pick", gp, false) };
		sm.notEnoughGoldForGuns = GO("NotEnoughGoldForGuns", gp, false);

		sm.notEnoughGold = GO("NotEnoughGold", root, false);
		Btn("WatchVG", sm.notEnoughGold, sm.mainButtonClicks);
		sm.notEnoughDiamonds = GO("NotEnoughDiamonds", root, false);
		Btn("WatchVD", sm.notEnoughDiamonds, sm.mainButtonClicks);
		sm.VNot_Available = GO("VNot_Available", root, false);
		Btn("NCB", root, sm.mainButtonClicks);

		sm.GoldText = Txt("GoldText", root).gameObject;
		sm.diamondsText = Txt("diamondsText", root).gameObject;
		Btn("RewardGold", root, B => sm.RewardGold());
		Btn("RewardDiamond", root, B => sm.RewardDiamond());
		Btn("Dailyreward", root, sm.mainButtonClicks);
		GameObject dp = sm.dailyRewarPanel = GO("DailyRewardPanel", root, false);
		DailyReward dr = Add<DailyReward>(dp);
		// claimbtn runs before claimReward.
		Btn("claim", dp, B => { sm.claimbtn(); dr.claimReward(); });
		Btn("drclose", dp, B => dp.SetActive(false));
		if (!inGameplay)
			Btn("storeback", root, sm.mainButtonClicks);
		return sm;
	}

	/// <summary>Four placeholder items named prefix0..prefix3 under parent.</summary>
	static GameObject[] Items(string prefix, GameObject parent)
	{
		GameObject[] r = new GameObject[4];
		for (int i = 0; i < 4; i++)
			r[i] = GO(prefix + i, parent);
		return r;
	}

	/// <summary>
	/// Four selection buttons named prefix+index, each with children 0 owned, 1 coin, 2 price Text, 3 buy button.
	/// </summary>
	static GameObject[] Buyables(GameObject parent, string prefix, string label, int first, Action<Button> select, Action<Button> buy)
	{
		GameObject[] r = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// With prefix "h-", label "h-" and first 0, button 2 is named "h-2" and its children
			// are "h-2-owned", "h-2-coin", "h-2-price" and "h-2-buy".
			string n = prefix + (i + first), l = label + (i + first);
			GameObject b = r[i] = Btn(n, parent, select).gameObject;
			GO(l + "-owned", b, false);
			GO(l + "-coin", b);
			Txt(l + "-price", b);
			Btn(l + "-buy", b, buy);
		}
		return r;
	}
}
