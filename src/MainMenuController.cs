/*
 * Drives the main menu: on Start it hides the ad banner, restores the saved sound setting, sets
 * time back to normal and resets gold while TL is still 0. UI buttons route into
 * mainMenubuttonClick, which plays a click sound and then acts on the clicked button's name by
 * loading the cutscene or gameplay scene, opening the store, opening links, or toggling sound and
 * saving the choice.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements; 

public class MainMenuController : MonoBehaviour
{

	public static MainMenuController instance = null;


	public GameObject mainMenupanel;
	public GameObject storePanel;

	public GameObject loadingPanel;

	public GameObject buttonSoundGO;

	public GameObject[] soundOn;
	public GameObject levelsButtonGo;

	public Button[] buttonsList;

	/// <summary>
	/// Static, so it keeps its value across scene loads; the play and store buttons set it and each
	/// menu Start clears it.
	/// </summary>
	public static bool Banner_Check;




	/// <summary>
	/// Picks the scene the play buttons load: false loads "cutscene", true loads "gameplay".
	/// </summary>
	public static bool playcs;

	EssentialLinks EL = new EssentialLinks (); 

// Use this for initialization


	void Awake()
	{


	}
		
	void Start ()
	{
		AdsManagerLandelio.instance.HideBanner ();
		Banner_Check = false;

		instance = this; 




		// An unset key reads as 0, so this stores 1 on the first run only.
		if (PlayerPrefs.GetInt ("ddd") == 0) {
			PlayerPrefs.SetInt ("ddd", 1);

		}
	
		// Restores normal time in case the menu was reached from a paused scene.
		Time.timeScale = 1;

		customStart ();
	}

	public void playButtonClickSound()
	{
		buttonSoundGO.GetComponent<AudioSource>().Play();
	}

	public void rewardCash()
	{




	}


	void customStart ()
	{



		// A stored 0 means sound on, with icon 0 shown and full volume; any other value mutes the
		// listener.
		if (PlayerPrefs.GetInt (PP.SoundPrefs) == 0) {

			soundOn [0].SetActive (true);
			soundOn [1].SetActive (false);
			AudioListener.volume = 1;

		} else {

			soundOn [0].SetActive (false);
			soundOn [1].SetActive (true);
			AudioListener.volume = 0;
		}





		if (PlayerPrefs.GetInt ("TL") == 0) {

			PlayerPrefs.SetInt (PP.GoldPrefs, 0);
		}



	}





	void Update ()
	{

	}

	public void requstreward()
	{






	}


	public void showreward()
	{





	}




	public void mainMenubuttonClick(Button B)
	{



		playButtonClickSound ();
		// Dispatches on the clicked button's GameObject name; names not listed here only get the
		// click sound.
		switch(B.name)
		{

		case "exit":




			break;




		case "rateus":

			EL.Rate_Us (AccountType.AndroidAccount);

			break;

		case "more":


			EL.More_Games (AccountNames.GallaRix, AccountType.AndroidAccount);


			break;
		case "playS":

			loadingPanel.SetActive (true);

			// Unlike "play", this path also hides the store's 3D objects before loading.
			StoreManager.instance.hide3DOBjects ();

			if (playcs == false) {

				SceneManager.LoadScene ("cutscene");


			} else {

				SceneManager.LoadScene ("gameplay");


			}
			break;
		case "play":

			loadingPanel.SetActive (true);
			Banner_Check = true;


			if (playcs == false) {
				
				SceneManager.LoadScene ("cutscene");

			} else {

				SceneManager.LoadScene ("gameplay");

			}

			break;



		case "store":
			storePanel.SetActive (true);
			Banner_Check = true;
			break;

		
		// "soundon" mutes and stores 1, "soundoff" unmutes and stores 0, matching how customStart
		// reads the preference.
		case "soundon":
			soundOn [0].SetActive (false);
			soundOn [1].SetActive (true);
			PlayerPrefs.SetInt (PP.SoundPrefs, 1);
			AudioListener.volume = 0;
			break;

		case "soundoff":
			soundOn [0].SetActive (true);
			soundOn [1].SetActive (false);
			PlayerPrefs.SetInt (PP.SoundPrefs, 0);
			AudioListener.volume = 1;
			break;



		}
	}

	IEnumerator playGame()
	{



		yield return new WaitForSeconds (1);




		

	}
		
	IEnumerator HideNotEnoughCash()
	{
		
		yield return new WaitForSeconds (2f);


	}

}
