/*
 * Handles the in-game buttons by branching on the clicked object's name. Pause shows an ad,
 * disables player input and animates the pause panel before freezing time; resume, replay, menu
 * and next restore time and then continue, reload or leave. Update reads the static isPaused flag
 * every frame to mute or unmute all audio. Start finds the player, gun and GameControll objects by
 * tag, and OnClick reads LevelController, BackSoundManager and the panel Animators from the
 * GameControll object on each click.
 */
using UnityEngine;

public class GamePlayOnClick : MonoBehaviour {


	public static bool isPaused;
	private GameObject control;
	private Animator pauseAnim;
	private Animator gameAnim;
	private Animator completeAnim;
	private Animator faildAnim;
    private GameObject gun;
    private GameObject playerObj;

    HeyzapAdding heyzObj;

	// Use this for initialization
	void Start () {

		isPaused = false;
        // These tagged objects must exist at Start, because control is used on every click.
        playerObj = GameObject.FindGameObjectWithTag("Player");
        gun = GameObject.FindGameObjectWithTag ("Gun");
        control = GameObject.FindGameObjectWithTag ("GameControll");
        heyzObj = control.GetComponent<HeyzapAdding>();

        
        
		

	}

    void Awake()
    {


        // Awake runs before any Start in the scene, so ads are initialised before the first button
        // can be clicked.
        if (UnityEngine.Advertisements.Advertisement.isSupported)
        { // If runtime platform is supported...
           UnityEngine.Advertisements.Advertisement.Initialize("YOUR_GAME_ID", false); // ...initialize.                  
        }
        else
        { // If the platform is not supported, log it.
            Debug.Log("Platform not supported");
        }
    }
	// Update is called once per frame
	void Update () {
		// AudioListener.pause is global, so every sound stops while the game is paused; it is set
		// again each frame from isPaused.
		if (isPaused) {
			AudioListener.pause = true;
		}
		
		else {
			AudioListener.pause = false;
		}
	
	}

	void OnClick(){

        
        BackSoundManager backObj = control.GetComponent<BackSoundManager> ();
		backObj.ButtnSound ();
		LevelController lvlControll = control.GetComponent<LevelController> ();
		pauseAnim = lvlControll.pausePanal.GetComponent<Animator> ();
		gameAnim = lvlControll.gamePanal.GetComponent<Animator> ();
		faildAnim = lvlControll.faildPanal.GetComponent<Animator> ();
		completeAnim = lvlControll.completPanal.GetComponent<Animator> ();



        if (name == "btn_pause") {

            UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
            options.resultCallback = result => {
                Debug.Log(result.ToString());
            };
            // The result callback only logs how the ad ended.
            UnityEngine.Advertisements.Advertisement.Show(null, options);
    
			isPaused = true;
			
			// Looks the gun up by the name M24_Gun, not through the Gun tag used in Start.
			GameObject.Find ("M24_Gun").GetComponent<Gun> ().Zooming = false;
            playerObj.GetComponent<FPSInputController>().enabled = false;
			lvlControll.gunView.SetActive (false);
			gameAnim.SetBool ("isBack", false);
			pauseAnim.SetBool ("isPause", true);
			gameAnim.SetBool ("isClick", true);
			// timeScale drops to 0 only after 1.2 s, so the pause panel animation can play first.
			// It runs on LevelController, beside a win's or loss's stop, so resume, replay and menu
			// cancel any of them.
			lvlControll.StartCoroutine (GameController.StopGame (0, 1.2f));

		
		}
		
		else if (name == "btn_resume") {
			isPaused = false;
			lvlControll.StopAllCoroutines ();
			Time.timeScale = 1;
            playerObj.GetComponent<FPSInputController>().enabled = true;
			lvlControll.gunView.SetActive (true);
			pauseAnim.SetBool ("isPause", false);
			gameAnim.SetBool ("isClick", false);
			gameAnim.SetBool ("isBack", true);
		
		}
		
		else if (name == "btn_replay") {
		
			isPaused = false;
			LevelController.isGameOver = false;
			lvlControll.StopAllCoroutines ();
			Time.timeScale = 1;
			pauseAnim.SetBool ("isPause", false);
	
			// timeScale is set to 1 first because WaitForSeconds counts scaled time. The reload
			// runs on this component, not LevelController, so the StopAllCoroutines above does not
			// cancel it.
			StartCoroutine(GameController.ReloadScene (1f));
		}

		else if (name == "btn_menu") {
		
			LevelController.isLvlCompleted = false;
			LevelController.isGameOver = false;
			isPaused = false;
			lvlControll.StopAllCoroutines ();
			Time.timeScale = 1;
			pauseAnim.SetBool ("isPause", false);
		

			StartCoroutine(GameController.LoadScene ("Main Menu", 1f));

		}
		
		else if (name == "btn_next") {
			LevelController.isLvlCompleted = false;
			isPaused = false;

			// The level number rises by one up to 7 and then stays there; 7 matches no case in
			// CountDownDigital.TimeOnLevel, which then keeps its inspector time.
			if (LevelOnClick.currentLevelNo < 7) {
		
				LevelOnClick.currentLevelNo+=1;
			

			} else {
				LevelOnClick.currentLevelNo = LevelOnClick.currentLevelNo;
			}
			// Code after LoadLevel still runs in this call, so timeScale is reset to 1 for the
			// reloaded scene.
			Application.LoadLevel (Application.loadedLevel);

			Time.timeScale = 1;

		}

		
	}

   
}
