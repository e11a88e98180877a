/*
 * Flies the bird toward the controller's pointB with the flyNormal animation. Each frame Update
 * starts a new 3-second lerp from wherever the bird is at that moment.
 */
using UnityEngine;
using System.Collections;

public class FlyToPointEgle : MonoBehaviour {

	private GameObject control;

	// Use this for initialization
	void Start () {
		
		control = GameObject.FindGameObjectWithTag ("controllbird");
		
	}
	
	// Update is called once per frame
	void Update () {
		
		CharacterSelection charSelection = control.gameObject.GetComponent<CharacterSelection> ();
		
		StartCoroutine(MoveObject(this.transform,transform.position,charSelection.pointB.transform.position,3));
		
		
	}
	
	private IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos,float time){
		
		animation.Play ("flyNormal");
		thisTransform.LookAt (endPos);
		float i = 0.0f;
		float rate = 1.0f / time;
		while (i < 1.0f) {
			// Vector3.Lerp clamps i to 1, so a final step that overshoots 1 still ends exactly on
			// endPos.
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos,endPos,i);
			yield return null;
			
		}
	}
	
}
