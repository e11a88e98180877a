using UnityEngine;

public class BackSoundManager : MonoBehaviour {

	public AudioClip btnSound;

	#region Sound
	public void ButtnSound()
	{
		// "Sound" 0 means on, which is also the default when the key is missing.
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			AudioSource ow = gameObject.AddComponent<AudioSource>();
			ow.PlayOneShot(btnSound);
		}
	}
	#endregion
}
