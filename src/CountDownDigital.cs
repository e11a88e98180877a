/*
 * Runs a per-level countdown. Start picks the seconds from the current level number, then Timer
 * ticks once a second after a half-second delay and updates the label as m:ss. Update sets the
 * static gameOver flag and cancels the ticking once the count reaches 0.
 */
using UnityEngine;

public class CountDownDigital : MonoBehaviour {

	public UILabel NguiTimeLabel;
	public int myTimer;
	public static bool gameOver;


	private bool stop;
	
	// Use this for initialization
	void Start () {
		
		gameOver = false;
		stop = false;
		TimeOnLevel ();
		InvokeRepeating("Timer", 0.5f, 1);

	}
	
	
	// Update is called once per frame
	void Update () {

			if (myTimer == 0) {
				gameOver = true;
				stop = true;

			}
			if (stop) {
				CancelInvoke("Timer");
			}
			if (gameOver) {

				Debug.Log ("game over");
			

			}
		}
	
	
	void Timer(){

				if (myTimer > -1) {
						myTimer -= 1;
						int minutes = Mathf.FloorToInt (myTimer / 60f);
						// For example, 70 becomes 69, which gives 1 minute and 9 seconds and the
						// text 1:09.
						int seconds = Mathf.FloorToInt (myTimer - minutes * 60);
						string ftime = string.Format ("{0:0}:{1:00}", minutes, seconds);
						NguiTimeLabel.text = ftime;
						 
				}
		}
	

	
	public void TimeOnLevel(){
		
		// Level numbers outside 1 to 6 keep the myTimer value set in the inspector.
		switch (LevelOnClick.currentLevelNo) {
			
		case 1: { myTimer = 20; } break;
			
		case 2: { myTimer = 30; } break;
			
		case 3: { myTimer = 40; } break;
			
		case 4: { myTimer = 50; } break;
			
		case 5: { myTimer = 70; } break;
			
		case 6: { myTimer = 90; } break;
			
		}
		
	}






}
