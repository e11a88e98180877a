using UnityEngine;

public class BackSoundManager : MonoBehaviour {

	public AudioClip btnSound;
	AudioSource btnAudio;

	#region Sound
	public void ButtnSound()
	{
		// "Sound" 0 means on, which is also the default when the key is missing.
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			// One source, added at the first click, plays every click's sound.
			if(btnAudio == null)
				btnAudio = gameObject.AddComponent<AudioSource>();
			btnAudio.PlayOneShot(btnSound);
		}
	}
	#endregion
}
