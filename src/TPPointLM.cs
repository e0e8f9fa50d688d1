using UnityEngine;

/// <summary>
/// Keeps the list of teleport point objects for the tutorial; N must be a valid index.
/// </summary>
public class TPPointLM : MonoBehaviour {
	public static TPPointLM instance;
	public GameObject[] TPPs;
	// Use this for initialization
	void Start () 
	{
		instance = this;
	}
	
	void hideTPPoints()
	{
		foreach(GameObject G in TPPs)
		{
			G.SetActive (false);
		}
	}

	void showTPPoint(int N)
	{
		TPPs [N].SetActive (true);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
