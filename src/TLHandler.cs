/*
 * Controls the tutorial horse button and the horse's minimap marker. Start hides both, along with
 * gunstorehide, and EnableDisableHorseButton switches the button and the marker together.
 */
using UnityEngine;

public class TLHandler : MonoBehaviour {
	/// <summary>
	/// Set in Start; TLOMessageSender calls EnableDisableHorseButton through it.
	/// </summary>
	public static TLHandler instance;
	public static bool isStorePartCompleted;
	public GameObject gunstorehide;
	public GameObject horseButton;
	public GameObject Horse;

	// Use this for initialization
	void Start () 
	{
		instance = this;
		EnableDisableHorseButton (false);
		gunstorehide.SetActive (false);

	}

	public void EnableDisableHorseButton(bool B)
	{
		if (B) {
			horseButton.SetActive (true);
			Horse.GetComponent <bl_MiniMapItem>().ShowItem();
		} 
		else {
			horseButton.SetActive (false);
			Horse.GetComponent <bl_MiniMapItem>().HideItem();

			}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
