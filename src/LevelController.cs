/*
 * Runs one level's outcome. Start resets the kill count and the static outcome flags, and sets the
 * target count and time from LevelOnClick.currentLevelNo. It then polls LevelStatus every 2
 * seconds after a 10-second delay. If kills reach the target before CountDownDigital.gameOver, the
 * level is recorded as cleared in PlayerPrefs and the complete panel is shown. If the countdown
 * ends first, the failed panel is shown instead. Either outcome calls the ad hook, disables player
 * input and the gun view, starts GameController.StopGame and ends the polling, while Update mutes
 * global audio.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

		/// <summary>
		/// Overwritten in Start by EnemyCounter for levels 1 to 6. For any other level number the
		/// Inspector value stays.
		/// </summary>
		public int totalTarget;
		/// <summary>
		/// Static so other scripts can count kills without a reference. Start resets it to 0 and
		/// LevelStatus clamps it to totalTarget.
		/// </summary>
		public static int totalKilled;
    

		/// <summary>
		/// Both flags are static, so Start must reset them; otherwise a value from the previous
		/// play would keep audio muted.
		/// </summary>
		public static bool isLvlCompleted;
		public static bool isGameOver;

		public GameObject completPanal;
		public GameObject faildPanal;
		public GameObject gamePanal;
		public GameObject pausePanal;

		public GameObject gunView;

		/// <summary>
		/// Set by TimeOnLevel from the level number. It is public, so other code can read it.
		/// </summary>
		public int time;

		private GameObject gun;
		private GameObject playerObj;
		private GameObject control;
		private Animator pauseAnim;
		private Animator gameAnim;
		private Animator faildAnim;
		private Animator completeAnim;

		/// <summary>
		/// Set by either outcome so that LevelStatus cancels its own repeating invoke and each
		/// outcome runs only once.
		/// </summary>
		bool stop = false;

	    
	    
		// Use this for initialization
		void Start () {
				Debug.Log (totalTarget);
				// The scene needs objects tagged Player and Gun, because LevelStatus calls
				// GetComponent on both without a null check.
				playerObj = GameObject.FindGameObjectWithTag ("Player");
				gun = GameObject.FindGameObjectWithTag ("Gun");
				control = GameObject.FindGameObjectWithTag ("GameControll");
				gameAnim = gamePanal.GetComponent<Animator> ();
				faildAnim = faildPanal.GetComponent<Animator>();
				completeAnim = completPanal.GetComponent<Animator>();
				// The static count would otherwise carry over from the previous level.
				totalKilled = 0;

				// This replaces the Inspector target that the Debug.Log above printed.
				EnemyCounter();

				TimeOnLevel ();

				isLvlCompleted = false;
				isGameOver = false;

				// Invoked by name, so renaming LevelStatus silently breaks it. The first check
				// runs at 10 s, then every 2 s, so an outcome is noticed up to 2 s late.
				InvokeRepeating ("LevelStatus", 10f, 2f);
	        
		}

		// Update is called once per frame
		void Update () {
				// AudioListener.volume is global and is rewritten every frame, so setting it
				// anywhere else has no lasting effect.
				if (isLvlCompleted || isGameOver)
						AudioListener.volume = 0;
				else
						AudioListener.volume = 1;

		}

		void LevelStatus(){
				// Clamping keeps the equality test below working if extra kills were counted.
				// Example: target 3 and 4 kills becomes 3, so the level completes.
				if(totalKilled>totalTarget)
						totalKilled = totalTarget;

				// A win counts only while the countdown has not ended, so the two branches never
				// both fire in one call.
				if (totalKilled == totalTarget && !CountDownDigital.gameOver) {
						// Progress is saved before the panels change, so the unlock is stored even
						// if the ad or UI calls fail later.
						UnlockPref();
						stop = true;
						ShowIntersertialAdds();
						isLvlCompleted = true;
						gun.GetComponent<Gun> ().Zooming = false;
						playerObj.GetComponent<FPSInputController> ().enabled = false;
						gunView.SetActive (false);
						completPanal.SetActive (true);
						// These animator bools slide the game panel out and the complete panel in.
						// The failed branch below uses the same four settings on its own panel.
						completeAnim.SetBool("isHide",false);
						gameAnim.SetBool ("isBack", false);
						gameAnim.SetBool ("isClick", true);
						completeAnim.SetBool ("isDisplay", true);
						StartCoroutine(GameController.StopGame (0, 2f));
				}

				// This is a separate if and not an else. Once the countdown flag is set it fires
				// even while the win condition is unmet.
				if (CountDownDigital.gameOver) {
						ShowIntersertialAdds();
						isGameOver = true;
						stop = true;
						gun.GetComponent<Gun> ().Zooming = false;
						playerObj.GetComponent<FPSInputController> ().enabled = false;
						gunView.SetActive (false);
						faildPanal.SetActive (true);
						faildAnim.SetBool("isHide",false);
						gameAnim.SetBool ("isBack", false);
						gameAnim.SetBool ("isClick", true);
						faildAnim.SetBool ("isDisplay", true);
						StartCoroutine(GameController.StopGame (0, 1f));


				}

				// Without cancelling, the branches would run again every 2 s, repeating the ad
				// call and StopGame.
				if (stop) {
						CancelInvoke("LevelStatus");
				}
		}

	    /// <summary>
	    /// Writes 1 to key M{n}_Level{level}, where n is 1 for crow, 2 for duck, 3 for segull and 4
	    /// for eagle. Example: duck clearing level 3 sets M2_Level3, which LevelOnClick checks to
	    /// allow level 4. Level numbers outside 1 to 6 write nothing.
	    /// </summary>
	    void UnlockPref(){
	        switch(LevelOnClick.currentLevelNo){
	            case 1 :
	                switch(CharacterSelection.currentFocus){
	                    case CharacterSelection.CurrentFocus.crow :
	                    if(PlayerPrefs.GetInt("M1_Level1")!=1){
	                       PlayerPrefs.SetInt("M1_Level1",1);
	                   }
	                    break;
	                    case CharacterSelection.CurrentFocus.duck :
	                    if(PlayerPrefs.GetInt("M2_Level1")!=1){
	                       PlayerPrefs.SetInt("M2_Level1",1);
	                   }
	                    break;
	                    case CharacterSelection.CurrentFocus.segull :
	                    if(PlayerPrefs.GetInt("M3_Level1")!=1){
	                       PlayerPrefs.SetInt("M3_Level1",1);
	                   }
	                    break;
	                    case CharacterSelection.CurrentFocus.eagle :
	                    if(PlayerPrefs.GetInt("M4_Level1")!=1){
	                       PlayerPrefs.SetInt("M4_Level1",1);
	                   }
	                    break;
	                }
	            break;
	            case 2 :
	            	switch(CharacterSelection.currentFocus){
	                    case CharacterSelection.CurrentFocus.crow :
	                    if(PlayerPrefs.GetInt("M1_Level2")!=1){
	                       PlayerPrefs.SetInt("M1_Level2",1);
	                   }
	                    break;
	                    case CharacterSelection.CurrentFocus.duck :
	                    if(PlayerPrefs.GetInt("M2_Level2")!=1){
	                       PlayerPrefs.SetInt("M2_Level2",1);
	                   }
	                    break;
	                    case CharacterSelection.CurrentFocus.segull :
	                    if(PlayerPrefs.GetInt("M3_Level2")!=1){
	                       PlayerPrefs.SetInt("M3_Level2",1);
	                   }
	                    break;
	                    case CharacterSelection.CurrentFocus.eagle :
	                    if(PlayerPrefs.GetInt("M4_Level2")!=1){
	                       PlayerPrefs.SetInt("M4_Level2",1);
	                   }
	                    break;
	                }
	            break;
	            case 3 :
	            	switch(CharacterSelection.currentFocus){
	                    case CharacterSelection.CurrentFocus.crow :
	                    if(PlayerPrefs.GetInt("M1_Level3")!=1){
	                       PlayerPrefs.SetInt("M1_Level3",1);
	                   }
	                    break;
	                    case CharacterSelection.CurrentFocus.duck :
	                    if(PlayerPrefs.GetInt("M2_Level3")!=1){
	                       PlayerPrefs.SetInt("M2_Level3",1);
	                   }
	                    break;
	                    case CharacterSelection.CurrentFocus.segull :
	                    if(PlayerPrefs.GetInt("M3_Level3")!=1){
	                       PlayerPrefs.SetInt("M3_Level3",1);
	                   }
	                    break;
	                    case CharacterSelection.CurrentFocus.eagle :
	                    if(PlayerPrefs.GetInt("M4_Level3")!=1){
	                       PlayerPrefs.SetInt("M4_Level3",1);
	                   }
	                    break;
	                }
	            break;
	            case 4 :
	            	switch(CharacterSelection.currentFocus){
	                    case CharacterSelection.CurrentFocus.crow :
	                    if(PlayerPrefs.GetInt("M1_Level4")!=1){
	                       PlayerPrefs.SetInt("M1_Level4",1);
	                   }
	                    break;
	                    case CharacterSelection.CurrentFocus.duck :
	                    if(PlayerPrefs.GetInt("M2_Level4")!=1){
	                       PlayerPrefs.SetInt("M2_Level4",1);
	                   }
	                    break;
	                    case CharacterSelection.CurrentFocus.segull :
	                    if(PlayerPrefs.GetInt("M3_Level4")!=1){
	                       PlayerPrefs.SetInt("M3_Level4",1);
	                   }
	                    break;
	                    case CharacterSelection.CurrentFocus.eagle :
	                    if(PlayerPrefs.GetInt("M4_Level4")!=1){
	                       PlayerPrefs.SetInt("M4_Level4",1);
	                   }
	                    break;
	                }

            	break;
            	case 5 :
            	switch(CharacterSelection.currentFocus){
                    case CharacterSelection.CurrentFocus.crow :
                    if(PlayerPrefs.GetInt("M1_Level5")!=1){
                       PlayerPrefs.SetInt("M1_Level5",1);
                   }
                    break;
                    case CharacterSelection.CurrentFocus.duck :
                    if(PlayerPrefs.GetInt("M2_Level5")!=1){
                       PlayerPrefs.SetInt("M2_Level5",1);
                   }
                    break;
                    case CharacterSelection.CurrentFocus.segull :
                    if(PlayerPrefs.GetInt("M3_Level5")!=1){
                       PlayerPrefs.SetInt("M3_Level5",1);
                   }
                    break;
                    case CharacterSelection.CurrentFocus.eagle :
                    if(PlayerPrefs.GetInt("M4_Level5")!=1){
                       PlayerPrefs.SetInt("M4_Level5",1);
                   }
                    break;
                }

            	break;
            	case 6 :
            	switch(CharacterSelection.currentFocus){
                    case CharacterSelection.CurrentFocus.crow :
                    if(PlayerPrefs.GetInt("M1_Level6")!=1){
                       PlayerPrefs.SetInt("M1_Level6",1);
                       // Clearing level 6 also sets the bare key M1 to 1. LockCharactors reads M1
                       // to unlock the duck. Because this sits inside the guard, it is written
                       // only the first time.
                       PlayerPrefs.SetInt("M1",1);
                   }
                    break;
                    case CharacterSelection.CurrentFocus.duck :
                    if(PlayerPrefs.GetInt("M2_Level6")!=1){
                       PlayerPrefs.SetInt("M2_Level6",1);
                       // M2 unlocks segull in LockCharactors.
                       PlayerPrefs.SetInt("M2",1);
                   }
                    break;
                    case CharacterSelection.CurrentFocus.segull :
                    if(PlayerPrefs.GetInt("M3_Level6")!=1){
                       PlayerPrefs.SetInt("M3_Level6",1);
                       // M3 unlocks eagle in LockCharactors.
                       PlayerPrefs.SetInt("M3",1);
                   }
                    break;
                    case CharacterSelection.CurrentFocus.eagle :
                    if(PlayerPrefs.GetInt("M4_Level6")!=1){
                       PlayerPrefs.SetInt("M4_Level6",1);
                       // No lock check in LockCharactors reads M4.
                       PlayerPrefs.SetInt("M4",1);
                   }
                    break;
                }

            	break;
	            }
	    }

		/// <summary>
		/// Maps level 1 to 2 targets, level 2 to 3, level 3 to 4, level 4 to 5, level 5 to 7 and
		/// level 6 to 9. Any other level number leaves totalTarget unchanged.
		/// </summary>
		void EnemyCounter(){
				switch (LevelOnClick.currentLevelNo) {
				case 1: 
						totalTarget = 2;
						break;
				case 2: 
						totalTarget = 3;
						break;
				case 3: 
						totalTarget = 4;
						break;
				case 4: 
						totalTarget = 5;
						break;
				case 5: 
						totalTarget = 7;
						break;
				case 6: 
						totalTarget = 9;
						break;
				}
		}
	
		/// <summary>
		/// Maps level 1 to 20, level 2 to 30, level 3 to 40, level 4 to 50, level 5 to 70 and level
		/// 6 to 90. Any other level number leaves time unchanged.
		/// </summary>
		public void TimeOnLevel(){
				switch (LevelOnClick.currentLevelNo) {
				case 1: 
						time = 20;
						break;
				case 2: 
						time = 30;
						break;
				case 3: 
						time = 40;
						break;
				case 4: 
						time = 50;
						break;
				case 5: 
						time = 70;
						break;
				case 6: 
						time = 90;
						break;
				}
		}

		void ShowIntersertialAdds(){
				// Needs an object named exactly GameController. Find returns null otherwise, and
				// the next call would throw.
				GameObject admob = GameObject.Find ("GameController");
		    	// SendMessage with default options logs an error if no component on that object
		    	// has calling_admob.
		    	admob.SendMessage("calling_admob");
		}
}
