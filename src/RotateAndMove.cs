using UnityEngine;

public class RotateAndMove : MonoBehaviour {



	public float rotateX, rotateY, rotateZ;

	public float moveX, moveY, moveZ;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Per-frame amounts with no deltaTime, so speed scales with frame rate; translation is in
		// local space.
		gameObject.transform.Translate (moveX, moveY, moveZ);
		gameObject.transform.Rotate (rotateX, rotateY, rotateZ);

	}




}
