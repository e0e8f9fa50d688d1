/*
 * Forwards a voice-over clip to GameController.playVoiceOver: the single AC clip, one chosen by
 * index from ListOfAudioClips, or null.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayVoiceOver : MonoBehaviour {

	public AudioClip AC;
	public AudioClip[] ListOfAudioClips;

	void Start () {





	}





	public void playVoiceOverClip()
	{






		Debug.Log ("clip played");

		GameController.instance.playVoiceOver (AC);



	}

	public void playListedAudioClip(int N)
	{
		// N must be a valid index into ListOfAudioClips.
		GameController.instance.playVoiceOver (ListOfAudioClips [N]);
	}


	public void voiceoverclipNull()
	{
		
		GameController.instance.playVoiceOver (null);

	}



	void Update () {


	}
}
