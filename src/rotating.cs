/*
 * Spins its object about its local X axis at 250 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class rotating : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
	
		transform.Rotate (Vector3.right * Time.deltaTime * 250f);
	}

}
