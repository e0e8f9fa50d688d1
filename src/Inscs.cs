using UnityEngine;

public class Inscs : MonoBehaviour {

	public GameObject[] env;
	// Use this for initialization
	void Start () {

	

		// Needs at least two prefabs in env, otherwise indexing throws before the second
		// instantiate.
		Instantiate (env [0]);
		Instantiate (env [1]);

	}
	
	// Update is called once per frame
	void Update () {
	}
}
