/*
 * Types a message into textComp one character every letterPause seconds, playing typeClip whenever
 * the AudioSource is idle. Awake adds an AudioSource if none is present. SetTypeWriterText stops
 * any running typing first, so a new message replaces the old one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextTyper : MonoBehaviour {

	private AudioSource typeSound;
	public AudioClip typeClip;

	private string message;
	public Text textComp;

	public float letterPause = 0.03f;
	public string objective_text = string.Empty;

	void Awake(){
		if (this.GetComponent<AudioSource> () != null) {
			this.typeSound = this.GetComponent<AudioSource> ();
		} else {
			this.gameObject.AddComponent<AudioSource> ();
			this.typeSound = this.GetComponent<AudioSource> ();
		}
	}

	IEnumerator TypeText () {

		textComp.text = string.Empty;

		// Example: "Hi" at 0.03 finishes after about 0.06 seconds.
		foreach (char letter in message.ToCharArray()) {

			if (typeSound.isPlaying == false) {
				typeSound.PlayOneShot (typeClip);
			}

			textComp.text += letter;
			yield return new WaitForSeconds( letterPause );
		}

	}
	public void SetTypeWriterText(string txt)
	{
		StopAllCoroutines ();
		textComp.text = string.Empty;
		message = txt;
		StartCoroutine(TypeText());
	}
}
