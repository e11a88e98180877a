/*
 * Shows or hides the character-select lock sprite for the focused character. It polls every 0.2 s,
 * starting after 1 s, because focus can change at any time.
 */
using UnityEngine;

public class LockCharactors : MonoBehaviour {

    GameObject control;

	// Use this for initialization
	void Start () {
        control = GameObject.FindGameObjectWithTag ("controllbird");

	    
        InvokeRepeating ("LockCheck", 1f, 0.2f);
	}
	
	// Update is called once per frame
	void Update () {

	    
	}

    /// <summary>
    /// Crow is never locked. Duck, segull and eagle are locked while PlayerPrefs M1, M2 or M3 reads
    /// 0; these keys are set when the previous character clears level 6. Missing keys read 0, so a
    /// fresh install shows every character except crow as locked.
    /// </summary>
    void LockCheck(){
        CharacterSelection charDeterminer = control.GetComponent<CharacterSelection>();

        switch(CharacterSelection.currentFocus){
	                    case CharacterSelection.CurrentFocus.crow : charDeterminer.lockSprite.SetActive(false);
	                    break;
	                    case CharacterSelection.CurrentFocus.duck : 
	                    if(PlayerPrefs.GetInt("M1")==0){
	                    charDeterminer.lockSprite.SetActive(true);
	                    } else {
	                    	charDeterminer.lockSprite.SetActive(false);
	                    }
	                    break;
	                    case CharacterSelection.CurrentFocus.segull :
	                    if(PlayerPrefs.GetInt("M2")==0){
	                    charDeterminer.lockSprite.SetActive(true);
	                    } else {
	                    	charDeterminer.lockSprite.SetActive(false);
	                    }
	                    break;
	                    case CharacterSelection.CurrentFocus.eagle :
	                    if(PlayerPrefs.GetInt("M3")==0){
	                    charDeterminer.lockSprite.SetActive(true);
	                    } else {
	                    	charDeterminer.lockSprite.SetActive(false);
	                    }
	                    break;
                }
    }
}
