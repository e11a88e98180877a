using UnityEngine;
using System.Collections;

/// <summary>
/// Brings a sitting bird back after its random flight. StateController enables it at the end of the
/// flight; it then glides to one of the sit points, lands and removes itself, so that StartFlight
/// adds MoveAIRandom and BackToGround again for the next flight.
/// </summary>
public class BackToGround : MonoBehaviour
{

	// Global
	GameObject gameController;

	IEnumerator Start()
	{
		gameController = GameObject.FindGameObjectWithTag ("GameControll");

		// Call reference script
		GameController reff = gameController.GetComponent<GameController> ();

		// A disabled MoveAIRandom would go on flying in its coroutine, so it is removed.
		if (GetComponent<MoveAIRandom> () != null) {
			Destroy (GetComponent<MoveAIRandom> ());
		}

		// movement
		yield return StartCoroutine(MoveObject(transform, transform.position, reff.sitPoints[Random.Range(0, reff.sitPoints.Length)].position, Random.Range(reff.minTime, reff.maxTime)));

		Status ani = GetComponent<Status> ();
		ani.Landing ();
		yield return new WaitForSeconds (1);
		ani.Idle ();

		Destroy (this);
	}

	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		Status ani = GetComponent<Status> ();

		// Animation update
		ani.Glide ();

		// Facing front of object to target
		thisTransform.LookAt (endPos);

		// Start to move obj
		float i = 0.0f;
		float rate = 1.0f / time;

		while (i < 1.0f) 
		{
			i += Time.deltaTime * rate;
			// Lerp clamps i to 1, so the bird ends exactly on the sit point.
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
}
