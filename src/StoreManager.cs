/*
 * Runs the in-game store for dresses, horses and guns, keeping the gold and diamond balances,
 * ownership flags and equipped dress in PlayerPrefs. Start sets the static instance, then
 * customStart grants item 0 of each dress part, fills price labels, switches owned buttons to
 * their owned layout, activates the saved dress and shows both balances. Buy handlers read an
 * index from the clicked button's parent name and compare the price with gold or diamonds. On
 * success they set the owned flag, subtract the price through GoldManage or DiamondManage and hide
 * the buy button. Dress and horse selection handlers preview an item but apply it only when it is
 * owned.
 */
using UnityEngine;
using UnityEngine.UI;
public class StoreManager : MonoBehaviour
{
	[Header ("Character_Dresses")]
	public GameObject[] hats_Go;
	public GameObject[] tops_Go;
	public GameObject[] bottom_Go;

	[Header ("Price_Dress")]
	public int[] hats_Prices;
	public int[] tops_Prices;
	public int[] bottom_Prices;

	[Header ("Buttons_Dress")]
	public GameObject[] Hat_Buttons;
	public GameObject[] Top_Buttons;
	public GameObject[] Bottom_Buttons;

	[Header ("Horses")]
	public GameObject playerHorseinGameplay;
	public GameObject horsesBody;
	public Material[] Materials_Horses;
	public  int[] Prices_Horses;
	public GameObject[] Horse_Selection_Buttons;
	public GameObject[] horses_Properties;

	[Header ("Guns")]
	public GameObject[] gunPropertiesPanels;
	public int[] gunsPrices; 

	[Header ("Texts")]
	public GameObject GoldText;
	public GameObject diamondsText;

	public GameObject pickButtonGO;
	public GameObject[] storeTLGOs;
	public GameObject notEnoughGold;
	public GameObject notEnoughDiamonds;
	public GameObject notEnoughGoldForGuns;
	public GameObject VNot_Available;


	public static int GD;

	/// <summary>
	/// Assigned in Start, so it is null before this component's first Start has run.
	/// </summary>
	public static StoreManager instance=null;
	void Start () 
	{
		instance = this;

		customStart ();
	}

	/// <summary>
	/// Order matters: buyingDefaultDresses must run before InitializingPricingToText so that item 0
	/// of each part already shows the owned layout. The gold label is skipped when GoldText is
	/// unassigned. The diamond label is wrapped in a try, so a missing diamondsText or Text
	/// component is ignored.
	/// </summary>
	void customStart()
	{
		buyingDefaultDresses ();

		InitializingPricingToText ();

		settingDefaultDressing ();

		if (GoldText) 
		{
			GoldText.GetComponent<Text> ().text = PlayerPrefs.GetInt (PP.GoldPrefs).ToString ();
		}
		try
		{
			diamondsText.GetComponent<Text> ().text = PlayerPrefs.GetInt (PP.DiamondsPrefs).ToString ();
		}
		catch
		{
			
		}
	}
	#region SettingsVar
	/// <summary>
	/// Copied from the "availablereward" PlayerPrefs key on every frame in Update; claimbtn reads
	/// it to choose the gold amount.
	/// </summary>
	public int availablerewar;
	#endregion

	void Update()
	{
		availablerewar = PlayerPrefs.GetInt ("availablereward");
	}
	#region Reward

	/// <summary>
	/// Fixed rewards: 150 gold here and 100 diamonds in RewardDiamond. Both are saved and shown at
	/// once through the manage methods.
	/// </summary>
	public void RewardGold(){
		GoldManage (Cash.Add, 150);
	}
	public void RewardDiamond(){
		DiamondManage (Cash.Add, 100);
	}

	#endregion


	[Space]
	[Header ("Main Buttons")]
	public GameObject dailyRewarPanel;
	public GameObject[] mainButtons;
	public GameObject[] mainChildrens_1;
	public GameObject[] main3DObjects;
	public GameObject[] mainChildrens_2;

	/// <summary>
	/// Hides every preview object without showing another one, unlike activatingMainButton, which
	/// then turns one back on.
	/// </summary>
	public void hide3DOBjects()
	{
		foreach (GameObject g in main3DObjects) 
		{
			g.SetActive (false);
		}
	}
	#region Dress Functions



	/// <summary>
	/// Marks hat, top and bottom number 0 as owned on every start. Each part therefore has a free
	/// item, and a saved equipped index of 0 is always owned.
	/// </summary>
	void buyingDefaultDresses()
	{
		PlayerPrefs.SetInt (PP.DressPrefs + "h" + 0, 1);
		PlayerPrefs.SetInt (PP.DressPrefs + "t" + 0, 1);
		PlayerPrefs.SetInt (PP.DressPrefs + "b" + 0, 1);

	}

	/// <summary>
	/// Shows only the saved equipped item of each part. PlayerPrefs.GetInt returns 0 for a missing
	/// key, so a new player wears item 0 of every part. The store back button calls this again,
	/// which removes a preview of an unbought item, because the select methods save an index only
	/// when that item is owned.
	/// </summary>
	void settingDefaultDressing()
	{
		foreach (GameObject item in hats_Go) 
		{
			item.SetActive (false);
		}
		hats_Go [PlayerPrefs.GetInt (PP.DressCodePrefs + "h")].SetActive (true);

		foreach (GameObject item in tops_Go) 
		{
			item.SetActive (false);
		}
		tops_Go [PlayerPrefs.GetInt (PP.DressCodePrefs + "t")].SetActive (true);

		foreach (GameObject item in bottom_Go) 
		{
			item.SetActive (false);
		}
		bottom_Go [PlayerPrefs.GetInt (PP.DressCodePrefs + "b")].SetActive (true);

	}

	#region InitializationFunctions

	/// <summary>
	/// Each dress and horse button uses child 0 for the owned state and children 1 to 3 for the buy
	/// state, with child 2 holding the price Text. A non-zero ownership flag switches the button to
	/// child 0 only. Each price array must be at least as long as its button array, or the indexing
	/// throws. Example: the third top button shows tops_Prices[2] and reads the key PP.DressPrefs +
	/// "t2".
	/// </summary>
	public void InitializingPricingToText()
	{
		int count = 0;
		foreach (GameObject item in Hat_Buttons) 
		{
			item.transform.GetChild (2).GetComponent<Text> ().text = hats_Prices [count].ToString ();
			if (PlayerPrefs.GetInt (PP.DressPrefs + "h" + count.ToString ()) != 0) 
			{
				item.transform.GetChild (0).gameObject.SetActive (true);
				item.transform.GetChild (1).gameObject.SetActive (false);
				item.transform.GetChild (2).gameObject.SetActive (false);
				item.transform.GetChild (3).gameObject.SetActive (false);
			}
			count++;
		}

		count = 0;
		foreach (GameObject item in Top_Buttons) 
		{
			item.transform.GetChild (2).GetComponent<Text> ().text = tops_Prices [count].ToString ();
			if (PlayerPrefs.GetInt (PP.DressPrefs + "t" + count.ToString ()) != 0) 
			{
				item.transform.GetChild (0).gameObject.SetActive (true);
				item.transform.GetChild (1).gameObject.SetActive (false);
				item.transform.GetChild (2).gameObject.SetActive (false);
				item.transform.GetChild (3).gameObject.SetActive (false);
			}
			count++;
		}

		count = 0;
		foreach (GameObject item in Bottom_Buttons) 
		{
			item.transform.GetChild (2).GetComponent<Text> ().text = bottom_Prices [count].ToString ();
			if (PlayerPrefs.GetInt (PP.DressPrefs + "b" + count.ToString ()) != 0) 
			{
				item.transform.GetChild (0).gameObject.SetActive (true);
				item.transform.GetChild (1).gameObject.SetActive (false);
				item.transform.GetChild (2).gameObject.SetActive (false);
				item.transform.GetChild (3).gameObject.SetActive (false);
			}
			count++;
		}

		//Horses

		count = 0;
		// Horse buttons read ownership from PP.HorsesPrefs plus the index, and their prices are in
		// diamonds, the currency buyButtonClick_Horses charges.
		foreach (GameObject item in Horse_Selection_Buttons) 
		{
			item.transform.GetChild (2).GetComponent<Text> ().text = Prices_Horses [count].ToString ();
			if (PlayerPrefs.GetInt (PP.HorsesPrefs + count.ToString ()) != 0) 
			{
				item.transform.GetChild (0).gameObject.SetActive (true);
				item.transform.GetChild (1).gameObject.SetActive (false);
				item.transform.GetChild (2).gameObject.SetActive (false);
				item.transform.GetChild (3).gameObject.SetActive (false);
			}
			count++;
		}

		count = 0;
		// On gun panels, child 3 holds the price and child 4 is hidden once the gun is owned. An
		// owned gun shows the Purchased text at size 40 here, while showGunPropertiesDetails sets
		// size 80 when that panel is opened.
		foreach (GameObject item in gunPropertiesPanels) 
		{
			item.transform.GetChild (3).GetComponent<Text> ().text = gunsPrices [count].ToString ();
			if (PlayerPrefs.GetInt (PP.gunsPrefs + count.ToString ()) != 0) 
			{
				item.transform.GetChild (3).GetComponent<Text> ().text = Purchased_Text;
				item.transform.GetChild (3).GetComponent<Text> ().fontSize = 40;
				item.transform.GetChild (4).gameObject.SetActive (false);

			} 
			else 
			{
				item.transform.GetChild (2).gameObject.SetActive (true);
				item.transform.GetChild (3).gameObject.SetActive (true);
				item.transform.GetChild (4).gameObject.SetActive (true);
			}
			count++;
		}
	}
	#endregion

	#region CommonFunctionSforCurrencyManaging

	/// <summary>
	/// Adds N to or subtracts N from the saved diamond balance, then refreshes diamondsText if it
	/// is assigned. Any Cash value other than Add or Subtract only refreshes the text. Nothing here
	/// stops the balance going below zero, so the buy methods compare the price with the balance
	/// before they subtract.
	/// </summary>
	public void DiamondManage(Cash C,int N)
	{
		if (C == Cash.Add) 
		{
			PlayerPrefs.SetInt (PP.DiamondsPrefs, PlayerPrefs.GetInt (PP.DiamondsPrefs) + N);
		} 
		else if (C == Cash.Subtract)
		{
			PlayerPrefs.SetInt (PP.DiamondsPrefs, PlayerPrefs.GetInt (PP.DiamondsPrefs) - N);
		}
		if (diamondsText) 
		{
			diamondsText.GetComponent<Text> ().text = PlayerPrefs.GetInt (PP.DiamondsPrefs).ToString (); 
		}
	}
	/// <summary>
	/// Redraws both balance labels from PlayerPrefs without changing either balance.
	/// </summary>
	public void updateGoldText()
	{
		if (GoldText) 
		{
			GoldText.GetComponent<Text> ().text = PlayerPrefs.GetInt (PP.GoldPrefs).ToString (); 
		}
		if (diamondsText) 
		{
			diamondsText.GetComponent<Text> ().text = PlayerPrefs.GetInt (PP.DiamondsPrefs).ToString (); 
		}
	}
	#endregion
	/// <summary>
	/// Follows the same rule as DiamondManage, but for the gold key and GoldText. Dress purchases,
	/// gun purchases and the gold rewards all go through it.
	/// </summary>
	public void GoldManage(Cash C,int N)
	{
		if (C == Cash.Add) 
		{
			PlayerPrefs.SetInt (PP.GoldPrefs, PlayerPrefs.GetInt (PP.GoldPrefs) + N);
		} 
		else if (C == Cash.Subtract)
		{
			PlayerPrefs.SetInt (PP.GoldPrefs, PlayerPrefs.GetInt (PP.GoldPrefs) - N);
		}
		if (GoldText) 
		{
			GoldText.GetComponent<Text> ().text = PlayerPrefs.GetInt (PP.GoldPrefs).ToString (); 
		}
	}
	/// <summary>
	/// Pays 100 gold times availablerewar: 1 gives 100, 4 gives 400 and 7 gives 700. Any value
	/// outside 1 to 7, including 0, gives nothing.
	/// </summary>
	public void claimbtn()
	{
		print ("1111");
		if (availablerewar == 1) {
			print ("1111");
			GoldManage (Cash.Add, 100);
		}
		if (availablerewar == 2) {
			print ("2222");
			GoldManage (Cash.Add,200);
		}
		if (availablerewar == 3) {
			GoldManage (Cash.Add, 300);
		}
		if (availablerewar == 4) {
			GoldManage (Cash.Add, 400);
		}
		if (availablerewar == 5) {
			GoldManage (Cash.Add, 500);
		}
		if (availablerewar == 6) {
			GoldManage (Cash.Add, 600);
		}
		if (availablerewar == 7) {
			GoldManage (Cash.Add, 700);
		}
	}



	/// <summary>
	/// Dispatches on the clicked Button's GameObject name, so renaming a button in the scene drops
	/// its case, and an unmatched name only plays the click sounds. The three tab cases pass index
	/// 0, 1 or 2 to activatingMainButton.
	/// </summary>
	public void mainButtonClicks(Button B)
	{
		switch (B.name) 
		{
		case "Dailyreward":
			dailyRewarPanel.SetActive (true);
			// The tutorial hooks run only while the tutorial level is not completed. Any exception
			// from GameController, such as a null instance, is swallowed so that the click still
			// finishes.
			if (!GameController.isTutorialLevelCompleted) 
			{
				try{
					GameController.instance.TutorialLevelPanelEnableDisableFunc (11);
				}catch
				{
				}
			}
			break;
		case "cloths":
			activatingMainButton (B, 0);
			if (!GameController.isTutorialLevelCompleted) 
			{
				try{
					GameController.instance.TutorialLevelPanelEnableDisableFunc (11);
				}catch
				{
				}
			}
			break;
		case "guns":
			activatingMainButton (B, 1);
			if (!GameController.isTutorialLevelCompleted) 
			{
				try{
					GameController.instance.TutorialLevelPanelEnableDisableFunc (13);
				}catch
				{
				}
			}
			break;
		case "horses":
			activatingMainButton (B, 2);
			break;
		// Closes all four warning popups.
		case "NCB":
			notEnoughGold.SetActive (false);
			notEnoughDiamonds.SetActive (false);
			notEnoughGoldForGuns.SetActive (false);
			VNot_Available.SetActive (false);
			break;
		// Both watch-video cases show VNot_Available and hide the three not-enough popups. Only
		// WatchVG also resets the "RVFail" key to 0.
		case "WatchVG":
			VNot_Available.SetActive (true);
			PlayerPrefs.SetInt ("RVFail", 0);
			notEnoughGold.SetActive (false);
			notEnoughDiamonds.SetActive (false);
			notEnoughGoldForGuns.SetActive (false);
			break;
		case "WatchVD":
			VNot_Available.SetActive (true);
			notEnoughGold.SetActive (false);
			notEnoughDiamonds.SetActive (false);
			notEnoughGoldForGuns.SetActive (false);
			break;
		// Restores the saved dress before the store closes, so an unbought preview does not stay
		// on the character. It then shows an ad and deactivates this object's parent.
		case "storeback":
			MainMenuController.Banner_Check = false;
			settingDefaultDressing ();
			AdsManagerLandelio.instance.ShowUnityAd ();
			gameObject.transform.parent.gameObject.SetActive (false);
			break;
		}
		// Both click sounds are tried, and each call is wrapped, so a controller whose instance is
		// null in the current scene is ignored.
		try
		{
			MainMenuController.instance.playButtonClickSound ();
		}
		catch
		{
			
		}
		try
		{
			GameController.instance.playButtonClickSoundFunc ();
		}
		catch
		{

		}
	}

	/// <summary>
	/// Puts every main button in its idle look (child 0 on, child 1 off) and the clicked button B
	/// in its selected look. mainChildrens_1, mainChildrens_2 and main3DObjects then each keep only
	/// entry mainChildrenIndex active. All three arrays therefore need entries at indexes 0 to 2.
	/// </summary>
	public void activatingMainButton(Button B,int mainChildrenIndex)
	{
		foreach (GameObject g in mainButtons) 
		{
			g.transform.GetChild (0).gameObject.SetActive (true);
			g.transform.GetChild (1).gameObject.SetActive (false);
		}
		B.transform.GetChild (0).gameObject.SetActive (false);
		B.transform.GetChild (1).gameObject.SetActive (true);

		foreach (GameObject g in mainChildrens_1) 
		{
			g.SetActive (false);
		}
		mainChildrens_1 [mainChildrenIndex].SetActive (true);
		foreach (GameObject g in mainChildrens_2) 
		{
			g.SetActive (false);
		}
		mainChildrens_2 [mainChildrenIndex].SetActive (true);
		foreach (GameObject g in main3DObjects) 
		{
			g.SetActive (false);
		}
		main3DObjects [mainChildrenIndex].SetActive (true);
	}


	/// <summary>
	/// The part and index come from the name of the clicked button's parent, which must look like
	/// "letter-number". Example: a parent named "t-2" splits into "t" and "2", so
	/// buyCurrentDress(2, "t", B) checks tops_Prices[2]. A name without '-' throws at sSplitted[1].
	/// </summary>
	public void buyButtonClick(Button B)
	{
		string[] sSplitted = B.transform.parent.gameObject.name.Split ('-');
		int N  = System.Convert.ToInt32 (sSplitted [1]);
		switch (sSplitted [0]) 
		{
		case "h":
			buyCurrentDress (N, sSplitted [0],B);
			break;
		case "t":
			buyCurrentDress (N, sSplitted [0],B);
			break;
		case "b":
			buyCurrentDress (N, sSplitted [0],B);
			break;
		}
		try
		{
			MainMenuController.instance.playButtonClickSound ();
		}
		catch
		{

		}
		try
		{
			GameController.instance.playButtonClickSoundFunc ();
		}
		catch
		{

		}
	}

	/// <summary>
	/// Saves N as the equipped index of the part without checking ownership; the callers check it.
	/// settingDefaultDressing reads this value at start and when the store closes.
	/// </summary>
	public void settingPlayerCloths(int N,string DressPart)
	{
		PlayerPrefs.SetInt (PP.DressCodePrefs + DressPart, N);
	}

	/// <summary>
	/// Horse parents are named with a 1-based number: a parent named "3" becomes index 2, and
	/// Prices_Horses[2] is compared with the diamond balance. A price equal to the balance is
	/// enough. If the diamonds are too few, only the not-enough-diamonds popup opens.
	/// </summary>
	public void buyButtonClick_Horses(Button B)
	{
		int N = int.Parse(B.transform.parent.gameObject.name);
		N--;
		if (Prices_Horses [N] <= PlayerPrefs.GetInt (PP.DiamondsPrefs)) 
		{
			PlayerPrefs.SetInt (PP.HorsesPrefs + N.ToString (), 1);
			DiamondManage (Cash.Subtract, Prices_Horses [N]);

			//setting Buttons Properly 
			B.transform.parent.gameObject.transform.GetChild (0).gameObject.SetActive (true);
			B.transform.parent.gameObject.transform.GetChild (1).gameObject.SetActive (false);
			B.transform.parent.gameObject.transform.GetChild (2).gameObject.SetActive (false);
			B.transform.parent.gameObject.transform.GetChild (3).gameObject.SetActive (false);
			B.gameObject.SetActive (false);

		} 

		else 
		{
			notEnoughDiamonds.SetActive (true);
		}
		try
		{
			MainMenuController.instance.playButtonClickSound ();
		}
		catch
		{

		}
		try
		{
			GameController.instance.playButtonClickSoundFunc ();
		}
		catch
		{

		}
	}


	/// <summary>
	/// Dresses are paid in gold. The price of part S at index N must not exceed the gold balance.
	/// If it doesn't, the owned flag is set, the gold is reduced and the buttons switch to the
	/// owned layout. The three checks are independent, so an S other than h, t or b does nothing.
	/// </summary>
	public void buyCurrentDress(int N,string S,Button B)
	{
		if (S == "h") 
		{
			if (hats_Prices [N] <= PlayerPrefs.GetInt (PP.GoldPrefs)) 
			{
				PlayerPrefs.SetInt (PP.DressPrefs + S + N.ToString (), 1);
				GoldManage (Cash.Subtract, hats_Prices [N]);

				buyCurrentDressHidingButtonsHelper(B);

			} 

			else 
			{
				notEnoughGold.SetActive (true);;
			}
		}
		if (S == "t") 
		{
			if (tops_Prices [N] <= PlayerPrefs.GetInt (PP.GoldPrefs)) 
			{
				PlayerPrefs.SetInt (PP.DressPrefs+ S + N.ToString (), 1);
				GoldManage (Cash.Subtract, tops_Prices [N]);

				buyCurrentDressHidingButtonsHelper(B);
				// Only buying a top advances the tutorial, and errors from that call are
				// swallowed.
				try
				{
					GameController.instance.TutorialLevelPanelEnableDisableFunc (997);
				}
				catch
				{

				}
			} 

			else 
			{
				notEnoughGold.SetActive (true);;
			}
		}
		if (S == "b") 
		{
			if (bottom_Prices [N] <= PlayerPrefs.GetInt (PP.GoldPrefs)) 
			{
				PlayerPrefs.SetInt (PP.DressPrefs+ S + N.ToString (), 1);
				GoldManage (Cash.Subtract, bottom_Prices [N]);
				buyCurrentDressHidingButtonsHelper(B);
			} 

			else 
			{
				notEnoughGold.SetActive (true);;
			}
		}
	}


	/// <summary>
	/// Gives the parent the same owned look that InitializingPricingToText builds at start (child 0
	/// only) and hides the clicked button.
	/// </summary>
	void buyCurrentDressHidingButtonsHelper(Button B)
	{
		B.transform.parent.gameObject.transform.GetChild (0).gameObject.SetActive (true);
		B.transform.parent.gameObject.transform.GetChild (1).gameObject.SetActive (false);
		B.transform.parent.gameObject.transform.GetChild (2).gameObject.SetActive (false);
		B.transform.parent.gameObject.transform.GetChild (3).gameObject.SetActive (false);
		B.gameObject.SetActive (false);

	}

	#region for PopUp Text

	public void StorePopUpText(string str)
	{
	}


	#endregion

	#endregion


	#region DressSelectionButtonsClicksFunctions


	/// <summary>
	/// Unlike buyButtonClick, the index comes from the clicked button's own name, again split on
	/// '-'; for example, "h-1" previews hat 1.
	/// </summary>
	public void DressSelectionButtonsClick(Button B)
	{
		string[] sSplitted = B.name.Split ('-');
		int N  = System.Convert.ToInt32 (sSplitted [1]);
		switch (sSplitted [0]) 
		{
		case "h":
			selectHat (N, sSplitted [0]);
			break;
		case "t":
			selectTop (N, sSplitted [0]);
			try
			{
				GameController.instance.TutorialLevelPanelEnableDisableFunc (996);
			}
			catch
			{

			}
			break;
		case "b":
			selectBotton (N, sSplitted [0]);
			break;
		}
		try
		{
			MainMenuController.instance.playButtonClickSound ();
		}
		catch
		{

		}
		try
		{
			GameController.instance.playButtonClickSoundFunc ();
		}
		catch
		{

		}
	}

	/// <summary>
	/// Always previews hat N by showing only that hat, but saves it as equipped only when its owned
	/// flag is non-zero. An unowned hat stays visible until settingDefaultDressing restores the
	/// saved one.
	/// </summary>
	void selectHat(int N,string S)
	{
		foreach (GameObject g in hats_Go) 
		{
			g.SetActive (false);
		}
		hats_Go [N].SetActive (true);

		if (PlayerPrefs.GetInt (PP.DressPrefs + S + N.ToString ()) == 0) 
		{
		} 

		else 
		{
			settingPlayerCloths (N, S);
		}

	}

	/// <summary>
	/// Uses the same preview-then-save rule as selectHat, for tops.
	/// </summary>
	void selectTop(int N,string S)
	{
		foreach (GameObject g in tops_Go) 
		{
			g.SetActive (false);
		}
		tops_Go [N].SetActive (true);

		if (PlayerPrefs.GetInt (PP.DressPrefs + S + N.ToString()) == 0) 
		{
		} 
		else 
		{
			settingPlayerCloths (N, S);
		}

	}
	/// <summary>
	/// Uses the same preview-then-save rule as selectHat, for bottoms.
	/// </summary>
	void selectBotton(int N,string S)
	{
		foreach (GameObject g in bottom_Go) 
		{
			g.SetActive (false);
		}
		bottom_Go [N].SetActive (true);

		if (PlayerPrefs.GetInt (PP.DressPrefs+ S + N.ToString()) == 0) 
		{
		} 
		else 
		{
			settingPlayerCloths (N, S);
		}

	}
	#endregion	
	/// <summary>
	/// The button name is a 1-based number: a button named "2" puts Materials_Horses[1] on the
	/// preview body and shows properties panel 1. The gameplay horse takes the material only when
	/// that horse is owned and playerHorseinGameplay is set. Nothing is saved here.
	/// </summary>
	public void HorsesSelectionButtonsClick(Button B)
	{
		int N = int.Parse (B.name);
		horsesBody.GetComponent<SkinnedMeshRenderer> ().material = Materials_Horses [N-1];
		foreach (GameObject g in horses_Properties) 
		{
			g.SetActive (false);
		}
		horses_Properties [N-1].SetActive (true);
		try
		{
			if (PlayerPrefs.GetInt(PP.HorsesPrefs + (N-1).ToString()) == 1 && playerHorseinGameplay != null)
			{
				playerHorseinGameplay.GetComponent<SkinnedMeshRenderer> ().material = Materials_Horses [N-1];
			}
		}
		catch
		{
			
		}
		try
		{
			MainMenuController.instance.playButtonClickSound ();
		}
		catch
		{
		}
		try
		{
			GameController.instance.playButtonClickSoundFunc ();
		}
		catch
		{

		}
	}

	#region GunButtonsFunctions
	/// <summary>
	/// Maps a gun code to a panel index, from RBM at 0 to Rifle at 9. An unknown code opens no
	/// panel but still plays the sound.
	/// </summary>
	public void ShowSelectedGunProperties(string S)
	{
		switch (S) 
		{
		case "RBM":
			showGunPropertiesDetails (0);
			break;
		case "RL":
			showGunPropertiesDetails (1);
			break;
		case "HG":
			showGunPropertiesDetails (2);
			break;
		case "VSG":
			showGunPropertiesDetails (3);
			break;
		case "AK47":
			showGunPropertiesDetails (4);
			break;
		case "M4":
			showGunPropertiesDetails (5);
			break;
		case "MP5":
			showGunPropertiesDetails (6);
			break;
		case "AKS":
			showGunPropertiesDetails (7);
			break;
		case "RSG":
			showGunPropertiesDetails (8);
			break;
		case "Rifle":
			showGunPropertiesDetails (9);
			break;
		}
		try
		{
			GameController.instance.playGUnCloseSound ();
		}
		catch
		{
			
		}
	}

	/// <summary>
	/// First clears every panel through HideGunProperties, then opens panel N. An unowned gun shows
	/// children 2 to 4 and hides the pick button. An owned gun shows the pick button, hides
	/// children 2 and 4, and sets child 3 to the Purchased text at size 80. During the tutorial,
	/// the selected gun becomes N and the first or second storeTLGOs entry appears, depending on
	/// ownership.
	/// </summary>
	public void showGunPropertiesDetails(int N)
	{
		HideGunProperties ();
		if (GameController.isTutorialLevelActive) {
			WeaponSelector.currentSelectedGun = N;
		}
		gunPropertiesPanels [N].SetActive (true);
		if (PlayerPrefs.GetInt (PP.gunsPrefs + N.ToString ()) == 0) 
		{
			if (GameController.isTutorialLevelActive) {
				GameController.instance.TutorialLevelPanelEnableDisableFunc (4);
			}
			pickButtonGO.SetActive (false);
			gunPropertiesPanels [N].transform.GetChild (2).gameObject.SetActive (true);
			gunPropertiesPanels [N].transform.GetChild (3).gameObject.SetActive (true);
			gunPropertiesPanels [N].transform.GetChild (4).gameObject.SetActive (true);
			if (GameController.isTutorialLevelActive) {
				storeTLGOs [0].SetActive (true);
			}
		} 
		else 
		{
			if (GameController.isTutorialLevelActive) {
				WeaponSelector.currentSelectedGun = N;
				if (GameController.isT1Active) {
					GameController.instance.TutorialLevelPanelEnableDisableFunc (6);
				}
			}
			pickButtonGO.SetActive (true);
			gunPropertiesPanels [N].transform.GetChild (2).gameObject.SetActive (false);
			gunPropertiesPanels [N].transform.GetChild (3).GetComponent<Text> ().text = Purchased_Text;
			gunPropertiesPanels [N].transform.GetChild (3).GetComponent<Text> ().fontSize = 80;
			gunPropertiesPanels [N].transform.GetChild (4).gameObject.SetActive (false);
			if (GameController.isTutorialLevelActive) {
				storeTLGOs [1].SetActive (true);
			}

		}

	}

	private const string Purchased_Text="Purchased";
	private int purchased_Text_Font=20;
	/// <summary>
	/// Hides every gun panel, the pick button, all storeTLGOs entries and the gun popup. During the
	/// tutorial it first passes 5 to GameController, and that call runs before every panel opens.
	/// </summary>
	public void HideGunProperties()
	{
		if (GameController.isTutorialLevelActive) {
			GameController.instance.TutorialLevelPanelEnableDisableFunc (5);
		}
		foreach(GameObject g in gunPropertiesPanels)
		{
			
			g.SetActive (false);


		}
		pickButtonGO.SetActive (false);
		foreach (GameObject S in storeTLGOs) {
			S.SetActive (false);
		}
		notEnoughGoldForGuns.SetActive (false);
	}

	/// <summary>
	/// Guns cost gold. The parent name is a 1-based number: a parent named "1" uses gunsPrices[0]
	/// and the flag PP.gunsPrefs + "0". On success, the parent's child 3 label becomes Purchased,
	/// the button hides and the pick button appears. Otherwise only the gun popup opens. The buy
	/// sound plays in both cases.
	/// </summary>
	public void GunsBuyButtonClick(Button B)
	{
		int N = int.Parse(B.transform.parent.gameObject.name);
		N--;
		if (gunsPrices [N] <= PlayerPrefs.GetInt (PP.GoldPrefs)) 
		{
			PlayerPrefs.SetInt (PP.gunsPrefs + N.ToString (), 1);
			GoldManage (Cash.Subtract, gunsPrices [N]);

			//setting Buttons Properly 
			B.transform.parent.gameObject.transform.GetChild (3).GetComponent<Text> ().text = Purchased_Text;
			B.transform.parent.gameObject.transform.GetChild (3).GetComponent<Text> ().fontSize = 80;
			B.gameObject.SetActive (false);
			pickButtonGO.SetActive (true);
			// storeTLGOs needs at least two entries; the second is shown only in the tutorial.
			storeTLGOs [0].SetActive (false);
			if (GameController.isTutorialLevelActive) {
				storeTLGOs [1].SetActive (true);
			}
			if (GameController.isTutorialLevelActive) {
				GameController.instance.TutorialLevelPanelEnableDisableFunc (6);
			}
		} 

		else 
		{
			notEnoughGoldForGuns.SetActive (true);
		}
		try
		{
			GameController.instance.playGunBuySound ();
		}
		catch
		{
		}
	}
	#endregion
}
