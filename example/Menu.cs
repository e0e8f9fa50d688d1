/*
 * Builds the main menu and cutscene scenes. Each starts with the ad manager, then a controller
 * whose fields are filled with the objects it drives. The main menu routes its buttons to
 * mainMenubuttonClick and embeds the store panel.
 */
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Builders for the scenes "mainmenu" and "cutscene".
/// </summary>
public static class Menu
{
	/// <summary>The scene's ad manager, with made-up AdMob ids; create it first in a scene.</summary>
	public static AdsManagerLandelio Ads()
	{
		AdsManagerLandelio A = Add<AdsManagerLandelio>("AdsManager");
		// Placeholder ids only.
		A.androidAdmobAppId = "ca-app-pub-0000000000000000~0000000000";
		A.androidAdmobBanner = "ca-app-pub-0000000000000000/0000000001";
		A.androidAdmobInterstitial = "ca-app-pub-0000000000000000/0000000002";
		A.androidAdmobRewardedVideoID = "ca-app-pub-0000000000000000/0000000003";
		return A;
	}

	public static void BuildMainMenu()
	{
		Ads();
		Add<EssentialLinks>("EssentialLinks");
		MainMenuController M = Add<MainMenuController>("MainMenu");
		GameObject canvas = GO("Canvas");
		M.mainMenupanel = GO("MainMenuPanel", canvas);
		// Seven buttons, in the order of names; index 5 is soundon and index 6 is soundoff.
		M.buttonsList = new Button[7];
		string[] names = { "play", "store", "rateus", "more", "exit", "soundon", "soundoff" };
		for (int i = 0; i < names.Length; i++)
			M.buttonsList[i] = Btn(names[i], M.mainMenupanel, M.mainMenubuttonClick);
		// The soundOn pair is taken by index, so reordering names changes which buttons it holds.
		M.soundOn = new[] { M.buttonsList[5].gameObject, M.buttonsList[6].gameObject };
		M.levelsButtonGo = GO("levels", M.mainMenupanel);
		M.buttonSoundGO = Snd("ButtonSound", M.gameObject, "button click", 0.2f).gameObject;
		M.loadingPanel = GO("LoadingPanel", canvas, false);
		// inGameplay false adds the storeback button and leaves the pick button with no listener.
		StoreManager sm = Store.Build(canvas, false);
		M.storePanel = sm.transform.parent.gameObject;
		Btn("playS", M.storePanel, M.mainMenubuttonClick);
	}

	public static void BuildCutscene()
	{
		Ads();
		cutsceneController C = Add<cutsceneController>("CutsceneController");
		// Three cutscene objects, all inactive under the controller.
		C.scenes = new[] { GO("Cutscene0", C.gameObject, false), GO("Cutscene1", C.gameObject, false), GO("Cutscene2", C.gameObject, false) };
		Btn("skip", C.gameObject, B => C.skip());
	}
}
