/*
 * Trigger that passes its message number to GameController's tutorial panel when an object tagged
 * Player or named "Horse 3" enters. If this object is named HorseCube, it also shows the horse
 * button.
 */
using UnityEngine;

public class TLOMessageSender : MonoBehaviour {
	public int message;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider C)
	{
		if (C.gameObject.tag == "Player") 
		{
			print ("asda");
			GameController.instance.TutorialLevelPanelEnableDisableFunc (message);
			if (gameObject.name == "HorseCube") {
				TLHandler.instance.EnableDisableHorseButton (true);
			}
			try
			{
				// Removing this component stops the trigger from sending on later entries.
				Destroy (gameObject.GetComponent<TLOMessageSender>());
			}
			catch
			{
				
			}
		}
		if (C.gameObject.name=="Horse 3") 
		{
			print ("asd");
			GameController.instance.TutorialLevelPanelEnableDisableFunc (message);
			if (gameObject.name == "HorseCube") {
				TLHandler.instance.EnableDisableHorseButton (true);
			}
			try
			{
				
				Destroy (gameObject.GetComponent<TLOMessageSender>());
			}
			catch
			{
				
			}

		}
	}
}
