/*
 * Leads the player through an ordered list of destination objects and keeps a countdown of
 * remaining enemies or targets. Each call to Level_Destination_Update_Func hides the previous
 * destination, shows the next and makes it the end point of a line renderer that Update keeps
 * stretched from the player object to it. Hit callbacks decrement remainingEnemies and, at
 * level-specific counts, start new wood rounds through Q2Props or show the win or lose panel of
 * GameController. Other scripts reach it through the static instance, which Start sets.
 */
using UnityEngine;


public class LevelHandler : MonoBehaviour {


	public static LevelHandler instance;
	GameObject player;



	/// <summary>
	/// Index of the next destination to activate, one past the currently shown one after each
	/// advance.
	/// </summary>
	int Destination_Index;
	public GameObject[] Destinations_GOs;
	public int remainingEnemies;

	int remainingEnemiesCounter;

	Transform currentDestination;



	/// <summary>
	/// True while a line renderer instance exists, so enableCLR is not called a second time.
	/// </summary>
	bool isInsLR;
	public GameObject lineRendererObject;


	GameObject currentLR;



	int betTotalScore;
	int yourScore;




	void Start ()
	{
	
		instance = this;

		player = GameObject.FindGameObjectWithTag ("LRO");
		// Must run before settingLineRendererObject, since it creates the line and sets
		// currentDestination, which that method reads.
		Level_Destination_Update_Func ();
		settingLineRendererObject ();

	}


	void settingLineRendererObject()
	{




		currentLR.GetComponent<LineRenderer>().SetPosition(0,player.transform.position);
		currentLR.GetComponent<LineRenderer>().SetPosition(1,currentDestination.transform.position);

	}


	public void enableCLR()
	{

		currentLR = Instantiate (lineRendererObject);


		isInsLR = true;

	}

	public void destroyCLR()
	{

		Destroy (currentLR);
		isInsLR = false;

	}




	// Update is called once per frame
	void Update () {
	
	
		if (isInsLR == true) {

			settingLineRendererObject ();

		} 



		}

	public void Level_Destination_Update_Func()
	{

		// With three destinations, the first call shows [0] and sets the index to 1, the second
		// hides [0] and shows [1], the third hides [1] and shows [2], and a fourth only logs.
		if (Destination_Index < Destinations_GOs.Length) {

			// A line removed by destroyCLR is recreated here on the next advance.
			if (isInsLR == false) {

				enableCLR ();
			}

		if ( Destination_Index > 0)
		{

			Destinations_GOs [Destination_Index - 1].SetActive (false);

		}


			Destinations_GOs[Destination_Index].SetActive(true);

		currentDestination = Destinations_GOs [Destination_Index].transform;


			Destination_Index++;

		} else {


			Debug.Log ("Destination end");
			
		}


	}




	public void UpdatingRemainingEnemies()
	{


	

		remainingEnemies--;

		remainingEnemiesCounter++;






		// On level 6 the route advances once, on the hit that brings the count down to 4.
		if (GameController.levelToLoad == 6 && remainingEnemies == 4) {

			Level_Destination_Update_Func ();

		}

				if (remainingEnemies <= 0) {


					GameController.instance.showWinPanelBefore ();



				}


	}




	/// <summary>
	/// Update overwrites both endpoints on the next frame while a line exists, so this position
	/// holds for a single frame.
	/// </summary>
	public void drawingLineRenderer(Vector3 DesPosition)
	{


		currentLR.GetComponent<LineRenderer> ().SetPosition (0, player.transform.position);
		currentLR.GetComponent<LineRenderer> ().SetPosition (1, DesPosition);
	}


		public void Quest2_SideQuestShootingGlass()
		{

		

			remainingEnemies--;

			remainingEnemiesCounter++;
				

		GameController.instance.PopUpTextDisplay ("Good Hit");


		// When TL is 1 or 2 the win check happens here, whatever the level.
		if (PlayerPrefs.GetInt ("TL") == 1 || PlayerPrefs.GetInt ("TL") == 2 ) {

			if (remainingEnemies <= 0) {

				GameController.instance.showWinPanelBefore ();

			}




		}

			if (GameController.levelToLoad == 1) {



				// Because the count is an int, each range such as (37, 38] matches one value, so
				// round 1 starts on the hit that leaves exactly 38 and round 2 on the one that
				// leaves 26.
				if (remainingEnemies <= 38 && remainingEnemies > 37) {

					GameController.instance.ShowFadeInOutPanel ();
					GetComponent<Q2Props> ().enableMovingWoodsRounds (1);

				} else
				if (remainingEnemies <= 26 && remainingEnemies > 25) {

					GameController.instance.ShowFadeInOutPanel ();

					GetComponent<Q2Props> ().enableMovingWoodsRounds (2);
				}

				else

				if (remainingEnemies <= 0) {

					GameController.instance.showWinPanelBefore ();


				}


			} else if (GameController.levelToLoad == 2) {



			// Levels 2 and 7 share the same counts: round 1 at 36 left, round 2 at 18.
			if (remainingEnemies <= 36 && remainingEnemies > 35) {

				GameController.instance.ShowFadeInOutPanel ();
				GetComponent<Q2Props> ().enableMovingWoodsRounds (1);

			} else
			
				if (remainingEnemies <= 18 && remainingEnemies > 17) {

					GameController.instance.ShowFadeInOutPanel ();

					GetComponent<Q2Props> ().enableMovingWoodsRounds (2);

				}

			else
			
				if (remainingEnemies <= 0) {

					GameController.instance.showWinPanelBefore ();
				}




		} else if (GameController.levelToLoad == 7) {
			if (remainingEnemies <= 36 && remainingEnemies > 35) {

				GameController.instance.ShowFadeInOutPanel ();
				GetComponent<Q2Props> ().enableMovingWoodsRounds (1);

			} else 
			
				if (remainingEnemies <= 18 && remainingEnemies > 17) {


					GameController.instance.ShowFadeInOutPanel ();

					GetComponent<Q2Props> ().enableMovingWoodsRounds (2);

				} 
			
			else
			
				if (remainingEnemies <= 0) {

					GameController.instance.showWinPanelBefore ();
				}




		}




	}


		public void Quest2ShootingRoundsUpdate()
		{




		remainingEnemies--;

		remainingEnemiesCounter++;



		// Each hit adds the per-hit share from betManagement, which stays 0 if betManagement has
		// not run.
		this.yourScore = yourScore + betTotalScore;

		GameController.instance.PopUpTextDisplay (betTotalScore.ToString () + "+");





		// In this mode rounds 1 and 2 start at 18 and 12 remaining.
		if (remainingEnemies <= 18 && remainingEnemies > 17) {

				GameController.instance.ShowFadeInOutPanel ();
				GetComponent<Q2Props> ().enableMovingWoodsRounds (1);

			} else if (remainingEnemies <= 12 && remainingEnemies > 11) {

				GameController.instance.ShowFadeInOutPanel ();

				GetComponent<Q2Props> ().enableMovingWoodsRounds (2);
			}

			else

				if (remainingEnemies <= 0) {

				// Winning needs a total strictly above the bet: with betCounter 120 the share is
				// 10, so 12 hits reach only 120 and a 13th is needed.
				if (this.yourScore > GameController.betCounter) {

					GameController.instance.showWinPanelBefore ();
				} else {

					GameController.instance.showLosePanelBefore ();
				}


			}
		


	}


		

		public void betManagement()
		{

				// Integer division drops the remainder: betCounter 100 gives 8 per hit.
				betTotalScore = GameController.betCounter/12;


		}






	public void hidingDestinationIcons()
	{

		foreach (GameObject D in Destinations_GOs) {

			// A destination without the minimap component throws here; the exception is swallowed
			// so the remaining icons are still hidden.
			try{
				D.gameObject.GetComponent<bl_MiniMapItem>().HideItem();

			}
			catch {
			}
		}
	}


}
