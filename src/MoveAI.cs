/*
 * Moves the object forever through six positions read from the GameController found by tag, in the
 * order A to F and back to A. Start chains MoveObject coroutines and waits for each to finish
 * before the next begins. Each move turns the object toward its target and interpolates there over
 * a random time between the controller's minTime and maxTime.
 */
using UnityEngine;
using System.Collections;

public class MoveAI : MonoBehaviour
{
	
	// Global
	Vector3 pointA;
	Vector3 pointB;
	Vector3 pointC;
	Vector3 pointD;
	Vector3 pointE;
	Vector3 pointF;
	GameObject gameController;

	IEnumerator Start(){

		gameController = GameObject.FindGameObjectWithTag ("GameControll");

		// Call reference script
		GameController reff = gameController.GetComponent<GameController> ();

		// Object coordinate
		pointA = reff.objPoints [0].transform.position;
		pointB = reff.objPoints [1].transform.position;
		pointC = reff.objPoints [2].transform.position;
		pointD = reff.objPoints [3].transform.position;
		pointE = reff.objPoints [4].transform.position;
		pointF = reff.objPoints [5].transform.position;

		// Let the object move
		while (true) {
			
			// movement
			yield return StartCoroutine(MoveObject(transform, transform.position, pointA, Random.Range(reff.minTime, reff.maxTime)));
			yield return StartCoroutine(MoveObject(transform, transform.position, pointB, Random.Range(reff.minTime, reff.maxTime)));
			yield return StartCoroutine(MoveObject(transform, transform.position, pointC, Random.Range(reff.minTime, reff.maxTime)));
			yield return StartCoroutine(MoveObject(transform, transform.position, pointD, Random.Range(reff.minTime, reff.maxTime)));
			yield return StartCoroutine(MoveObject(transform, transform.position, pointE, Random.Range(reff.minTime, reff.maxTime)));
			yield return StartCoroutine(MoveObject(transform, transform.position, pointF, Random.Range(reff.minTime, reff.maxTime)));
			// Each pass ends at A and the next pass starts by moving to A, so that first move
			// covers no distance and only holds the object still for its random time.
			yield return StartCoroutine(MoveObject(transform, transform.position, pointA, Random.Range(reff.minTime, reff.maxTime)));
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
		// With time 2, rate is 0.5; at 60 frames per second i grows by about 0.008 a frame, which
		// takes about 120 frames.
		float rate = 1.0f / time;
		while (i < 1.0f) 
		{
			i += Time.deltaTime * rate;
			// Vector3.Lerp clamps i to 1, so an overshooting last step lands exactly on endPos.
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
}
