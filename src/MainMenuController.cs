/*
 * Runs the main menu's looping audio from the stored "Sound" setting and provides shared helpers
 * that the menu buttons call. Those helpers are a delayed panel toggle, scene loading behind a
 * loading screen, and the click sound.
 */
using UnityEngine;
using System.Collections;

public class MainMenuController : MonoBehaviour {

	#region publicVariables

	public GameObject menuPanel;
	public GameObject exitPanel;
	public GameObject settingPanel;
	public GameObject btnON;
	public GameObject btnOFF;
	public AudioClip btnSound;

	#endregion

	#region PrivateVariables

	bool isplaying ;
	AudioSource btnAudio;
	#endregion

	void Start () {
		isplaying = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		// "Sound" 0 means on, and a missing key reads as 0, so sound starts on. The isplaying flag
		// keeps Play from restarting the clip on every frame.
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			if(!isplaying)
			{
			isplaying= true;
			audio.Play();
			}
		}

		else{
			isplaying = false;
			audio.Stop();
		}
	}


	    #region LevelLoader

	    /// <summary>
	    /// Run as a coroutine: after time seconds it sets the panel's active state and the animator
	    /// bool to the same value.
	    /// </summary>
	    public IEnumerator Wait(GameObject obj,float time,Animator anim,string str, bool condition){
		yield return new WaitForSeconds(time);
		obj.SetActive(condition);
		anim.SetBool(str,condition);
			
		}

		/// <summary>
		/// The loading screen is shown before the scene load starts.
		/// </summary>
		public static void LoadLevel (string sceneName)
		{
				LoadingScreen.show();
				Application.LoadLevel (sceneName);
		}

		#endregion

		#region Sound
		public void BtnSound()
		{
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
