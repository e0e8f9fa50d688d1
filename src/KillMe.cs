/*
 * Destroys its object timeToKillMe seconds after Start, first starting the parent's ActivateTimer
 * when ActiavteSQTimer is set.
 */
using UnityEngine;

public class KillMe : MonoBehaviour {
	public float timeToKillMe;
	public bool ActiavteSQTimer;

	void Start () {

		Invoke ("StartTimerAndDestoyMe", timeToKillMe);
		
	}

	void StartTimerAndDestoyMe()
	{
		if ( ActiavteSQTimer == true  )
		{
			

			// With the flag on, the parent must carry an ActivateTimer component.
			transform.parent.gameObject.GetComponent<ActivateTimer>().startTimer();


		}

		Destroy (gameObject);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
