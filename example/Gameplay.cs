/*
 * Builds the gameplay scene by creating objects and storing them in GameController fields: the HUD
 * and its dialogs, the quest list, the tutorial overlays, the store, the player and horse, the
 * teleport points, the quest prefabs and the sounds. Most buttons share gc.gamePlayButtonClick,
 * which receives the clicked Button and so can tell buttons apart by name. The order of steps
 * matters. The aim object and health bar are created before the player that uses them. The store
 * comes before the outfits, whose counts follow the store's item arrays. Quests.Build runs before
 * the tutorial levels because it makes the guide-line prefab they use.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Invector.vShooter;
using static Build;

/// <summary>
/// Builds scene "gameplay": the ads, the GameController with its UI, the player, horse, teleports, tutorial, quests and store.
/// </summary>
public static class Gameplay
{
	public static void Build()
	{
		Menu.Ads();
		RenderSettings.skybox = new Material("Skybox");
		RenderSettings.skybox.SetFloat("_Exposure", 1);
		Add<DayNightScript>("DayNight").DirectionalLight = GO("DirectionalLight");
		Add<EssentialLinks>("EssentialLinks");
		GameController gc = Add<GameController>("GameController");
		// One shared handler for the HUD, dialog and panel buttons; it is told which button fired
		// by the Button passed in.
		Action<Button> C = gc.gamePlayButtonClick;
		GameObject cv = GO("Canvas"), gp = gc.gameplayPanel = GO("GameplayPanel", cv);
		foreach (string n in new[] { "store", "quests", "pause", "CQuest" })
			Btn(n, gp, C);
		gc.MapON = GO("MapON", gp, false);
		gc.MapE = GO("MapE", gp);
		gc.Mapc = GO("Mapc", gp, false);
		// Both speed buttons start hidden; the horse button below calls
		// enableSpeedUpDownButton(true) and the dismount button calls it with false.
		gc.SlowDown = Btn("SlowDown", gp, B => gc.SpeedUP_Btn(), false).gameObject;
		gc.SpeedUp = Btn("SpeedUp", gp, B => gc.Slow_Btn(), false).gameObject;
		// The cash holder is assigned to GamePlayCashGO inside the call, and the CashText label is
		// created under it.
		Txt("CashText", gc.GamePlayCashGO = GO("Cash", gp));
		gc.timerText = Txt("TimerText", gc.timerGO = GO("Timer", gp, false));
		gc.popupTextGo = Txt("PopupText", gp, "", false).gameObject;
		gc.handAnimQuestGO = GO("QuestHand", gp, false);
		gc.mainQuestShow = GO("MainQuestBanner", gp, false);
		gc.sideQuestShow = GO("SideQuestBanner", gp, false);
		gc.irritatingThingsOnGamePlayScreen = new[] { GO("Joystick", gp) };
		// The horse button passes its numbers straight to TutorialLevelPanelEnableDisableFunc, so
		// the tutorial is driven by these literals.
		GameObject horseBtn = Btn("horse", gp, B =>
		{
			gc.enableSpeedUpDownButton(true);
			gc.TutorialLevelPanelEnableDisableFunc(19);
			gc.TutorialLevelPanelEnableDisableFunc(995);
		}).gameObject;
		Btn("dismount", gp, B => gc.enableSpeedUpDownButton(false));
		// Created here but wired to PlayerHealth.healthImage only once the player exists.
		Image health = Add<Image>("HealthBar", gp);
		// Given to vShooterManager.AimCan further down, so it must exist before the player is
		// built.
		GameObject aim = GO("AimCan", gp);

		GameObject qp = gc.QuestsPanel = GO("QuestsPanel", cv, false), mq = GO("MainQuests", qp), sq = GO("SideQuests", qp, false);
		gc.questsChildPanels = new[] { mq, sq };
		// Eleven buttons, one per entry of MainQuests_GOs from Quests.Build and of
		// reward/rewardDiamonds; index i is quest i+1.
		gc.Main_Quests_Buttons = new GameObject[11];
		for (int i = 0; i < 11; i++)
		{
			// Named "1-M" to "11-M"; each gets an Icon and a Status child holding a label such as
			// "1-MLabel".
			GameObject b = gc.Main_Quests_Buttons[i] = Btn(i + 1 + "-M", mq, gc.MainQuestButtonClick).gameObject;
			GO("Icon", b);
			Txt(b.name + "Label", GO("Status", b));
		}
		// Side quest buttons "1-S" to "8-S" match the eight SideQuests_GOs and the eight side
		// reward entries, and they share the main quest click handler.
		for (int i = 1; i <= 8; i++)
			Btn(i + "-S", sq, gc.MainQuestButtonClick);
		Btn("TL", mq, C);
		Btn("SQTL", sq, C);
		foreach (string n in new[] { "mquest", "squest", "qback" })
			Btn(n, qp, C);

		GameObject info = gc.infoDialogue = GO("InfoDialogue", cv, false);
		TextTyper tt = Add<TextTyper>(info);
		tt.textComp = Txt("InfoText", info);
		tt.typeClip = Clip("typing", 0.3f);
		Btn("closed", info, C);
		GameObject vo = GO("VoiceOver", info);
		Add<PlayVoiceOver>(vo).ListOfAudioClips = new[] { Clip("tutorial voice", 3) };
		Add<AudioSource>(vo).playOnAwake = false;

		// A single object fills both the Betscreen and betDialogue fields.
		GameObject bet = gc.Betscreen = gc.betDialogue = GO("BetScreen", cv, false);
		// The label reads the static betCounter once, when the scene is built.
		gc.betText = Txt("BetText", bet, GameController.betCounter.ToString()).gameObject;
		foreach (string n in new[] { "betp", "betm", "okbet", "closebet" })
			Btn(n, bet, C);
		gc.RateUsDialogue = Panel("RateUsDialogue", cv, C, "rateus", "crus");
		gc.winPanel = Panel("WinPanel", cv, C, "next", "continue");
		gc.losePanel = Panel("LosePanel", cv, C, "retry", "skip");
		gc.pausePanel = Panel("PausePanel", cv, C, "resume", "home", "restart", "levels");
		(gc.objectivePanel = Panel("ObjectivePanel", cv, C, "Okay")).SetActive(true);
		gc.loadingPanel = GO("LoadingPanel", cv, false);
		gc.fadeInOutPanel = GO("FadePanel", cv, false);

		// The order of these names is their index in TutorialLevelItems: for example ti[1] is
		// TLMapHint, ti[17] is TLTopHint, and ti[7], ti[8] and ti[13] are the three "Hand" items.
		string[] tn = { "TLDim", "TLMapHint", "TLGunHint", "TLHint", "TLStoreDim", "TLClothsHint", "TLGunsHint", "TLClothsHand",
			"TLGunsHand", "TLStoreOffHint", "TLQuestsHint", "TLStartHint", "TLHorseHint", "TLQuestsHand", "TLStoreHand", "TLQuestBar",
			"TLWelcome", "TLTopHint", "TLHorseArrow", "TLRideHint", "TLSideHint", "TLSquestHint", "TLSQTLHint", "TLRunDemo" };
		GameObject tp = GO("TutorialPanel", cv);
		GameObject[] ti = gc.TutorialLevelItems = new GameObject[24];
		// Every tutorial item starts inactive under an active TutorialPanel.
		for (int i = 0; i < 24; i++)
			ti[i] = GO(tn[i], tp, false);
		GO("TLMapOpen", ti[1]);
		GO("TLMapClose", ti[1], false);
		GO("TLGunBuy", ti[2], false);
		GO("TLGunPick", ti[2], false);
		GO("TLStoreHint", ti[3], false);
		GO("TLQuestHint", ti[3], false);
		// The three hand items carry an Animator that starts disabled.
		foreach (int i in new[] { 7, 8, 13 })
			Add<Animator>(ti[i]).enabled = false;
		Btn("TLTopOk", ti[17], B => gc.TutorialLevelPanelEnableDisableFunc(996));

		// inGameplay true gives the store's pick button a sound handler and leaves out the
		// storeback button.
		StoreManager sm = Store.Build(cv, true);
		// The StoreManager sits on a child of the StorePanel root, so its parent is the panel;
		// likewise the parent of Character3D is Store3D.
		gc.storePanel = sm.transform.parent.gameObject;
		gc.Objects_3D = sm.main3DObjects[0].transform.parent.gameObject;
		Btn("storeoff", gc.storePanel, C);
		Btn("BuyTL", gc.storePanel, C);
		// The minimap lives on its own canvas, outside the main Canvas.
		gc.mapminiGO = Add<bl_MiniMap>("MiniMap", gc.mapMiniCanvas = GO("MiniMapCanvas")).gameObject;

		// The player carries the "Player" tag and is placed at the scene root.
		GameObject pl = gc.player = GO("Player", null, true, "Player");
		vShooterManager vs = Add<vShooterManager>(pl);
		vs.alwaysAiming = true;
		vs.AimCan = aim;
		Add<PlayerLevelHandler>(pl);
		PlayerHealth ph = Add<PlayerHealth>(pl);
		ph.player_Health = 100;
		ph.healthImage = health.gameObject;
		DressUpPlayer du = Add<DressUpPlayer>(pl);
		// The outfit counts are taken from the store's arrays (four each), so "PlayerHat0" to
		// "PlayerHat3" line up with store indices.
		du.hats = Outfit("PlayerHat", sm.hats_Go.Length, pl);
		du.tops = Outfit("PlayerTop", sm.tops_Go.Length, pl);
		du.bottom = Outfit("PlayerBottom", sm.bottom_Go.Length, pl);
		GO("LRO", pl, true, "LRO");
		GO("Revolver", gc.playerGunhandObject = GO("GunHand", pl), false);

		// One horse fills both GameController.Horse and the store's playerHorseinGameplay, placed
		// at (3, 0, 0).
		GameObject h = gc.Horse = sm.playerHorseinGameplay = At(GO("Horse 3"), 3, 0);
		Add<bl_MiniMapItem>(h);
		Add<SkinnedMeshRenderer>(h).material = new Material("HorseSkin1");
		Add<HorseColliderScript>(h);
		Add<HorseCheckpointDetector>(h);
		gc.mainCamera = Add<Camera>("MainCamera").gameObject;
		gc.HorseCamera = Add<Camera>("HorseCamera", null, false).gameObject;

		// Gun (x 10) and GunW (x 100) are teleport points tagged "TP"; SideQuestBar is an ordinary
		// object at x 20.
		GameObject gun = gc.StoreTPPointGO = TP("Gun", 10, 0), gunW = TP("GunW", 100, 0), bar = gc.sideQuestBarTPPointGO = At(GO("SideQuestBar"), 20, 0);
		At(GO("EP", gun), 10, 3);
		// The door at (100, 0, 5) sits beside GunW.
		Add<TeleportSystemSc>(gun).destinationPoint = At(GO("GunStoreDoor"), 100, 5).transform;
		Add<bl_MiniMapItem>(bar);
		gc.tppointstohide = new[] { gun, bar };
		Add<TPPointLM>("TPPoints").TPPs = new[] { gun, gunW, bar };
		GO("NoEntry");
		Quests.Trig(GO("TLF"));
		// This must run before Tutorial and SideTutorial, because their LevelHandlers copy the
		// guide-line prefab that Build creates.
		Quests.Build(gc);
		gc.TLGo = Quests.Tutorial(horseBtn, h, GO("GunStoreSign"));
		gc.sideQuestTutorialLevel = Quests.SideTutorial();

		GameObject s = GO("Sounds");
		gc.buttonClickAudioGO = Snd("ButtonClick", s, "button click", 0.2f).gameObject;
		gc.gunPickSound = Snd("GunPick", s, "gun pick").gameObject;
		gc.gunCloseAudioGO = Snd("GunClose", s, "gun close").gameObject;
		gc.gunBuySoundGO = Snd("GunBuy", s, "gun buy").gameObject;
		gc.bottleCrashSoundGO = Snd("BottleCrash", s, "bottle crash").gameObject;
		gc.whistleSoundGo = Snd("Whistle", s, "whistle").gameObject;
		// Only the gameplay theme is both active and set to play on awake; the store theme starts
		// inactive.
		gc.GamePlaySound = gc.BGAudioSource = Snd("GameplayMusic", s, "gameplay theme", 60, true, true).gameObject;
		gc.StoreSound = Snd("StoreMusic", s, "store theme", 60, false, true).gameObject;
		gc.bgsoundClips = new[] { Clip("quest theme 0", 60), Clip("quest theme 1", 60) };
		// The reward tables are indexed by quest: 11 entries each for main quests and 8 each for
		// side quests.
		gc.reward = new[] { 500, 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500 };
		gc.rewardDiamonds = new[] { 5, 5, 10, 10, 15, 15, 20, 20, 25, 25, 30 };
		gc.rewardSide = new[] { 200, 250, 300, 350, 400, 450, 500, 550 };
		gc.rewardDiamondsSide = new[] { 2, 2, 3, 3, 4, 4, 5, 5 };
	}

	/// <summary>An inactive panel holding buttons wired to C.</summary>
	static GameObject Panel(string name, GameObject parent, Action<Button> C, params string[] buttons)
	{
		GameObject P = GO(name, parent, false);
		// Each button is named after its string and routed to the shared handler.
		foreach (string b in buttons)
			Btn(b, P, C);
		return P;
	}

	static GameObject[] Outfit(string prefix, int n, GameObject parent)
	{
		GameObject[] r = new GameObject[n];
		// Names run prefix plus index from 0, e.g. "PlayerTop0".
		for (int i = 0; i < n; i++)
			r[i] = GO(prefix + i, parent);
		return r;
	}

	static GameObject At(GameObject G, float x, float z)
	{
		// y is always 0; only x and z are chosen.
		G.transform.position = new Vector3(x, 0, z);
		return G;
	}

	/// <summary>A teleport point: tag "TP", a trigger, a minimap icon.</summary>
	static GameObject TP(string name, float x, float z)
	{
		// Trig adds a trigger BoxCollider, and the minimap item is added after positioning.
		GameObject G = At(Quests.Trig(GO(name, null, true, "TP")), x, z);
		Add<bl_MiniMapItem>(G);
		return G;
	}
}
