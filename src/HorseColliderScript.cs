/*
 * Shows an on-foot-only entry message through the game controller whenever this object collides
 * with one named NoEntry.
 */
using UnityEngine;

public class HorseColliderScript : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
	
	}

	void OnCollisionEnter(Collision C)
	{


		if( C.gameObject.name == "NoEntry" )
		{
			
			GameController.instance.showMessage("You can only enter when you are on foot");


		}

	}
}
