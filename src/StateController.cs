/*
 * Switches the object between grounded and flying. Update starts one timed coroutine at a time.
 * StartFlight waits for waitTime, then enables random movement. EndFlight waits for flightTime,
 * then enables BackToGround. Each coroutine flips the flags when it finishes.
 */
using UnityEngine;
using System.Collections;

public class StateController : MonoBehaviour {

	public bool isFlying;
	public bool isGrounded;

	public int index;

	// Global
	GameObject gameController;
	MoveAIRandom moveRand;
	BackToGround bckToGround;
	// Set while StartFlight or EndFlight waits, so that Update starts only one at a time.
	bool isWaiting;

	void Start () {
	
		gameController = GameObject.FindGameObjectWithTag ("GameControll");

		isFlying = false;
		isGrounded = true;
		
		// Both movement components begin disabled, so the object stays put until the first
		// StartFlight finishes.
		GetComponent<MoveAIRandom> ().enabled = false;
		GetComponent<BackToGround> ().enabled = false;
	}

	void Update () 
	{
		if (isGrounded && !isWaiting) {
			isWaiting = true;
			// Starting by name lets the coroutine be found again by that name.
			StartCoroutine("StartFlight");
		} else if (isFlying && !isWaiting) {
			isWaiting = true;
			StartCoroutine("EndFlight");
		}
	}

	IEnumerator StartFlight () {

		// Call reference script
		GameController reff = gameController.GetComponent<GameController> ();

		yield return new WaitForSeconds (reff.waitTime);

		// The components are added only when both are missing. A newly added MoveAIRandom runs its
		// Start at once and begins moving.
		if (GetComponent<MoveAIRandom>() == null && GetComponent<BackToGround>() == null) {
			moveRand = gameObject.AddComponent<MoveAIRandom> ();
			bckToGround = gameObject.AddComponent<BackToGround> ();
		} 

		if (GetComponent<MoveAIRandom> () != null) {
			GetComponent<MoveAIRandom> ().enabled = true;
		}

		if (GetComponent<BackToGround> () != null) {
			GetComponent<BackToGround> ().enabled = false;
		}

		// The flags change only after the wait, and Update starts nothing while it lasts.
		isFlying = true;
		isGrounded = false;
		isWaiting = false;
	}

	IEnumerator EndFlight () {

		// Call reference script
		GameController reff = gameController.GetComponent<GameController> ();

		yield return new WaitForSeconds (reff.flightTime);
        
		if (GetComponent<BackToGround> () != null) {
			// Enabling BackToGround and disabling MoveAIRandom mirrors StartFlight's steps in
			// reverse.
			GetComponent<BackToGround> ().enabled = true;
		}

		if (GetComponent<MoveAIRandom> () != null) {
			GetComponent<MoveAIRandom> ().enabled = false;
		}

		isFlying = false;
		isGrounded = true;
		isWaiting = false;
	}
}
