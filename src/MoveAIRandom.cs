/*
 * Moves the object forever between positions of the GameController's objPoints, each chosen at
 * random. Start looks up the controller by tag and chains MoveObject coroutines, one at a time.
 * MoveObject turns the object to face the target and interpolates to it over a random time between
 * minTime and maxTime.
 */
using UnityEngine;
using System;
using System.Collections;

public class MoveAIRandom : MonoBehaviour 
{

	// Global
	GameObject gameController;

	IEnumerator Start()
	{
		gameController = GameObject.FindGameObjectWithTag ("GameControll");

		// Call reference script
		GameController reff = gameController.GetComponent<GameController> ();

		while (true) 
		{
			// movement
			yield return StartCoroutine(MoveObject(transform, transform.position, reff.objPoints[UnityEngine.Random.Range(0, reff.objPoints.Length)].transform.position, UnityEngine.Random.Range(reff.minTime, reff.maxTime)));
			// The integer Random.Range excludes its upper bound, so the index runs from 0 to
			// Length - 1. The target's position is read at each pick, so it follows points that
			// have moved. If the pick matches the current spot, the object stays still for that
			// move's time.
			yield return StartCoroutine(MoveObject(transform, transform.position, reff.objPoints[UnityEngine.Random.Range(0, reff.objPoints.Length)].transform.position, UnityEngine.Random.Range(reff.minTime, reff.maxTime)));
			yield return StartCoroutine(MoveObject(transform, transform.position, reff.objPoints[UnityEngine.Random.Range(0, reff.objPoints.Length)].transform.position, UnityEngine.Random.Range(reff.minTime, reff.maxTime)));
			yield return StartCoroutine(MoveObject(transform, transform.position, reff.objPoints[UnityEngine.Random.Range(0, reff.objPoints.Length)].transform.position, UnityEngine.Random.Range(reff.minTime, reff.maxTime)));
			yield return StartCoroutine(MoveObject(transform, transform.position, reff.objPoints[UnityEngine.Random.Range(0, reff.objPoints.Length)].transform.position, UnityEngine.Random.Range(reff.minTime, reff.maxTime)));
			yield return StartCoroutine(MoveObject(transform, transform.position, reff.objPoints[UnityEngine.Random.Range(0, reff.objPoints.Length)].transform.position, UnityEngine.Random.Range(reff.minTime, reff.maxTime)));
		}
	}

	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		Status ani = GetComponent<Status> ();
		
		// Animation update
		ani.Fly ();
		
		// Facing front of object to target
		thisTransform.LookAt (endPos);
		
		// Start to move obj
		float i = 0.0f;
		// i is the fraction of the path done; a time of 1 gives rate 1, so i reaches 1 after one
		// second of frames.
		float rate = 1.0f / time;

		while (i < 1.0f) 
		{
			i += Time.deltaTime * rate;
			// Lerp clamps i to 1, so the final frame lands exactly on endPos.
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
}
