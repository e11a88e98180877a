/*
 * Holds the selection screen's shared state: bird prefabs, UI objects, spawn points and the static
 * currentFocus that other scripts read and change. Start resets the focus to crow, hides prev and
 * the level popup, spawns the crow at a random point and plays its sound. ButtonSound plays the
 * click sound unless sound is switched off.
 */
using UnityEngine;

public class CharacterSelection : MonoBehaviour {

	public enum CurrentFocus {

		/// <summary>
		/// Values start at 1, so the default 0 names no bird and no switch over this enum matches
		/// it.
		/// </summary>
		crow = 1,
		duck,
		segull,
		eagle


	}

	public Transform crow;
	public Transform duck;
	public Transform segull;
	public Transform  eagle;
	public GameObject navPanel;
	/// <summary>
	/// Because this field is static, scripts that hold no reference to this instance can still read
	/// the focus.
	/// </summary>
	public static CurrentFocus currentFocus;
	public GameObject next;
	public GameObject prev;
	public GameObject levelPopup;
	public GameObject lockSprite;
	public GameObject pointA;
	public GameObject pointB;
	public GameObject[] points;
	public UILabel birdName;
	AudioSource btnAudio;

	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	public GameObject lock5;
	public GameObject lock6;

	// Use this for initialization
	void Start () {
		SoundControll soundObj = GetComponent<SoundControll> ();
		prev.SetActive (false);
		levelPopup.SetActive (false);
		currentFocus = CurrentFocus.crow;
		Instantiate (crow, 
		             points [Random.Range (0, points.Length)].transform.position, 
		             Quaternion.identity);
		StartCoroutine (soundObj.Sound (soundObj.crowSound));
	}
	
	// Update is called once per frame
	void Update () {



	}

	public void ButtonSound(){

		SoundControll soundObj = GetComponent<SoundControll> ();
		// One source, added at the first click, plays every click's sound.
		if (btnAudio == null)
			btnAudio = gameObject.AddComponent <AudioSource>();

		// A Sound setting of 0 means on; an unset key also reads as 0, so the click plays by
		// default.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			btnAudio.PlayOneShot (soundObj.btnSound);
		}
	}



}
