/*
 * Marks a waypoint and decides, by its DestinationType, what reaching it does: advance
 * LevelHandler's route, enable listed objects, hide itself and its minimap icon, remove the guide
 * line, play a voice-over, or show the win panel in the tutorial. PlayerLevelHandler calls
 * UpdateDestinationFunc when the player enters the waypoint's trigger.
 */
using UnityEngine;



public enum DestinationType
	{


		Normal,
		Hide,
		Action,
		Final,
		OnlyAction,
	OnlyActionTrigger,
	WaitForOk


	}




public class UpdateDestination : MonoBehaviour {

	public DestinationType destination_Type;

	[Tooltip ("Incase of selecting destination type Action must give gameobjects of enable them.")]
	public GameObject[] TurnOn_Objects;

	public string showMessage;


	public bool destroyLR;

	 

	public GameObject currentDestination;

	void Start () {





		switch (destination_Type) {

		// Action waypoints turn their objects on as soon as they start, not when reached.
		case DestinationType.Action:

			foreach (GameObject E in TurnOn_Objects) {

				E.SetActive (true);
			}





			break;
		
		}



	
	}
	

	void Update () {
	
	
	}

	public void UpdateDestinationFunc()
	{

		if (destination_Type == DestinationType.Normal || destination_Type == DestinationType.Action) {


				// Advancing before destroyCLR matters: the line still exists, so the advance
				// creates none, and destroyCLR then leaves no line until a later advance recreates
				// it.
				LevelHandler.instance.Level_Destination_Update_Func ();

			gameObject.GetComponent<bl_MiniMapItem> ().HideItem ();
				gameObject.SetActive (false);




				if (destroyLR) {	
					
					LevelHandler.instance.destroyCLR ();
				}




				if (gameObject.GetComponent<PlayVoiceOver> ()) {


					gameObject.GetComponent<PlayVoiceOver> ().playVoiceOverClip ();

				}

			
			
		}
		else 
			if(destination_Type == DestinationType.OnlyAction  ) {



			// OnlyAction does not advance the route; the waypoint only enables its objects and
			// hides itself.
			foreach (GameObject E in TurnOn_Objects) {

				E.SetActive (true);
			}

			try{
				gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			}
			catch{

			}
			gameObject.SetActive (false);





			if (destroyLR) {	
				
				LevelHandler.instance.destroyCLR ();
			}



		}
		else 
			if(destination_Type == DestinationType.OnlyActionTrigger  ) {
				
				
				if( GetComponent<EnableBS>() )
				{
					
					GetComponent<EnableBS>().BSEnable();
					
				}
				
				foreach (GameObject E in TurnOn_Objects) {
					
					E.SetActive (true);
				}
				
				LevelHandler.instance.Level_Destination_Update_Func ();
				
				
				gameObject.GetComponent<bl_MiniMapItem>().HideItem();
				gameObject.SetActive (false);
				
				
				
				
				
				if (destroyLR) {	
					
					LevelHandler.instance.destroyCLR ();
				}
				
				
				
			}
		
		

		// Final waypoints stay active; outside the tutorial, reaching one only hides the icon.
		if (destination_Type == DestinationType.Final) {

						gameObject.GetComponent<bl_MiniMapItem> ().HideItem ();
						if(GameController.isTutorialLevelActive){
						
						GameController.instance.showWinPanelBefore ();

						}



		}



		if (destination_Type == DestinationType.Hide) {
			
				gameObject.SetActive (false);
			
			
			if (destroyLR) {	
				
				LevelHandler.instance.destroyCLR ();
			}
						try{

				gameObject.GetComponent<bl_MiniMapItem>().HideItem();

		}catch{

		}





		}

		// WaitForOk neither advances nor hides; it only calls BSEnable when that component exists.
		if (destination_Type == DestinationType.WaitForOk) {



			if (GetComponent<EnableBS> ()) {

				GetComponent<EnableBS> ().BSEnable ();

			}


			

		}






	}



}
