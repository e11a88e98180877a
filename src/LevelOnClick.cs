/*
 * Handles level-select buttons. A button's own GameObject name picks the level. Level 1 always
 * opens. Level k, for k from 2 to 6, opens only when PlayerPrefs key M{n}_Level{k-1} equals 1 for
 * the focused character, which is the key LevelController.UnlockPref writes when a level is
 * cleared. An allowed click plays the button sound, stores the level in static currentLevelNo and
 * loads the single scene Water_Island_cus, whose LevelController reads the number to pick targets
 * and time. A locked click does nothing, with no sound or message.
 */
using UnityEngine;

public class LevelOnClick : MonoBehaviour {

    /// <summary>
    /// Static, so it survives the scene load. It stays 0 until a button is clicked, and
    /// LevelController's switches match no case for 0.
    /// </summary>
    public static int currentLevelNo;

    GameObject control;

	// Use this for initialization
	void Start () {
			// The scene needs an object tagged controllbird carrying CharacterSelection, because
			// OnClick uses it without a null check.
			control = GameObject.FindGameObjectWithTag ("controllbird");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The name checks are separate ifs, but only one name can match, so at most one level loads
	/// per click. The level number is set before LoadLevel so the new scene's Start reads the right
	/// value.
	/// </summary>
	void OnClick(){
			CharacterSelection charDeterminer = control.GetComponent<CharacterSelection> ();
			if (name == "btn_level_one") {
					charDeterminer.ButtonSound ();
					currentLevelNo = 1;
					MainMenuController.LoadLevel ("Water_Island_cus");
			}

			// PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install this fails for
			// every character. Example: crow with M1_Level1 equal to 1 loads level 2.
			if (name == "btn_level_two") {

                switch(CharacterSelection.currentFocus){
                    case CharacterSelection.CurrentFocus.crow : 
                    if(PlayerPrefs.GetInt("M1_Level1")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 2;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                    case CharacterSelection.CurrentFocus.duck :
                    if(PlayerPrefs.GetInt("M2_Level1")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 2;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                    case CharacterSelection.CurrentFocus.segull :
                    if(PlayerPrefs.GetInt("M3_Level1")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 2;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                    case CharacterSelection.CurrentFocus.eagle :
                    if(PlayerPrefs.GetInt("M4_Level1")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 2;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                }
            }

			// Level 3 requires the focused character's Level2 key.
			if (name == "btn_level_three") {
            switch(CharacterSelection.currentFocus){
                    case CharacterSelection.CurrentFocus.crow :
                    if(PlayerPrefs.GetInt("M1_Level2")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 3;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                    case CharacterSelection.CurrentFocus.duck :
                    if(PlayerPrefs.GetInt("M2_Level2")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 3;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                    case CharacterSelection.CurrentFocus.segull :
                    if(PlayerPrefs.GetInt("M3_Level2")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 3;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                    case CharacterSelection.CurrentFocus.eagle :
                    if(PlayerPrefs.GetInt("M4_Level2")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 3;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                }
            }

			// Level 4 requires the focused character's Level3 key.
			if (name == "btn_level_four") {
            switch(CharacterSelection.currentFocus){
                    case CharacterSelection.CurrentFocus.crow :
                    if(PlayerPrefs.GetInt("M1_Level3")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 4;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                    case CharacterSelection.CurrentFocus.duck :
                    if(PlayerPrefs.GetInt("M2_Level3")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 4;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                    case CharacterSelection.CurrentFocus.segull :
                    if(PlayerPrefs.GetInt("M3_Level3")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 4;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                    case CharacterSelection.CurrentFocus.eagle :
                    if(PlayerPrefs.GetInt("M4_Level3")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 4;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                }
            }

            // Level 5 requires the focused character's Level4 key.
            if (name == "btn_level_five") {
            switch(CharacterSelection.currentFocus){
                    case CharacterSelection.CurrentFocus.crow :
                    if(PlayerPrefs.GetInt("M1_Level4")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 5;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                    case CharacterSelection.CurrentFocus.duck :
                    if(PlayerPrefs.GetInt("M2_Level4")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 5;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                    case CharacterSelection.CurrentFocus.segull :
                    if(PlayerPrefs.GetInt("M3_Level4")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 5;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                    case CharacterSelection.CurrentFocus.eagle :
                    if(PlayerPrefs.GetInt("M4_Level4")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 5;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                }

            }

            // Level 6 requires the focused character's Level5 key. Clearing level 6 then sets the
            // bare character key that LockCharactors checks.
            if (name == "btn_level_six") {
            switch(CharacterSelection.currentFocus){
                    case CharacterSelection.CurrentFocus.crow :
                    if(PlayerPrefs.GetInt("M1_Level5")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 6;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                    case CharacterSelection.CurrentFocus.duck :
                    if(PlayerPrefs.GetInt("M2_Level5")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 6;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                    case CharacterSelection.CurrentFocus.segull :
                    if(PlayerPrefs.GetInt("M3_Level5")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 6;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                    case CharacterSelection.CurrentFocus.eagle :
                    if(PlayerPrefs.GetInt("M4_Level5")==1){
                        charDeterminer.ButtonSound();
                        currentLevelNo = 6;
                        MainMenuController.LoadLevel ("Water_Island_cus");
                    }
                    break;
                }
            }
	}
	

}
