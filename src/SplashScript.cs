/*
 * Shows the splash for two seconds, then loads the "Main Menu" scene.
 */
using UnityEngine;
using System.Collections;

public class SplashScript : MonoBehaviour {

	IEnumerator Start () {
		yield return new WaitForSeconds (2);
		Application.LoadLevel ("Main Menu");
	}
}
