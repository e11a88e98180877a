/*
 * Handles every main menu button through one OnClick, choosing the action by the clicked
 * GameObject's name. Start finds the object tagged "MainControll" and sets the sound toggle
 * buttons from PlayerPrefs. Each click first plays the button sound, then uses the
 * MainMenuController's panels and Wait coroutine to animate between the menu, settings and exit
 * panels. The sound buttons write "Sound" back to PlayerPrefs.
 */
using UnityEngine;

public class MainMenuOnClick : MonoBehaviour {

	#region PrivateVariables

	private  GameObject controll;
	private Animator anim;
	private Animator animSeting;
	private Animator animExit;

	private HeyzapAdding heyzObj;
	#endregion

	void Start () {
	
		// Needs exactly one object with this tag that carries MainMenuController, or the lookups
		// below fail.
		controll = GameObject.FindGameObjectWithTag("MainControll");
		MainMenuController menu = controll.GetComponent<MainMenuController>();
		heyzObj = controll.GetComponent<HeyzapAdding>();
		               
		// The visible button shows the current state: 0 (or no key) shows btnON.
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			menu.btnOFF.SetActive(false);
			menu.btnON.SetActive(true);
		}

		else{
			menu.btnON.SetActive(false);
			menu.btnOFF.SetActive(true);
		}
	}
	
	
	void Update () {

	}

	void OnClick(){
			
		controll.GetComponent<MainMenuController>().BtnSound();
		MainMenuController menu = controll.GetComponent<MainMenuController>();
		// Animators are fetched again on each click, so panels swapped at runtime are still picked
		// up.
		anim = menu.menuPanel.GetComponent<Animator>();
		animSeting = menu.settingPanel.GetComponent<Animator>();
		animExit = menu.exitPanel.GetComponent<Animator>();

		// A name with no matching branch only plays the click sound.
		if (name == "btn_play") {
			MainMenuController.LoadLevel("CharacterSelection");
			
		}
		else if(name == "btn_setting")
		{
			Debug.Log("click");
			animSeting.SetBool("isHide",false);
			anim.SetBool("isBack",false);
			anim.SetBool("isClick",true);
			// The settings panel becomes active and its isDisplay goes true 1 second later, after
			// the menu's isClick animation has started.
			StartCoroutine(menu.Wait(menu.settingPanel,1.0f,animSeting,"isDisplay", true));
		}
		else if(name == "btn_more")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleGameStudio");
		}
		else if(name == "btn_exit")
		{
			heyzObj.showads();
			animExit.SetBool("isHide",false);
			anim.SetBool("isBack",false);
			anim.SetBool("isClick",true);
			StartCoroutine(menu.Wait(menu.exitPanel,1.0f,animExit, "isDisplay", true));

		}


		//exit panel button
		else if(name == "btn_yes")
		{
			Application.Quit();
			Debug.Log("Quit");
		}else if(name == "btn_no")
		{
			// The exit panel turns off after 1 second, and the menu returns with isBack after 0.7
			// seconds. isClick is cleared at once.
			animExit.SetBool("isHide",true);
			StartCoroutine(menu.Wait(menu.exitPanel,1.0f,animExit, "isDisplay", false));
			StartCoroutine(menu.Wait(menu.menuPanel,0.7f,anim, "isBack", true));
			anim.SetBool("isClick",false);
		}

		//settingspanel
		else if(name == "btn_back")
		{
			animSeting.SetBool("isHide",true);
			StartCoroutine(menu.Wait(menu.settingPanel,1.0f,animSeting, "isDisplay", false));
			// Same as btn_no, except the menu comes back after 0.5 seconds.
			StartCoroutine(menu.Wait(menu.menuPanel,0.5f,anim, "isBack", true));
			anim.SetBool("isClick",false);
		}

		else if(name == "btn_sound_on")
		{
			Debug.Log("Scound");

			// Setting 1 turns sound off. MainMenuController.Update reads this on the next frame
			// and stops the audio.
			PlayerPrefs.SetInt("Sound",1);
			menu.btnON.SetActive(false);
			menu.btnOFF.SetActive(true);
		}

		else if(name == "btn_sound_off")
		{
			PlayerPrefs.SetInt("Sound",0);
			menu.btnON.SetActive(true);
			menu.btnOFF.SetActive(false);
		}


	}
}
