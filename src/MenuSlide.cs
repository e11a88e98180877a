/*
 * Plays the slide-in and slide-out animations of the level popup held by the CharacterSelection on
 * the "controllbird" object.
 */
using UnityEngine;

public class MenuSlide : MonoBehaviour {

	#region PrivateVariables

	private GameObject control;
	private Animator anim;


	#endregion

	void Start () {
		control = GameObject.FindGameObjectWithTag("controllbird");
		CharacterSelection menu = control.GetComponent<CharacterSelection>();
		anim = menu.levelPopup.GetComponent<Animator>();
		// The animator stays off until a slide is requested, so the popup does not animate on
		// load.
		anim.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {

	}


	public void SlideIn(){

		//Objects
		CharacterSelection menu = control.GetComponent<CharacterSelection>();
		anim = menu.levelPopup.GetComponent<Animator>();
		// Enabling first is needed because Start disabled it, and Play then jumps straight to the
		// named state.
		anim.enabled = true;
		anim.Play("LevelSlideIn");


	}

	public void SlideOut(){

		//Objects
		CharacterSelection menu = control.GetComponent<CharacterSelection>();
		anim = menu.levelPopup.GetComponent<Animator>();
		anim.enabled = true;
		anim.Play("LevelSlideOut");

	}
}
