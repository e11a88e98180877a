/*
 * Moves the bird toward the controller's pointB. Every frame Update starts a MoveObject coroutine
 * from the current position; that coroutine plays the fly animation, turns the bird to face the
 * target and lerps it there over 3 seconds, one step per frame.
 */
using UnityEngine;
using System.Collections;

public class FlyToPoint : MonoBehaviour {


	private GameObject control;

	// Use this for initialization
	void Start () {

		control = GameObject.FindGameObjectWithTag ("controllbird");
	
	}
	
	// Update is called once per frame
	void Update () {

		CharacterSelection charSelection = control.gameObject.GetComponent<CharacterSelection> ();

		float distance = Vector3.Distance(charSelection.pointB.transform.position, transform.position);
		Debug.Log (distance);
		StartCoroutine(MoveObject(this.transform,transform.position,charSelection.pointB.transform.position,3));

	
	}

	private IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos,float time){

		animation.Play ("fly");
		thisTransform.LookAt (endPos);
		float i = 0.0f;
		// Each frame i grows by deltaTime/time; with time 3 at 60 frames a second it reaches 1
		// after about 180 frames, and Lerp clamps any overshoot onto endPos.
		float rate = 1.0f / time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos,endPos,i);
			yield return null;

		}
	}

}
