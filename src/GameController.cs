/*
 * Runs one gameplay scene. It reads saved progress and gold from PlayerPrefs, loads quest prefabs
 * when quest buttons are clicked, tracks a countdown and enemy kills, and ends a round with a win
 * or lose panel that pays rewards and unlocks quests. Most UI buttons go through
 * gamePlayButtonClick, which dispatches on the button's GameObject name. A guided sequence is
 * driven by the static TLCounter: each case of TutorialLevelPanelEnableDisableFunc usually acts
 * only when TLCounter equals its own number, and then moves TLCounter to the next step. TLPEDFC
 * schedules such steps after a delay, and CustomStart publishes the static instance other scripts
 * call back into.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Invector.vShooter;
using ControlFreak2;

public class GameController : MonoBehaviour
{

	/// <summary>
	/// Assigned in CustomStart, not Awake, so it is unset until the first Start runs. After a scene
	/// reload it points at the newest controller.
	/// </summary>
	public static GameController instance;
	public GameObject MapON;
	public static bool isReturnedFromFreeMode = false, isReturnedFromGamePlay = false;

	/// <summary>
	/// Reset to false by InitializingGame. When true, loading a side quest also calls
	/// Level_Destination_Update_Func on the new level.
	/// </summary>
	public static bool isSaloonActive;
	/// <summary>
	/// Latches the end of a round, so only the first of showWinPanelBefore or showLosePanelBefore
	/// starts its panel coroutine. Nothing here clears it; a scene reload creates a fresh
	/// controller with it false.
	/// </summary>
	public bool isGameCompleted;
	//Panels
	public GameObject winPanel;
	public GameObject losePanel, pausePanel, objectivePanel, loadingPanel, RateUsDialogue, fadeInOutPanel;
	/// <summary>
	/// True for the 1.5 s the fade panel is shown; ShowFadeInOutPanel ignores calls while it is
	/// set.
	/// </summary>
	bool FIOPisActive;
	/// <summary>
	/// Shared index into PlayerPositions, ObjectivesText, LevelTargets and LevelTimer, so those
	/// arrays must all be at least this long plus one.
	/// </summary>
	public int currentLevelIndex = 0;
	public GameObject player;
	public float[] playerHealths;
	public float[] LevelTimer;

	public int[] LevelTargets;
	public GameObject[] levelsPrefabs;
	public GameObject[] PlayerPositions;
	public int[] reward, rewardDiamonds;
	public int[] rewardSide, rewardDiamondsSide;
	public string[] ObjectivesText;
	/// <summary>
	/// Counts down once per kill in UpdatingRemainingEnemies; reaching zero or below triggers the
	/// win path.
	/// </summary>
	public int remainingEnemies = 0;
	/// <summary>
	/// While true, Update runs timer() each frame and adds to levelCompletionTime.
	/// </summary>
	bool isTimerActive;
	public static float playerHealthTotal;
	public static float playerHealth;
	public Text timerText;
	/// <summary>
	/// Seconds left on the countdown, set by ActivateTimerWCFunc or DisplayTextsHandler.
	/// </summary>
	float remainingTime;
	public Text objectiveText;
	/// <summary>
	/// Counts kills upward and is shown as the left side of the "kills/target" text.
	/// </summary>
	int remainingEnemiesCounter = 0;
	public Text remainingEnemiesText;
	public GameObject popupTextGo;
	public float currentLevelHealth;
	public Image healthImage;

	public float levelCompletionTime;

	public Text levelCompletionTimeText;

	EssentialLinks EL = new EssentialLinks();



	[Header("Store_Button_Handler")]
	public GameObject gameplayPanel;
	public GameObject storePanel;
	public GameObject  Objects_3D;

	[Header("Quests_Levels")]
	public GameObject QuestsPanel;
	public GameObject[] questsChildPanels;
	public GameObject infoDialogue;

	public GameObject[] Main_Quests_Buttons;

	[Header("Popup Text")]
	public GameObject popupText;
	public GameObject parentPanel,betDialogue,betText;
	/// <summary>
	/// Static, so it survives scene loads. MainQuestButtonClick stores the quest number minus one,
	/// making it a zero-based index into the reward arrays and the value compared with
	/// QuestLockPrefs. LevelCo subtracts one again when it indexes levelsPrefabs.
	/// </summary>
	static public int levelToLoad = 1;
	/// <summary>
	/// Static bet amount. The betp and betm buttons keep it in steps of 50 between 50 and 500.
	/// </summary>
	static public int betCounter=50;
	[Header("Levels Handlers")]

	bool isMainQuest;
	/// <summary>
	/// Static flag, true from the moment a quest prefab is instantiated until closingloadedLevel.
	/// It blocks loading a second quest and opening the quests panel.
	/// </summary>
	public static bool isLevelLoaded;
	public GameObject[] MainQuests_GOs;
	public GameObject[] SideQuests_GOs;

	public GameObject TLGo;
	/// <summary>
	/// Holds the quest instance created by MainQuestButtonClick so that CQuest and
	/// closingloadedLevel can destroy it.
	/// </summary>
	public GameObject currentLoadedLevel,mapMiniCanvas,mapminiGO;
	public GameObject Betscreen;

	public GameObject timerGO;//Timer
	[Header("Tutorial_Level_Items")]
	static public int TLCounter=3214;
	public static bool isTutorialLevelActive, isTutorialLevelCompleted,isT1Active;
	public GameObject gunPickSound;
	public GameObject gunCloseAudioGO;
	public GameObject gunBuySoundGO;

	public GameObject bottleCrashSoundGO;
	//Whistle Sound
	public GameObject whistleSoundGo;
	//BG Sound
	public GameObject GamePlaySound, StoreSound;

	[Header("some cheepian")]
	public GameObject playerGunhandObject;
	public GameObject sideQuestShow;
	public GameObject mainQuestShow;
	public GameObject SlowDown, SpeedUp;

	public GameObject mainCamera, HorseCamera, Horse;
	public GameObject MapE, Mapc;
	public bool mapIsActive;


	public GameObject handAnimQuestGO;
	public GameObject sideQuestBarTPPointGO;
	public GameObject[] tppointstohide;
	/// <summary>
	/// Static count of showRateUsDialogue calls. It persists across scene reloads, so the
	/// every-second-call rule spans them.
	/// </summary>
	public static int rudscounter=0;
	public AudioClip[] bgsoundClips;
	public GameObject BGAudioSource;
	public GameObject[] TPPointsProtectorP;
	public GameObject GamePlayCashGO;
	public GameObject sideQuestTutorialLevel;
	public string STR;
	public GameObject buttonClickAudioGO;
	public GameObject Temp2ndLevelEnablePropsGO;
	public GameObject[] TutorialLevelItems;
	public GameObject StoreTPPointGO;
	public GameObject[] irritatingThingsOnGamePlayScreen;
	/// <summary>
	/// Counts SQTL clicks on this instance so that gold is zeroed only on the first one.
	/// </summary>
	public int ppp;
	/// <summary>
	/// Awake runs before any Start, so the minimap's target is set to player before other scripts
	/// begin. This happens only in the scene named "gameplay".
	/// </summary>
	private void Awake()
	{
		if(SceneManager.GetActiveScene().name=="gameplay")
		{
			settingMapMiniFunc();
		}
	}
	// Use this for initialization
	void Start()
	{
		
		CustomStart();

	}
	/// <summary>
	/// Statics outlive scene loads, so this resets the guided-sequence flags every time. The saved
	/// int "TL" picks the stage. With 0, it sets TLCounter to 8, sets gold to 1000, runs step 8
	/// after 2 s and sets STR to "T1". With 1, it sets TLCounter to 24, runs step 24 after 1 s and
	/// sets STR to "T2". Any other value leaves the sequence off.
	/// </summary>
	public void CustomStart()
	{
		AdsManagerLandelio.instance.ShowBanner();
		MainMenuController.playcs=true;
		// Time.timeScale carries over between scenes, and the store and pause buttons set it to 0,
		// so it is restored here.
		Time.timeScale = 1;
			// Set before InitializingGame so that anything reached from there can already use
			// instance.
			instance = this;
			InitializingGame();
			isLevelLoaded = false;

			isTutorialLevelActive = false;
			isT1Active = false;
			TLHandler.isStorePartCompleted = false;
		if(SceneManager.GetActiveScene().name=="gameplay")
		{
			if (PlayerPrefs.GetInt("TL")==0)
			{
				TLCounter = 8;
				TutorialLevelItems[16].SetActive(true);
				PlayerPrefs.SetInt(PP.GoldPrefs,1000);
				StartCoroutine(TLPEDFC(8,2f));
				STR = "T1";
			}
			else if(PlayerPrefs.GetInt("TL")==1)
			{
				TLCounter = 24;
				StartCoroutine(TLPEDFC(24, 1f));
				STR = "T2";
			}
			else
			{
				isTutorialLevelActive = false;
			}
			
			// Refreshes the cash text once per second, starting after one second, so gold changed
			// elsewhere through PlayerPrefs shows up without a direct call.
			InvokeRepeating("UpdateGamePlayCashFunc", 1, 1);
		}

	}

	
	public void UpdateGamePlayCashFunc()
	{
		GamePlayCashGO.transform.GetChild(0).GetComponent<Text>().text=PlayerPrefs.GetInt(PP.GoldPrefs).ToString();
	}

	public void playButtonClickSoundFunc()
	{
		try
		{
			buttonClickAudioGO.GetComponent<AudioSource>().Play();
		}
		catch
		{

		}
	}
	/// <summary>
	/// Adds or subtracts N from the saved gold and writes it back. For example, 300 gold with
	/// Subtract 50 saves 250. There is no lower bound here; the okbet case checks the balance
	/// before it calls Subtract.
	/// </summary>
	public void showGamePlayCashFunc(Cash C,int N)
	{
		int gold = PlayerPrefs.GetInt(PP.GoldPrefs);
		
		switch(C)
		{
			case Cash.Add:
				gold += N;
				PlayerPrefs.SetInt(PP.GoldPrefs,gold);
				break;
			case Cash.Subtract:
				gold -= N;
				PlayerPrefs.SetInt(PP.GoldPrefs, gold);
				break;
		}

		// Turning the text child off and on again reruns its enable-time behaviour before the new
		// value is written.
		GamePlayCashGO.transform.GetChild(0).gameObject.SetActive(false);
		GamePlayCashGO.transform.GetChild(0).gameObject.SetActive(true);

		UpdateGamePlayCashFunc();
		
	}

	public void startTutorialLevelFunc2()
	{
		isTutorialLevelActive = true;
		sideQuestBarTPPointGO.SetActive(false);
	}

	/// <summary>
	/// Setting levelToLoad to 0 is what makes the okbet case start a 30-second timer during this
	/// sequence.
	/// </summary>
	public void startTutoriallevelFunc()
	{
		levelToLoad = 0;
		TutorialLevelItems[16].SetActive(false);
		TLGo.SetActive(true);
		isTutorialLevelActive = true;
		isT1Active = true;
		playAudioVoiceOverChappiFunc(0);
		showMessage("This is a tutorial level. Follow destinations to complete this level");
	}

	public void horseEnablingDisabling()
	{

	}


		
	/// <summary>
	/// Shows the pointing hand for 4 seconds, but only while no quest is loaded and no guided
	/// sequence is active; otherwise it hides it at once.
	/// </summary>
	public void CandEQuestPointingHandFunc()
	{
		if (!isLevelLoaded && !isTutorialLevelActive)
		{
			handAnimQuestGO.SetActive(true);
			Invoke("hideHQGO", 4);

		}
		else
		{
			handAnimQuestGO.SetActive(false);
		}

	}




	 /// <summary>
	 /// Hides both banners, waits 3 s, shows the banner matching "M" or "S" for 10 s, then hides
	 /// both. Any other string shows nothing. WaitForSeconds uses scaled time, so a timeScale of 0
	 /// stretches these waits.
	 /// </summary>
	 IEnumerator showLoadedQuestFunc( string str)
	{
		mainQuestShow.SetActive(false);
		sideQuestShow.SetActive(false);
		yield return new WaitForSeconds(3);
		if(str=="M")
		{
			mainQuestShow.SetActive(true);
			sideQuestShow.SetActive(false);

		}
		else if(str=="S")
		{
			mainQuestShow.SetActive(false);
			sideQuestShow.SetActive(true);

			Debug.Log("Shown Image 2");
		}
		yield return new WaitForSeconds(10);
		mainQuestShow.SetActive(false);
		sideQuestShow.SetActive(false);
	}

	public void hideHQGO()
	{
		handAnimQuestGO.SetActive(false);
	}

	/// <summary>
	/// Child 2 of infoDialogue carries both the PlayVoiceOver list and the AudioSource. Clip N is
	/// selected through PlayVoiceOver and then played.
	/// </summary>
	public void playAudioVoiceOverChappiFunc(int N)
	{
		infoDialogue.transform.GetChild(2).GetComponent<PlayVoiceOver>().playListedAudioClip(N);
		infoDialogue.transform.GetChild(2).GetComponent<AudioSource>().Play();

	}


	void InitializingGame()
	{
		isSaloonActive = false;
		gameSoundHandler();
		MainQuestLockingUnlocking();
		


	}

	public void playGunPickSound()
	{
		gunPickSound.GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// True shows only SlowDown; false hides both speed buttons. Either way the flag is passed on
	/// to cameraSettingsOnHorse.
	/// </summary>
	public void  enableSpeedUpDownButton(bool B)
	{
		if (B)
		{
			SlowDown.SetActive(true);
			cameraSettingsOnHorse(B);
		}
		else
		{
			SlowDown.SetActive(false);
			SpeedUp.SetActive(false);
			cameraSettingsOnHorse(B);
		}
	}

	/// <summary>
	/// For levelToLoad 2 or 3 it hides the horse and its minimap icon, then swaps HorseCamera for
	/// the object tagged "LC" and disables it. FindGameObjectWithTag only finds active objects, so
	/// that camera must be active when this runs.
	/// </summary>
	public void gettingHorseCameraSpecLevelFunc()
	{
		if (levelToLoad==2|| levelToLoad==3)
		{
			Horse.SetActive(false);
			Horse.GetComponent<bl_MiniMapItem>().HideItem();

			HorseCamera = GameObject.FindGameObjectWithTag("LC");
			HorseCamera.SetActive(false);
		}
	}


	/// <summary>
	/// Riding shortens the main camera's far clip plane to 1 and enables the horse camera; leaving
	/// restores the far plane to 100.
	/// </summary>
	public void cameraSettingsOnHorse(bool B)
	{
		if(B)
		{
			mainCamera.GetComponent<Camera>().farClipPlane = 1;
			HorseCamera.SetActive(true);
		}
		else
		{
			mainCamera.GetComponent<Camera>().farClipPlane = 100;
			HorseCamera.SetActive(false);
		}
	}

	public void playWhistleSoundWCFunc()
	{
		whistleSoundGo.GetComponent<AudioSource>().Play();
	}

	private void settingMapMiniFunc()
	{

		mapminiGO.GetComponent<bl_MiniMap>().m_Target = player;
	}
	void SettingPlayerPosition()
	{
		player.transform.position = PlayerPositions[currentLevelIndex].transform.position;
		player.transform.rotation = PlayerPositions[currentLevelIndex].transform.rotation;
	}
	/// <summary>
	/// Fills the objective, kill target and countdown from the arrays indexed by currentLevelIndex.
	/// Before any kill the text reads like "0/5" for a target of 5.
	/// </summary>
	void DisplayTextsHandler()
	{
		objectiveText.text = ObjectivesText[currentLevelIndex].ToString();
		remainingEnemies = LevelTargets[currentLevelIndex];
		remainingEnemiesText.text = remainingEnemiesCounter + "/" + LevelTargets[currentLevelIndex];
		remainingTime = LevelTimer[currentLevelIndex];
		

	}
	
	/// <summary>
	/// A saved SoundPrefs of 0 means sound on at volume 1; any other value mutes.
	/// AudioListener.volume is global, so this affects every source.
	/// </summary>
	void gameSoundHandler()
	{
		if (PlayerPrefs.GetInt(PP.SoundPrefs) == 0)
		{

				AudioListener.volume = 1;
			
		}
		else
		{
			AudioListener.volume = 0;
		}
	}

	void InitializinglevelPrefab()
	{
		StartCoroutine(LevelCo());
	}
	/// <summary>
	/// Uses levelToLoad minus one as the index, so levelToLoad 1 instantiates the first prefab and
	/// levelToLoad must be at least 1.
	/// </summary>
	IEnumerator LevelCo()
	{
		yield return new WaitForSeconds(0);
		Instantiate(levelsPrefabs[levelToLoad - 1]);
	}

	// Update is called once per frame
	void Update()
	{
		// Uses Input rather than CF2Input, so only a real keyboard T key calls step 20.
		if(Input.GetKeyDown(KeyCode.T))
		{
			TutorialLevelPanelEnableDisableFunc(20);
		}
		// Checked every frame, so once "mp" is saved as 1 (by the Z key), MapON stays shown in
		// every later session.
		if (PlayerPrefs.GetInt("mp")==1)
		{
			MapON.SetActive(true);
		}
		if (CF2Input.GetKeyDown(KeyCode.K))
		{
			TutorialLevelItems[0].SetActive(false);
			TutorialLevelItems[23].SetActive(false);
		}

		if(CF2Input.GetKeyDown(KeyCode.O))
		{
			SlowDown.SetActive(true);
			SpeedUp.SetActive(false);
		}
		if (CF2Input.GetKeyDown(KeyCode.Z))
		{
			MapON.SetActive(true);
			PlayerPrefs.SetInt("mp",1);
		}
		
			if(CF2Input.GetKeyDown(KeyCode.I))
		{
			SlowDown.SetActive(false);
			SpeedUp.SetActive(true);
		}
		// The N key toggles between the two map objects. Opening the map while TLCounter is 1
		// schedules step 1 after 0.2 s. Closing it while TLCounter is 2 schedules step 2 with no
		// delay.
		if (CF2Input.GetKeyDown(KeyCode.N))
		{
			if (!mapIsActive)
			{
				MapE.SetActive(false);
				Mapc.SetActive(true);
				mapIsActive = true;
				if (TLCounter==1)
				{
					StartCoroutine(TLPEDFC(1, 0.2f));

				}
			}
			else
			{
				MapE.SetActive(true);
				Mapc.SetActive(false);
				mapIsActive = false;

				if (TLCounter == 2)
				{
					StartCoroutine(TLPEDFC(2, 0f));
				}
			}
				
		}
		if (isTimerActive)
		{
			timer();
			levelCompletionTime += Time.deltaTime;
		}
		

	}

	/// <summary>
	/// Reactivates the first child under the gun hand, which holds the equipped gun.
	/// </summary>
	public void enableGunAfterHorseRiding()
	{
		if(playerGunhandObject.transform.GetChild(0))
		{
			playerGunhandObject.transform.GetChild(0).gameObject.SetActive(true);
		}
	}

	public void playBottleCrashSound()
	{
		bottleCrashSoundGO.GetComponent<AudioSource>().Play();
	}
	public void playVoiceOver(AudioClip AC)
	{
		infoDialogue.transform.GetChild(2).GetComponent<AudioSource>().clip = AC;
		infoDialogue.transform.GetChild(2).GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Starts a countdown of N seconds and shows the timer. levelCompletionTime is not reset here,
	/// so it keeps adding from its previous value.
	/// </summary>
	public void ActivateTimerWCFunc(int N)
	{
		timerGO.SetActive(true);
		isTimerActive = true;
		remainingTime = N;
	}
	/// <summary>
	/// Shows whole seconds by truncation, so 29.7 displays "29". Once the time reaches zero or
	/// below, it stops the timer before calling showLosePanelBefore, so the lose path is entered
	/// once.
	/// </summary>
	void timer()
	{

		remainingTime -= Time.deltaTime;
		timerText.text = ((int)remainingTime).ToString();

		if (remainingTime <= 0)
		{
			isTimerActive = false;
			
				showLosePanelBefore();
			
		}
	}

	/// <summary>
	/// With a target of 5, the fifth call brings remainingEnemies to 0 and triggers the win, and
	/// the text reads "5/5". Further kills still call showWinPanelBefore, whose isGameCompleted
	/// guard blocks a second reward.
	/// </summary>
	public	void UpdatingRemainingEnemies()
	{
		remainingEnemies--;
		remainingEnemiesCounter++;
		if (remainingEnemies <= 0)
		{

				showWinPanelBefore();
			
		}
		// Uses currentLevelIndex, as DisplayTextsHandler does, so both point at the same
		// LevelTargets entry.
		remainingEnemiesText.text = remainingEnemiesCounter + "/" + LevelTargets[currentLevelIndex];
	}

	/// <summary>
	/// If the shooter is set to always aim, this turns that off, hides AimCan and resets its i
	/// field. It is called before the store, pause, win and lose screens.
	/// </summary>
	public void AimSettings()
	{
		if (player.gameObject.GetComponent<vShooterManager>().alwaysAiming == true)
		{
			player.gameObject.GetComponent<vShooterManager>().alwaysAiming = false;
			player.gameObject.GetComponent<vShooterManager>().AimCan.SetActive(false);
			player.gameObject.GetComponent<vShooterManager>().i = 0;
		}
	}

	public void BGSoundSettings(bool B)
	{
		if(B)
		{
			StoreSound.SetActive(true);
			GamePlaySound.SetActive(false);
		}
		else
		{
			StoreSound.SetActive(false);
			GamePlaySound.SetActive(true);
		}
	}

	/// <summary>
	/// Dispatches on the clicked button's GameObject name, so a button must be named exactly like
	/// one of the cases. Any other name only plays the click sound.
	/// </summary>
	public void gamePlayButtonClick(Button B)
	{

		playButtonClickSoundFunc();
		switch (B.name)
		{
			case "store": //Store Panel

				BGSoundSettings(true);
				// A timeScale of 0 freezes gameplay and scaled-time coroutines while the store is
				// open.
				Time.timeScale = 0;
				gameplayPanel.SetActive(false);
				storePanel.SetActive(true);
				Objects_3D.SetActive(true);
				mapMiniCanvas.SetActive(false);
				try
				{
					StoreManager.instance.updateGoldText();
				}
				catch { }
				// Steps 9 and 10 are called back to back. Each one advances only if TLCounter
				// matches, so from 9 the counter ends at 11, and from other values nothing
				// happens.
				if(!isTutorialLevelActive)
				{
					TutorialLevelPanelEnableDisableFunc(9);
					TutorialLevelPanelEnableDisableFunc(10);
				}
					
				AimSettings();

				break;
			case "storeoff":
				Time.timeScale = 1;
				mapMiniCanvas.SetActive(true);
				gameplayPanel.SetActive(true);
				storePanel.SetActive(false);
				Objects_3D.SetActive(false);
				DressUpPlayer.instance.dressingplayer();
				BGSoundSettings(false);

				// timeScale is set back to 1 first; otherwise the 2-second delay before step 15
				// would never elapse.
				StartCoroutine(TLPEDFC(15, 2f));

				break;
			case "Okay":
				objectivePanel.SetActive(false);
				Time.timeScale = 1;
				isTimerActive = true;
				break;
			case "pause":
				Time.timeScale = 0;
				// Pause mutes globally. Resume restores the volume from the saved SoundPrefs
				// through gameSoundHandler, not from the volume that was in effect before pausing.
				AudioListener.volume = 0;
				pausePanel.SetActive(true);
				AimSettings();
				break;
			case "resume":
				Time.timeScale = 1;
				pausePanel.SetActive(false);
				gameSoundHandler();
				break;
			case "next":
				Time.timeScale = 1;
				loadingPanel.SetActive(true);
				SceneManager.LoadScene("mainmenu");
				break;
			// Reloading the scene keeps static values such as levelToLoad, TLCounter and
			// betCounter; CustomStart resets only some of them.
			case "restart":
				loadingPanel.SetActive(true);
				AdsManagerLandelio.instance.ShowAd();
				AdsManagerLandelio.instance.HideBanner();
				SceneManager.LoadScene(SceneManager.GetActiveScene().name);
				break;
			case "home":
				loadingPanel.SetActive(true);
				AdsManagerLandelio.instance.ShowAd();
				AdsManagerLandelio.instance.HideBanner();
				Time.timeScale = 1;
				SceneManager.LoadScene("mainmenu");
				break;
			case "levels":
				AdsManagerLandelio.instance.ShowAd();
				AdsManagerLandelio.instance.HideBanner();
				Time.timeScale = 1;
				loadingPanel.SetActive(true);
				SceneManager.LoadScene("VehicleSelection");
				break;
			case "continue":
				Time.timeScale = 1;
				AdsManagerLandelio.instance.ShowAd();
				loadingPanel.SetActive(true);
				winPanel.SetActive(false);
				AdsManagerLandelio.instance.HideBanner();
				SceneManager.LoadScene("mainmenu");
				break;
			case "retry":
				loadingPanel.SetActive(true);
				AdsManagerLandelio.instance.ShowAd();
				AdsManagerLandelio.instance.HideBanner();
				SceneManager.LoadScene(SceneManager.GetActiveScene().name);
				break;

			// ppp starts at 0 on each scene load, so only the first click here sets ppp to 1 and
			// zeroes the saved gold. After that it is bumped past 1 and the check never matches
			// again.
			case "SQTL":
				startTutorialLevelFunc2();
				QuestsPanel.SetActive(false);
				sideQuestTutorialLevel.SetActive(true);
				TutorialLevelPanelEnableDisableFunc(26);
				ppp++;
					if (ppp == 1)
					{
					PlayerPrefs.SetInt(PP.GoldPrefs, 0);
						ppp = 2;
					}
				break;
			case "TL":
				startTutoriallevelFunc();
				QuestsPanel.SetActive(false);
				TutorialLevelPanelEnableDisableFunc(17);
				break;
			case "CQuest":
				// The LevelHandler calls are wrapped in try so that a missing level handler does
				// not stop the panel closing and the level being destroyed.
				try
				{
					LevelHandler.instance.destroyCLR();
					LevelHandler.instance.hidingDestinationIcons();
				}
				catch { }
				QuestsPanel.SetActive(false);
				Destroy(currentLoadedLevel);
				closingloadedLevel();

				break;
			case "mquest":
				questsChildPanels[0].SetActive(true);
				questsChildPanels[1].SetActive(false);

				break;
			case "squest":
				questsChildPanels[0].SetActive(false);
				questsChildPanels[1].SetActive(true);
				TutorialLevelPanelEnableDisableFunc(25);
				break;
			case "qback":
				QuestsPanel.SetActive(false);
				break;
			case "quests":
				// The panel opens only when idle. Step 16 is called regardless, and it acts on its
				// own TLCounter check.
				if (!isTutorialLevelActive && !isLevelLoaded)
				{
					QuestsPanel.SetActive(true);
				}
				TutorialLevelPanelEnableDisableFunc(16);
				break;
			// Clears the voice-over clip so the next dialogue does not replay it. GameObject.Find
			// only returns active objects, so the hand is hidden only if it is showing. Then the
			// current TLCounter picks the next step: 0 schedules step 0 after 2 s, while 21 and 20
			// run their steps at once.
			case "closed":
				infoDialogue.SetActive(false);
				infoDialogue.transform.GetChild(2).GetComponent<AudioSource>().clip = null;
				try
				{
					if(GameObject.Find("HandAnimation (2)"))
					{
						GameObject.Find("HandAnimation (2)").SetActive(false);

					}
				}
				catch
				{ }
				

				if(TLCounter==0)
				{

					StartCoroutine(TLPEDFC(0, 2f));
				}
				else if(TLCounter==21)
				{
					TutorialLevelPanelEnableDisableFunc(21);
				}
				else if (TLCounter == 20)
				{
					TutorialLevelPanelEnableDisableFunc(20);
				}
				break;
			case "betp":

				// Raises the bet by 50 up to 500; at 450 it becomes 500, and at 500 it stays
				// unchanged.
				if (betCounter < 500)
				{
					betCounter += 50;
					betText.GetComponent<Text>().text = betCounter.ToString();
				}
				break;
			case "betm":
				if (betCounter > 50)
				{
					betCounter -= 50;
					betText.GetComponent<Text>().text = betCounter.ToString();

				}
				break;
			case "okbet":
				// The bet must not exceed saved gold. The gold is then subtracted, props are
				// enabled on the object last passed to enableBetScreen if it still exists, and
				// LevelHandler is told to handle the bet.
				if (betCounter <= PlayerPrefs.GetInt(PP.GoldPrefs))
				{
					betDialogue.SetActive(false);
					showGamePlayCashFunc(Cash.Subtract, betCounter);
					if(Temp2ndLevelEnablePropsGO)
					{
						Temp2ndLevelEnablePropsGO.GetComponent<EnableBS>().EnableProps();
					}
					LevelHandler.instance.betManagement();

					if(levelToLoad==0)
					{
						ActivateTimerWCFunc(30);
					}
				}
				else
				{
					showMessage("You don't have enough cash to place bet please lower bet amount or earn cash by playing side quests, killing other cowboys");
				}
				break;
			case "closebet":
				betDialogue.SetActive(false);
				break;
			case "skip":
				// Hides the button's parent container and loads the "gameplay" scene.
				B.transform.parent.gameObject.SetActive(false);
				loadingPanel.SetActive(true);
				SceneManager.LoadScene("gameplay");
				break;
			case "rateus":
				RateUsDialogue.SetActive(false);
				EL.Rate_Us(AccountType.AndroidAccount);
				break;
			case "crus":
				RateUsDialogue.SetActive(false);
				break;
			case "BuyTL":
				// Looks up the store panel of the currently selected gun, takes its child 4 button
				// and passes it to the store as if that button had been clicked.
				Button T=StoreManager.instance.gunPropertiesPanels[WeaponSelector.currentSelectedGun].transform.GetChild(4).GetComponent<Button>();
				StoreManager.instance.GunsBuyButtonClick(T);
				break;
		}
	}


	/// <summary>
	/// Toggles the popup off and on to restart its enable-time behaviour, sets the text, and
	/// schedules a hide after 2.5 scaled seconds.
	/// </summary>
	public void PopUpTextDisplay(string str)
	{
		popupTextGo.SetActive(false);
		popupTextGo.GetComponent<Text>().text = str;
		popupTextGo.SetActive(true);
		StartCoroutine(HidePopUpText(2.5f));
	}
	/// <summary>
	/// QuestLockPrefs holds the index of the main quest in progress. For a value of 2, buttons 0
	/// and 1 read "Completed", button 2 is relabelled "Tracking...", and buttons 3 and up read
	/// "Locked" and are not interactable. The saved value must be below the button count.
	/// </summary>
	public void MainQuestLockingUnlocking()
	{
		int i = 0;
		foreach (GameObject B in Main_Quests_Buttons)
		{
			if (i <= PlayerPrefs.GetInt(PP.QuestLockPrefs))
			{
				B.GetComponent<Button>().interactable = true;
					B.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = "Completed";
			}
			else
			{
				B.GetComponent<Button>().interactable = false;
				B.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = "Locked";

			}

			i++;
		}
		Main_Quests_Buttons[PlayerPrefs.GetInt(PP.QuestLockPrefs)].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = "Tracking...";
	}
	/// <summary>
	/// Button names follow a "number-letter" pattern. For example, "3-M" instantiates
	/// MainQuests_GOs[2] and sets levelToLoad to 2. If a quest is already loaded, it only closes
	/// the panel. The background clip is still chosen from levelToLoad, which is then the earlier
	/// quest's value: even picks clip 1 and odd picks clip 0.
	/// </summary>
	public void MainQuestButtonClick(Button B)
	{
		string[] S;
		

		S = B.gameObject.name.Split('-');
		if (S[1] == "M")
		{
			if (!isLevelLoaded)
			{
				isLevelLoaded = true;
				isMainQuest = true;
				currentLoadedLevel = Instantiate(MainQuests_GOs[Convert.ToInt32(S[0]) - 1]);
				levelToLoad = Convert.ToInt32(S[0]) - 1;
				QuestsPanel.SetActive(false);
				StartCoroutine(showLoadedQuestFunc("M"));
				gettingHorseCameraSpecLevelFunc();
				// Quest index 3 hides the points listed in tppointstohide; closingloadedLevel
				// shows them again when levelToLoad is still 3 at close.
				if(levelToLoad==3)
				{
					hidelevel4tppoints(1);
				}
			}
			else
			{
				QuestsPanel.SetActive(false);
			}
			Debug.Log(levelToLoad);
			if (levelToLoad%2==0)
			{
				playBGSound(1);
			}
			else
			{
				playBGSound(0);
			}
		}
		if (S[1] == "S")
		{
			if (!isLevelLoaded)
			{
				isLevelLoaded = true;
				isMainQuest = false;
				// Side quests use the same numbering against SideQuests_GOs, but leave isMainQuest
				// false, so a win pays the side rewards and unlocks nothing.
				currentLoadedLevel = Instantiate(SideQuests_GOs[Convert.ToInt32(S[0]) - 1]);
				levelToLoad = Convert.ToInt32(S[0]) - 1;
				StartCoroutine(showLoadedQuestFunc("S"));
				sideQuestBarTPPointGO.SetActive(false);
				if (isSaloonActive)
				{
					currentLoadedLevel.GetComponent<LevelHandler>().Level_Destination_Update_Func();
				}
				else
				{
				}
				QuestsPanel.SetActive(false);
			}
			else
			{
				QuestsPanel.SetActive(false);
			}

			if(levelToLoad==2)
			{
				print("sidequest1");
			}
			if (levelToLoad % 2 == 0)
			{
				playBGSound(1);
			}
			else
			{
				playBGSound(0);
			}
		}
		
		print(levelToLoad+"asdadadsa");
	}

	/// <summary>
	/// Only 0 and 1 change the clip; any other N replays the current clip.
	/// </summary>
	void playBGSound(int N)
	{
		if(N==0)
		{
			BGAudioSource.GetComponent<AudioSource>().clip = bgsoundClips[0];
		}
		else if(N==1)
		{
			BGAudioSource.GetComponent<AudioSource>().clip = bgsoundClips[1];
		}
		BGAudioSource.GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// 1 hides every listed point along with its minimap icon; 2 shows them again. Points without a
	/// bl_MiniMapItem are only toggled.
	/// </summary>
	void hidelevel4tppoints(int N)
	{
		if (N==1)
		{
			foreach (GameObject T in tppointstohide)
			{
				T.SetActive(false);
				if (T.GetComponent<bl_MiniMapItem>())
				{
					T.GetComponent<bl_MiniMapItem>().HideItem();

				}
			}
		}
		else if(N==2)
		{
			foreach (GameObject T in tppointstohide)
			{
				T.SetActive(true);
				if (T.GetComponent<bl_MiniMapItem>())
				{
					T.GetComponent<bl_MiniMapItem>().ShowItem();

				}
			}

		}
	}

	
	/// <summary>
	/// Keeps G so that the okbet case can enable its props once the bet is paid.
	/// </summary>
	public void enableBetScreen(GameObject G)
	{
		Betscreen.SetActive(true);
		Temp2ndLevelEnablePropsGO = G;
	}

	/// <summary>
	/// The first call brings the count to 1 and shows nothing; the second shows the dialogue, and
	/// so on for every even count.
	/// </summary>
	public void showRateUsDialogue()
	{
		rudscounter++;
		if (rudscounter % 2 == 0)
		{
			RateUsDialogue.SetActive(true);
		}
	}
	/// <summary>
	/// The first call latches isGameCompleted, stops the timer, pays rewards and shows the win
	/// panel after 3 s. The guided-sequence part sits outside that guard: STR "T1" saves "TL" as 1
	/// and "T2" saves it as 2, so the next CustomStart starts the next stage or none.
	/// </summary>
	public void showWinPanelBefore()
	{
		if (!isGameCompleted)
		{

				isGameCompleted = true;


			isTimerActive = false;
			gameWinFunction();
			StartCoroutine(showWinPanelAfter(3));
		}
		if(isTutorialLevelActive)
		{
			

			if (STR == "T1")
			{
				PlayerPrefs.SetInt("TL", 1);
				isTutorialLevelActive = false;
			}
			else if (STR == "T2")
			{
				PlayerPrefs.SetInt("TL", 2);
				isTutorialLevelActive = false;

			}
		}
		AimSettings();
	}
	/// <summary>
	/// Clears isLevelLoaded so another quest can be chosen, and shows the side-quest bar again.
	/// </summary>
	void closingloadedLevel()
	{
		
		Destroy(currentLoadedLevel);
		isLevelLoaded = false;
		sideQuestBarTPPointGO.SetActive(true);
		if (levelToLoad == 3)
		{
			hidelevel4tppoints(2);
		}
	}
	/// <summary>
	/// A main quest unlocks the next one only when its index equals the saved QuestLockPrefs and
	/// that value is below 10. For example, a saved 2 plus winning quest 2 saves 3, while replaying
	/// quest 1 changes nothing. Rewards are then added from the arrays indexed by levelToLoad. Side
	/// quests always show the rate-us dialogue instead of counting calls.
	/// </summary>
	void gameWinFunction()
	{
		if(PlayerPrefs.GetInt(PP.QuestLockPrefs)==levelToLoad)
		{
			print(PlayerPrefs.GetInt(PP.QuestLockPrefs));
			if (PlayerPrefs.GetInt(PP.QuestLockPrefs) < 10)
			{
				if (isMainQuest)
				{
					PlayerPrefs.SetInt(PP.QuestLockPrefs, PlayerPrefs.GetInt(PP.QuestLockPrefs) + 1);
				}

			}
		}
		
		LevelHandler.instance.destroyCLR();

		MainQuestLockingUnlocking();
		LevelHandler.instance.hidingDestinationIcons();

		//Reward The Player
		if (isMainQuest)
		{
			try
			{
				showRateUsDialogue();
			}
			catch
			{

			}
			PlayerPrefs.SetInt(PP.GoldPrefs, PlayerPrefs.GetInt(PP.GoldPrefs) + reward[levelToLoad]);
			PlayerPrefs.SetInt(PP.DiamondsPrefs, PlayerPrefs.GetInt(PP.DiamondsPrefs) + rewardDiamonds[levelToLoad]);
		}
		else
		{
			RateUsDialogue.SetActive(true);
			PlayerPrefs.SetInt(PP.GoldPrefs, PlayerPrefs.GetInt(PP.GoldPrefs) + rewardSide[levelToLoad]);
			PlayerPrefs.SetInt(PP.DiamondsPrefs, PlayerPrefs.GetInt(PP.DiamondsPrefs) + rewardDiamondsSide[levelToLoad]);
			sideQuestBarTPPointGO.SetActive(true);

		}

	}
	/// <summary>
	/// Latches the round end as the win path does, stops the timer, and shows the lose panel after
	/// 2 s without paying any reward.
	/// </summary>
	public void showLosePanelBefore()
	{
		if (!isGameCompleted)
		{
			isGameCompleted = true;
			if (isTimerActive)
			{
				isTimerActive = false;
			}
			StartCoroutine(showLosePanelAfter(2.0f));
		}
		AimSettings();
	}





	/// <summary>
	/// Parses the button's name as the level number; it is stored in the static levelToLoad, which
	/// survives the scene reload.
	/// </summary>
	public void startnewlevel(Button B)
	{
		levelToLoad = int.Parse(B.name);
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}


	/// <summary>
	/// After the delay it mutes all audio, shows the win panel, refreshes quest buttons and
	/// destination icons, and unloads the quest instance.
	/// </summary>
	IEnumerator showWinPanelAfter(float sec)
	{
		yield return new WaitForSeconds(sec);
		AudioListener.volume = 0;
		winPanel.SetActive(true);
		LevelHandler.instance.destroyCLR();
		MainQuestLockingUnlocking();
		LevelHandler.instance.hidingDestinationIcons();

		closingloadedLevel();

	}

	IEnumerator showLosePanelAfter(float sec)
	{
		yield return new WaitForSeconds(sec);
		AudioListener.volume = 0;
		losePanel.SetActive(true);
	}

	IEnumerator HidePopUpText(float sec)
	{
		yield return new WaitForSeconds(sec);
		popupTextGo.SetActive(false);
	}

	string PopUpTextContainer(int MessageIndex)
	{
		string S = string.Empty;
		switch (MessageIndex)
		{
			case 0:
				break;
				
		}
		return S;
	}

	/// <summary>
	/// Sets every object in TPPointsProtectorP to the state B.
	/// </summary>
	public void EnableDisableTPP(bool B)
	{
		if(B)
		{
			foreach (GameObject G in TPPointsProtectorP)
			{
				G.SetActive(true);
			}
		}
		else
		{
			foreach (GameObject G in TPPointsProtectorP)
			{
				G.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Sets every object in irritatingThingsOnGamePlayScreen to the state B; guided steps hide them
	/// while a prompt is shown.
	/// </summary>
	public void irritatingThingsOnGamePlayScreenFunc(bool B)
	{
		if (B)
		{
			foreach (GameObject G in irritatingThingsOnGamePlayScreen)
			{
				G.SetActive(true);
			}
		}
		else
		{
			foreach (GameObject G in irritatingThingsOnGamePlayScreen)
			{
				G.SetActive(false);
			}
		}

	}

	/// <summary>
	/// Activates the info dialogue and passes the text to its TextTyper.
	/// </summary>
	public void showMessage(string S)
	{
		infoDialogue.SetActive(true);
		infoDialogue.gameObject.GetComponent<TextTyper>().SetTypeWriterText(S);
	}
	/// <summary>
	/// Toggling the panel off and on restarts its enable-time behaviour. Calls made during the 1.5
	/// s before it hides are ignored.
	/// </summary>
	public void ShowFadeInOutPanel()
	{
		if (!FIOPisActive)
		{

			FIOPisActive = true;
			fadeInOutPanel.SetActive(false);
			fadeInOutPanel.SetActive(true);
			StartCoroutine(hideFadeInOutPanel());
		}


	}
	IEnumerator hideFadeInOutPanel()
	{
		yield return new WaitForSeconds(1.5f);
		FIOPisActive = false;
		fadeInOutPanel.SetActive(false);
	}


	public void playGUnCloseSound()
	{
		gunCloseAudioGO.GetComponent<AudioSource>().Play();
	}

	public void playGunBuySound()
	{
		gunBuySoundGO.GetComponent<AudioSource>().Play();
	}



	public void Slow_Btn()
	{

	}
	public void SpeedUP_Btn()
	{
		SlowDown.SetActive(false);

		SpeedUp.SetActive(true);

	}

	/// <summary>
	/// Waits timeDelay scaled seconds, so it stalls while timeScale is 0. The step then checks
	/// TLCounter as it is at that moment, not when it was scheduled.
	/// </summary>
	IEnumerator TLPEDFC(int messageNo,float timeDelay)
	{
		yield return new WaitForSeconds(timeDelay);
		TutorialLevelPanelEnableDisableFunc(messageNo);
	}

	public void TLPEDFuncInvoke(int Messageno)
	{
		StartCoroutine(TLPEDFC(Messageno,2f));
	}


	/// <summary>
	/// The main chain runs from 8 through 9, 10, 11, 998, 997, 996, 12, 13, 14, 15, 16, 999, 17, 0,
	/// 1, 2, 3, 4, 5, 6, 7, 18, 19, 20, 21 and 22, ending at 23. The second chain runs 24, 25, 26
	/// and ends at 27. Cases 5, 7, 18, 50 and 995 ignore TLCounter, and 4 and 6 test
	/// TLHandler.isStorePartCompleted instead. Item 0 is shown with most prompts and hidden when
	/// they close.
	/// </summary>
	public void TutorialLevelPanelEnableDisableFunc(int N)
	{
		
		switch (N)
		{

			case 0:
				if (TLCounter == 0)
				{
					TutorialLevelItems[0].SetActive(true);
					TutorialLevelItems[1].SetActive(true);
					irritatingThingsOnGamePlayScreenFunc(false);
					TutorialLevelItems[15].SetActive(false);
					TLCounter = 1;
				}
				
				break;
			case 1:
				if(TLCounter==1)
				{
					TutorialLevelItems[1].transform.GetChild(0).gameObject.SetActive(false);
					TutorialLevelItems[1].transform.GetChild(1).gameObject.SetActive(true);
					irritatingThingsOnGamePlayScreenFunc(true);
					TLCounter = 2;
				}
				break;
			case 2:
				if (TLCounter == 2)
				{
					TutorialLevelItems[0].SetActive(false);
					TutorialLevelItems[1].SetActive(false);
					TLCounter = 3;
				}
				break;
			case 3:
				if (TLCounter == 3)
				{
					StoreTPPointGO.SetActive(false);
					TLCounter = 4;
				}
				break;
			// Gated only by the store flag, so this step can run from any counter value and jump
			// TLCounter to 5.
			case 4:
				if (!TLHandler.isStorePartCompleted)
				{
					TutorialLevelItems[0].SetActive(true);
					TutorialLevelItems[2].SetActive(true);
					TutorialLevelItems[2].transform.GetChild(0).gameObject.SetActive(true);
					TutorialLevelItems[2].transform.GetChild(1).gameObject.SetActive(false);
					irritatingThingsOnGamePlayScreenFunc(false);
					TLCounter = 5;
				}
				break;
			case 5:

				TutorialLevelItems[0].SetActive(false);
				TutorialLevelItems[2].SetActive(false);
				TutorialLevelItems[2].transform.GetChild(0).gameObject.SetActive(false);
				TutorialLevelItems[2].transform.GetChild(1).gameObject.SetActive(false);
				irritatingThingsOnGamePlayScreenFunc(true);
				TLCounter = 6;

				break;
			case 6:
				if (!TLHandler.isStorePartCompleted)
				{
					Debug.Log("I'm here");
					TutorialLevelItems[0].SetActive(true);
					TutorialLevelItems[2].SetActive(true);
					TutorialLevelItems[2].transform.GetChild(0).gameObject.SetActive(false);
					TutorialLevelItems[2].transform.GetChild(1).gameObject.SetActive(true);
					irritatingThingsOnGamePlayScreenFunc(false);
					TLCounter = 7;
				}
				break;

			// Ungated: from any state it shows the store point again and jumps TLCounter to 18.
			case 7:
				StoreTPPointGO.SetActive(true);
				irritatingThingsOnGamePlayScreenFunc(true);
				TLCounter = 18;
				break;
			case 8: 
				if(TLCounter==8)
				{
					TutorialLevelItems[0].SetActive(true);

					TutorialLevelItems[3].SetActive(true);
					TutorialLevelItems[3].transform.GetChild(0).gameObject.SetActive(true);
					irritatingThingsOnGamePlayScreenFunc(false);
					TLCounter = 9;
				}
				break;
			case 9:
				if(TLCounter==9)
				{
					TutorialLevelItems[0].SetActive(false);
					TutorialLevelItems[3].SetActive(false);
					TutorialLevelItems[3].transform.GetChild(0).gameObject.SetActive(false);
					TutorialLevelItems[14].SetActive(true);
					irritatingThingsOnGamePlayScreenFunc(true);
					TLCounter = 10;
				}
				
				break;
			case 10:
				if(TLCounter==10)
				{
					TutorialLevelItems[4].SetActive(true);
					TutorialLevelItems[5].SetActive(true);
					
					TLCounter = 11;
				}
				break;
			case 11:
				if(TLCounter==11)
				{
					TutorialLevelItems[4].SetActive(false);
					TutorialLevelItems[5].SetActive(false);
					TutorialLevelItems[7].gameObject.GetComponent<Animator>().enabled=true;
					// Restores timeScale because the store open that led here set it to 0; the
					// 2-second scaled delay before step 998 could not elapse otherwise.
					Time.timeScale = 1;
					StartCoroutine(TLPEDFC(998, 2f));
					TLCounter = 998;
				}
				break;
			case 12:
				if(TLCounter==12)
				{
					TutorialLevelItems[4].SetActive(true);
					TutorialLevelItems[6].SetActive(true);
					TutorialLevelItems[7].gameObject.GetComponent<Animator>().enabled = false;
					TLCounter = 13;
				}
				break;
			case 13:
				if (TLCounter == 13)
				{
					TutorialLevelItems[4].SetActive(false);
					TutorialLevelItems[6].SetActive(false);
					TutorialLevelItems[8].gameObject.GetComponent<Animator>().enabled = true;
					StartCoroutine(TLPEDFC(14, 2f));
					TLCounter = 14;
				}
				break;
			case 14:
				if (TLCounter == 14)
				{
					TutorialLevelItems[4].SetActive(true);
					TutorialLevelItems[9].SetActive(true);
					TutorialLevelItems[8].gameObject.GetComponent<Animator>().enabled = false;

					TLCounter = 15;
				}
				break;
			case 15:
				if(TLCounter==15)
				{
					TutorialLevelItems[4].SetActive(false);
					TutorialLevelItems[9].SetActive(false);
					TutorialLevelItems[0].SetActive(true);
					
					TutorialLevelItems[3].SetActive(true);
					TutorialLevelItems[3].transform.GetChild(1).gameObject.SetActive(true);
					TutorialLevelItems[14].SetActive(false);
					irritatingThingsOnGamePlayScreenFunc(false);

					TLCounter = 16;
				}
				break;
			case 16:
				if (TLCounter == 16)
				{

					TutorialLevelItems[0].SetActive(false);
					TutorialLevelItems[3].SetActive(false);
					TutorialLevelItems[3].transform.GetChild(1).gameObject.SetActive(false);

					TutorialLevelItems[13].GetComponent<Animator>().enabled = true;

					irritatingThingsOnGamePlayScreenFunc(true);

					TLCounter = 999;
				}
				// Scheduled even when TLCounter was not 16; step 999 checks its own guard, so in
				// that case it does nothing.
				StartCoroutine(TLPEDFC(999, 1f));
				break;
			case 17:
				if(TLCounter==17)
				{
					TutorialLevelItems[10].SetActive(false);
					TutorialLevelItems[11].SetActive(false);

					TLCounter = 0;
				}
				break;
			// Ungated; it also shows item 18, which only step 995 hides.
			case 18: 
				TutorialLevelItems[0].SetActive(true);
				TutorialLevelItems[12].SetActive(true);
				irritatingThingsOnGamePlayScreenFunc(false);
				TutorialLevelItems[18].SetActive(true);
				TLCounter = 19;
				break;
			case 19:
				if (TLCounter == 19)
				{
					TutorialLevelItems[0].SetActive(false);
					TutorialLevelItems[12].SetActive(false);
					irritatingThingsOnGamePlayScreenFunc(true);
					TLCounter = 20;
				}
					break;
			case 20:
				if (TLCounter==20)
				{

					TLCounter = 21;
				}
				break;
			case 21:
				if (TLCounter==21)
				{
					TutorialLevelItems[0].SetActive(true);
					TutorialLevelItems[19].SetActive(true);
					TLCounter = 22;
				}
				
				break;
			
			case 22:
				if (TLCounter == 22)
				{
					TutorialLevelItems[0].SetActive(false);
					TutorialLevelItems[19].SetActive(false);
					TLCounter = 23;
				}
				break;
			case 24:

				if (TLCounter==24)
				{
					TutorialLevelItems[16].SetActive(true);
					TutorialLevelItems[0].SetActive(true);
					TutorialLevelItems[3].SetActive(true);
					TutorialLevelItems[3].transform.GetChild(1).gameObject.SetActive(true);
					TutorialLevelItems[15].SetActive(true);
					TutorialLevelItems[20].SetActive(true);
					TutorialLevelItems[21].SetActive(true);
					TLCounter = 25;
				}
				break;
			case 25:
				if(TLCounter==25)
				{
					TutorialLevelItems[16].SetActive(false);
					TutorialLevelItems[0].SetActive(false);
					TutorialLevelItems[3].SetActive(false);
					TutorialLevelItems[3].transform.GetChild(1).gameObject.SetActive(false);
					TutorialLevelItems[15].SetActive(true);
					TutorialLevelItems[20].SetActive(true);
					TutorialLevelItems[21].SetActive(false);
					TutorialLevelItems[22].SetActive(true);

					TLCounter = 26;
				}
				break;
			case 26:
				if(TLCounter==26)
				{
					TutorialLevelItems[15].SetActive(false);
					TutorialLevelItems[20].SetActive(false);
					TutorialLevelItems[21].SetActive(false);
					TutorialLevelItems[22].SetActive(false);
					

					TLCounter = 27;
				}
				break;
			case 999:
				if (TLCounter == 999)
				{
					TutorialLevelItems[15].SetActive(true);
					TutorialLevelItems[0].SetActive(false);

					TutorialLevelItems[3].SetActive(false);
					TutorialLevelItems[3].transform.GetChild(1).gameObject.SetActive(false);
					// Items 10 and 11 stay shown until step 17, which the "TL" button calls, hides
					// them and sets TLCounter to 0.
					TutorialLevelItems[10].SetActive(true);
					TutorialLevelItems[11].SetActive(true);
					irritatingThingsOnGamePlayScreenFunc(true);
					

					TLCounter = 17;
				}
				break;
			// Ungated demo prompt; the K key in Update hides items 0 and 23 again.
			case 50:
				print("rundemo");
				TutorialLevelItems[0].SetActive(true);
				TutorialLevelItems[23].SetActive(true);
				irritatingThingsOnGamePlayScreenFunc(true);
				break;
			// Shows item 17 with its first child button disabled. Step 997 enables that button,
			// and step 996 hides it and returns to 12 after 1 s.
			case 998:
				if (TLCounter == 998)
				{
					TutorialLevelItems[4].SetActive(true);
					
					TutorialLevelItems[17].SetActive(true);

					TutorialLevelItems[17].transform.GetChild(0).gameObject.GetComponent<Button>().interactable = false;

					TLCounter = 997;
				}
				break;
			case 997:
				if (TLCounter == 997)
				{
					TutorialLevelItems[17].transform.GetChild(0).gameObject.GetComponent<Button>().interactable = true;
					TLCounter = 996;
				}
				break;
			case 996:
				if(TLCounter==996)
				{
					TutorialLevelItems[4].SetActive(false);
					TutorialLevelItems[17].SetActive(false);
					TLCounter = 12;
					StartCoroutine(TLPEDFC(12, 1f));
				}
				break;
			case 995:
				TutorialLevelItems[18].SetActive(false);
				break;

		}

		// Logs TLCounter after every call, including values of N that match no case.
		Debug.Log(TLCounter);
	}







}
