/*
 * Hides or shows the level lock icons for whichever character is focused in the character
 * selection screen, based on stored progress. Start schedules LevelLock to run repeatedly. Each
 * run reads the static CharacterSelection.currentFocus and picks that character's PlayerPrefs
 * prefix (M1 to M4). It then sets lock2 to lock6 on the CharacterSelection component of the same
 * GameObject. Because it polls, a change of focus or of a stored key shows up within one interval,
 * with no event needed.
 */
using UnityEngine;

public class LockLevels : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// First run after 1 second, then every 0.2 seconds for as long as this component is
		// enabled.
		InvokeRepeating("LevelLock",1.0f,0.2f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

#region LockUnlockLEvels

	/// <summary>
	/// Key LevelN decides lock N+1, so level 1 never has a lock here. PlayerPrefs.GetInt returns 0
	/// for a missing key, which means a fresh install shows every lock. For example, with duck
	/// focused, M2_Level1 = 1 and no other M2 keys, lock2 is hidden and lock3 to lock6 stay shown.
	/// </summary>
	void LevelLock () {
		// Looked up on every run, so this GameObject must also carry a CharacterSelection
		// component.
		CharacterSelection characterSelection = GetComponent<CharacterSelection>();

		// A focus value with no case below leaves every lock as it was on the last run.
		switch(CharacterSelection.currentFocus){
		case CharacterSelection.CurrentFocus.crow:
			// Any nonzero value, not only 1, hides the lock.
			if(PlayerPrefs.GetInt("M1_Level1")==0){
				characterSelection.lock2.SetActive(true);
			}
			else{
				characterSelection.lock2.SetActive(false);
			}
			if(PlayerPrefs.GetInt("M1_Level2")==0){
				characterSelection.lock3.SetActive(true);
			}
			else{
				characterSelection.lock3.SetActive(false);
			}
			if(PlayerPrefs.GetInt("M1_Level3")==0){
				characterSelection.lock4.SetActive(true);
			}
			else{
				characterSelection.lock4.SetActive(false);
			}
			if(PlayerPrefs.GetInt("M1_Level4")==0){
				characterSelection.lock5.SetActive(true);
			}
			else{
				characterSelection.lock5.SetActive(false);
			}
			if(PlayerPrefs.GetInt("M1_Level5")==0){
				characterSelection.lock6.SetActive(true);
			}
			else{
				characterSelection.lock6.SetActive(false);
			}
			break;

		case CharacterSelection.CurrentFocus.duck:

			if(PlayerPrefs.GetInt("M2_Level1")==0){
				characterSelection.lock2.SetActive(true);
			}
			else{
				characterSelection.lock2.SetActive(false);
			}
			if(PlayerPrefs.GetInt("M2_Level2")==0){
				characterSelection.lock3.SetActive(true);
			}
			else{
				characterSelection.lock3.SetActive(false);
			}
			if(PlayerPrefs.GetInt("M2_Level3")==0){
				characterSelection.lock4.SetActive(true);
			}
			else{
				characterSelection.lock4.SetActive(false);
			}
			if(PlayerPrefs.GetInt("M2_Level4")==0){
				characterSelection.lock5.SetActive(true);
			}
			else{
				characterSelection.lock5.SetActive(false);
			}
			if(PlayerPrefs.GetInt("M2_Level5")==0){
				characterSelection.lock6.SetActive(true);
			}
			else{
				characterSelection.lock6.SetActive(false);
			}

			break;

		case CharacterSelection.CurrentFocus.segull:

			if(PlayerPrefs.GetInt("M3_Level1")==0){
				characterSelection.lock2.SetActive(true);
			}
			else{
				characterSelection.lock2.SetActive(false);
			}
			if(PlayerPrefs.GetInt("M3_Level2")==0){
				characterSelection.lock3.SetActive(true);
			}
			else{
				characterSelection.lock3.SetActive(false);
			}
			if(PlayerPrefs.GetInt("M3_Level3")==0){
				characterSelection.lock4.SetActive(true);
			}
			else{
				characterSelection.lock4.SetActive(false);
			}
			if(PlayerPrefs.GetInt("M3_Level4")==0){
				characterSelection.lock5.SetActive(true);
			}
			else{
				characterSelection.lock5.SetActive(false);
			}
			if(PlayerPrefs.GetInt("M3_Level5")==0){
				characterSelection.lock6.SetActive(true);
			}
			else{
				characterSelection.lock6.SetActive(false);
			}

			break;

		case CharacterSelection.CurrentFocus.eagle:
			
			if(PlayerPrefs.GetInt("M4_Level1")==0){
				characterSelection.lock2.SetActive(true);
			}
			else{
				characterSelection.lock2.SetActive(false);
			}
			if(PlayerPrefs.GetInt("M4_Level2")==0){
				characterSelection.lock3.SetActive(true);
			}
			else{
				characterSelection.lock3.SetActive(false);
			}
			if(PlayerPrefs.GetInt("M4_Level3")==0){
				characterSelection.lock4.SetActive(true);
			}
			else{
				characterSelection.lock4.SetActive(false);
			}
			if(PlayerPrefs.GetInt("M4_Level4")==0){
				characterSelection.lock5.SetActive(true);
			}
			else{
				characterSelection.lock5.SetActive(false);
			}
			if(PlayerPrefs.GetInt("M4_Level5")==0){
				characterSelection.lock6.SetActive(true);
			}
			else{
				characterSelection.lock6.SetActive(false);
			}

			break;
		}

	}

#endregion
}
