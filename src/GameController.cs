/*
 * Holds point and timing fields plus static delayed-action coroutines that any MonoBehaviour can
 * run with StartCoroutine. The component that starts a coroutine controls its lifetime, including
 * when StopAllCoroutines ends it.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {

	public Transform[] objPoints;
	public Transform[] sitPoints;
	public float maxTime;
	public float minTime;
	public int waitTime;
	public int flightTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public static IEnumerator StopGame(int scale,float time) {
		// WaitForSeconds counts scaled time, so at a timeScale of 0 these waits never finish.
		yield return new WaitForSeconds(time);		
		Time.timeScale = scale;	
	}

	public static IEnumerator ReloadScene(float time) {
		yield return new WaitForSeconds(time);		
		Application.LoadLevel (Application.loadedLevel);	
	}

	public static IEnumerator LoadScene(string sceneName,float time) {
		yield return new WaitForSeconds(time);		
		Application.LoadLevel (sceneName);	
	}



}
