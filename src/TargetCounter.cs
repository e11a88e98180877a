/*
 * Shows kills against the level's target on a label, refreshed once a second.
 */
using UnityEngine;

public class TargetCounter : MonoBehaviour {

	public UILabel killedLabel;
	string total;

	void Awake()
	{
		// get total value
		total = GetComponent<LevelController> ().totalTarget.ToString ();
	}

	void Start()
	{
		killedLabel.text = "0/" + total;

		// The first refresh comes after 0.3 seconds.
		InvokeRepeating("KillingStatus", 0.3f, 1.0f);
	}

	void Update () 
	{
	}

	private void KillingStatus()
	{
		// Refreshing stops after game over unless the level is completed. With 3 kills and a
		// target of 10, the label reads "3/10".
		if (!CountDownDigital.gameOver || LevelController.isLvlCompleted) 
		{
			killedLabel.text = LevelController.totalKilled.ToString () + "/" + GetComponent<LevelController> ().totalTarget.ToString ();
		}
	}
}
