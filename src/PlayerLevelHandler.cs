/*
 * Reacts to trigger volumes the player enters, by name or tag: level-finish markers, destination
 * markers that advance the route, teleporters and lose zones. Teleporters use a fade, a 0.7-second
 * delayed reposition and a 2-second cooldown. The static lastPosition lets a "GunW" teleporter
 * return the player to the exit point saved at the last "Gun" teleporter.
 */
using UnityEngine;
using System.Collections;

public class PlayerLevelHandler : MonoBehaviour {



	public static Transform lastPosition;

	bool IsEnabledTeleporting;

	void Start () {

		IsEnabledTeleporting = true;

	}
	
	// Update is called once per frame
	void Update () {
	
	

	}



	void OnTriggerEnter(Collider C)
	{
		if (C.gameObject.name == "TLF") {

             
			C.gameObject.SetActive (false);

				
				GameController.instance.showMessage ("Level Completed Successfully");

				


		} 





			// UpdateDestinationFunc runs first, so the destination may already be deactivated when
			// its message is read and shown.
			if (C.gameObject.tag == "Des" &&  C.GetComponent<UpdateDestination>()  ) {

			C.GetComponent<UpdateDestination>().UpdateDestinationFunc();



	string m = 	C.GetComponent<UpdateDestination>().showMessage;

				if (m != string.Empty) {


					GameController.instance.showMessage (m);

				}


			// Only the object with this exact name wins by reaching a Final destination.
			if (gameObject.name == "Horse 3 for MobileQ4" && C.gameObject.GetComponent<UpdateDestination>().destination_Type 
				== DestinationType.Final ) {



						GameController.instance.showWinPanelBefore ();



			}

				



			}

		if (C.gameObject.tag == "TP") {

				if (IsEnabledTeleporting) {
			bool W = false;
			// Teleports only when this object has no parent.
			if (transform.parent == null) {

				W = true;

			}




			if (W) {

				IsEnabledTeleporting = false;
				GameController.instance.ShowFadeInOutPanel ();
				StartCoroutine (delayInPositioning (C));

			}



		}

				// Runs on every TP entry; teleporting is enabled again 2 s later.
				StartCoroutine (EnableTeleportingSystem ());
				GameController.instance.TutorialLevelPanelEnableDisableFunc (3);
				}




		if (C.gameObject.tag == "lf") {
			
			GameController.instance.showLosePanelBefore ();



		}
	}


	IEnumerator EnableTeleportingSystem()
	{

		
		yield return new WaitForSeconds (2f);

		IsEnabledTeleporting = true;

	}


	IEnumerator delayInPositioning(Collider C)
	{
		yield return new WaitForSeconds (0.7f);



		if (C.gameObject.name == "Gun") {

			// Saves this teleporter's child "EP" as the return point for a later "GunW".
			lastPosition = C.gameObject.transform.Find ("EP");


			Transform T = C.GetComponent<TeleportSystemSc> ().destinationPoint;

				transform.position = T.transform.position;
				transform.rotation = T.transform.rotation;



		} else if (C.gameObject.name == "GunW") {



			// Needs an earlier "Gun" entry to have set lastPosition.
			transform.position = lastPosition.transform.position;
			transform.rotation = lastPosition.transform.rotation;
				

		}



	}



}
