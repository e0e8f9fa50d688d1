/*
 * Lowers player health by 5 each time AIBehaviour raises PHF, mirrors it in a health bar's fill
 * amount and shows the lose panel once health is 1 or lower.
 */
using UnityEngine;
using UnityEngine.UI;


public class PlayerHealth : MonoBehaviour {

	public float player_Health;

	public GameObject healthImage;


	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable stops a disabled object from taking hits.
	/// </summary>
	void OnEnable()
	{

		AIBehaviour.PHF += DecreaseHealth;

	}


	void OnDisable()
	{

		AIBehaviour.PHF -= DecreaseHealth;

	}


	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void DecreaseHealth()
	{

	
		// Health 100 drops to 95 with fill 0.95; once health is at or below 1 the next hit shows
		// the lose panel instead of subtracting.
		if (player_Health > 1) {

			player_Health = player_Health - 5;


			healthImage.GetComponent<Image> ().fillAmount = player_Health / 100f;


		} else {

			GameController.instance.showLosePanelBefore ();
		}
	}






}
