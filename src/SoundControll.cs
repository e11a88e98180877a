/*
 * Holds the game's audio clips and a coroutine that plays a given clip on this object's
 * AudioSource and replays it.
 */
using UnityEngine;
using System.Collections;

public class SoundControll : MonoBehaviour {

	public AudioClip crowSound;
	public AudioClip duckSound;
	public AudioClip seagleSound;
	public AudioClip eagleSound;
	public AudioClip btnSound;


	void Start () {

	}

	void Update () {
	
	}

	public IEnumerator Sound(AudioClip clipp)
	{
		// GetInt returns 0 for a missing key, so sound is on by default.
		if (PlayerPrefs.GetInt ("Sound") == 0) 
		{
			// set the clip and play it
			AudioSource audio = GetComponent<AudioSource> ();
			audio.clip = clipp;
			audio.Play ();
			
			// Replay the clip every 5 seconds
			while (true) {
				yield return new WaitForSeconds(5);
				// The loop never ends, so replaying stops only when the caller stops the
				// coroutine.
				audio.Play();
			}
		}
	}
}
