/*
 * Handles the bird-selection screen's buttons. The same component sits on each button and branches
 * on its GameObject name when NGUI sends OnClick. Next and prev move the static
 * CharacterSelection.currentFocus one step along crow, duck, seagull, eagle; they destroy the
 * shown bird's clone, spawn the new bird at a random point and play its sound. Select opens the
 * level popup for unlocked birds, close brings the bird back, and back loads the main menu. Every
 * frame it also writes the focused bird's name into the title label.
 */
using UnityEngine;

public class CharSelectionOnClick : MonoBehaviour {

	private GameObject control;
	private bool isPlaying;



	// Use this for initialization
	void Start () {

		// The tagged object must carry CharacterSelection, MenuSlide and SoundControll; both
		// OnClick and DisplayBirdTitle read their components from it.
		control = GameObject.FindGameObjectWithTag ("controllbird");
		

	
	}
	
	// Update is called once per frame
	void Update () {

		// Runs every frame, so the title follows currentFocus no matter which button changed it.
		DisplayBirdTitle ();
	
	}

	void OnClick(){

	
		CharacterSelection charSelection = control.gameObject.GetComponent<CharacterSelection> ();
		MenuSlide menuSlide =control.GetComponent<MenuSlide> ();
		SoundControll soundObj = control.GetComponent<SoundControll> ();


		// The button kind comes only from the GameObject name, so a renamed button matches no
		// branch and does nothing.
		if (name == "btn_next") {

			charSelection.ButtonSound ();
			Debug.Log ("next");
			Debug.Log ("button sound");

			// No case handles eagle here, because the seagull step hides next once eagle is
			// reached.
			switch (CharacterSelection.currentFocus) {

			case CharacterSelection.CurrentFocus.crow: 
				{

					CharacterSelection.currentFocus = CharacterSelection.CurrentFocus.duck;
					StartCoroutine (soundObj.Sound (soundObj.duckSound));
					// DestroyBird finds the bird by its clone name, so the outgoing species'
					// prefab is passed, not the incoming one.
					DestroyBird (charSelection.crow);
					// The int overload of Random.Range picks an index from 0 to Length-1, so each
					// spawn lands on one entry of points.
					Instantiate (charSelection.duck, 
					            charSelection.points [Random.Range (0, charSelection.points.Length)].transform.position, 
					            Quaternion.identity);
					// Prev is hidden whenever crow is focused, so leaving crow shows it again.
					charSelection.prev.SetActive (true);	
				}
				break;

			case CharacterSelection.CurrentFocus.duck: 
				{

					CharacterSelection.currentFocus = CharacterSelection.CurrentFocus.segull;
					StartCoroutine (soundObj.Sound (soundObj.seagleSound));
					Debug.Log ("segul sound");

					DestroyBird (charSelection.duck);
					Instantiate (charSelection.segull, 
					             charSelection.points [Random.Range (0, charSelection.points.Length)].transform.position, 
					             Quaternion.identity);
				}
				break;

			case CharacterSelection.CurrentFocus.segull: 
				{
					CharacterSelection.currentFocus = CharacterSelection.CurrentFocus.eagle;
					StartCoroutine (soundObj.Sound (soundObj.eagleSound));
					Debug.Log ("eagle sound");

					DestroyBird (charSelection.segull);
					Instantiate (charSelection.eagle, 
					             charSelection.points [Random.Range (0, charSelection.points.Length)].transform.position, 
					             Quaternion.identity);
					// Eagle is the last bird, so next is hidden.
					charSelection.next.SetActive (false);
				}
				break;

			}
		
		
		
		
		} 

		else if (name == "btn_prev") {
			
			charSelection.ButtonSound ();
			Debug.Log ("prev");

			// This mirrors the next branch; crow has no case because prev is hidden while crow is
			// focused.
			switch (CharacterSelection.currentFocus) {

			case CharacterSelection.CurrentFocus.eagle: 
				{
					CharacterSelection.currentFocus = CharacterSelection.CurrentFocus.segull;
					Debug.Log ("eagle sound");
					StartCoroutine (soundObj.Sound (soundObj.seagleSound));

					DestroyBird (charSelection.eagle);
					Instantiate (charSelection.segull, 
					             charSelection.points [Random.Range (0, charSelection.points.Length)].transform.position, 
					             Quaternion.identity);
					// Leaving eagle makes next usable again.
					charSelection.next.SetActive (true);	
				}
				break;
			
			case CharacterSelection.CurrentFocus.segull: 
				{

					CharacterSelection.currentFocus = CharacterSelection.CurrentFocus.duck;
					StartCoroutine (soundObj.Sound (soundObj.duckSound));
					Debug.Log ("duck sound");

					DestroyBird (charSelection.segull);
					Instantiate (charSelection.duck, 
					             charSelection.points [Random.Range (0, charSelection.points.Length)].transform.position, 
					             Quaternion.identity);
				}
				break;
			
			case CharacterSelection.CurrentFocus.duck: 
				{
					CharacterSelection.currentFocus = CharacterSelection.CurrentFocus.crow;
					StartCoroutine (soundObj.Sound (soundObj.crowSound));
					Debug.Log ("crow sound");

					DestroyBird (charSelection.duck);
					Instantiate (charSelection.crow, 
							     charSelection.points [Random.Range (0, charSelection.points.Length)].transform.position, 
					             Quaternion.identity);
					// Crow is the first bird, so prev is hidden.
					charSelection.prev.SetActive (false);

				}
				break;

			}
		} 
		
		else if (name == "btn_select") {

	
			switch (CharacterSelection.currentFocus) {

			// Crow is always selectable. The other birds need their PlayerPrefs flag (M1, M2, M3)
			// equal to 1; otherwise the click does nothing, not even the button sound.
			case CharacterSelection.CurrentFocus.crow: 
				{
					charSelection.ButtonSound ();
					charSelection.levelPopup.SetActive (true);
					menuSlide.SlideIn ();
					charSelection.navPanel.SetActive (false);
					// The bird is removed while the level popup is open, and the close branch
					// spawns it again.
					DestroyBird (charSelection.crow);
				}
				break;
			case CharacterSelection.CurrentFocus.duck: 
				{
					// GetInt returns 0 for a key that was never saved, so an unsaved flag keeps
					// the duck locked.
					if (PlayerPrefs.GetInt ("M1") == 1) {
						charSelection.ButtonSound ();
						charSelection.levelPopup.SetActive (true);
						menuSlide.SlideIn ();
						charSelection.navPanel.SetActive (false);
						DestroyBird (charSelection.duck);
					}
				}
				break;
			case CharacterSelection.CurrentFocus.segull: 
				{
					if (PlayerPrefs.GetInt ("M2") == 1) {
						charSelection.ButtonSound ();
						charSelection.levelPopup.SetActive (true);
						menuSlide.SlideIn ();
						charSelection.navPanel.SetActive (false);
						DestroyBird (charSelection.segull);
					}
				}
				break;
			case CharacterSelection.CurrentFocus.eagle: 
				{
					if (PlayerPrefs.GetInt ("M3") == 1) {
						charSelection.ButtonSound ();
						charSelection.levelPopup.SetActive (true);
						menuSlide.SlideIn ();
						charSelection.navPanel.SetActive (false);
						DestroyBird (charSelection.eagle);
					}
				}
				break;

			}
		} 

		else if (name == "btn_close") {

			// Close undoes select: it slides the menu out, shows the navigation panel and
			// re-spawns the focused bird at a fresh random point.
			charSelection.ButtonSound ();
			menuSlide.SlideOut ();
			charSelection.navPanel.SetActive (true);

			switch (CharacterSelection.currentFocus) {
			case CharacterSelection.CurrentFocus.crow: 
				{
					Instantiate (charSelection.crow, 
					            charSelection.points [Random.Range (0, charSelection.points.Length)].transform.position, 
					            Quaternion.identity);

					
				}
				break;

			case CharacterSelection.CurrentFocus.duck: 
				{	
					Instantiate (charSelection.duck, 
					             charSelection.points [Random.Range (0, charSelection.points.Length)].transform.position, 
					             Quaternion.identity);
				}
				break;
		
			case CharacterSelection.CurrentFocus.segull: 
				{
					Instantiate (charSelection.segull, 
					             charSelection.points [Random.Range (0, charSelection.points.Length)].transform.position, 
					             Quaternion.identity);
				}
			break;

			case CharacterSelection.CurrentFocus.eagle: 
				{
					Instantiate (charSelection.eagle, 
					             charSelection.points [Random.Range (0, charSelection.points.Length)].transform.position, 
					             Quaternion.identity);
				}
			break;
	
			}

			
		} 

		else if (name == "btn_back") {
			charSelection.ButtonSound ();
			MainMenuController.LoadLevel ("Main Menu");
					
		}

	}

	void BirdSound(){



	}

	/// <summary>
	/// Maps the focus to upper-case display text; a focus that matches no case leaves the label
	/// unchanged.
	/// </summary>
	void DisplayBirdTitle(){

		CharacterSelection charSelection = control.gameObject.GetComponent<CharacterSelection> ();
	
		switch (CharacterSelection.currentFocus) {

		case CharacterSelection.CurrentFocus.crow: 
			{
				charSelection.birdName.text = "CROW";
			}
			break;
			
		case CharacterSelection.CurrentFocus.duck: 
			{
				charSelection.birdName.text = "DUCK";
			}
			break;
			
		case CharacterSelection.CurrentFocus.segull: 
			{
				charSelection.birdName.text = "SEAGULL";
			}
			break;
			
		case CharacterSelection.CurrentFocus.eagle: 
			{
				charSelection.birdName.text = "EAGLE";
			}
			break;
				
		}
	
	}

	void DestroyBird(Transform dest){

		// Unity names instantiated objects "<prefab name>(Clone)", so the spawned bird is found
		// from its prefab's name. GameObject.Find returns one active match.
		Destroy (GameObject.Find (dest.name + "(Clone)"));
	}
	
}
