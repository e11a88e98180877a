/*
 * Spawns the flock for the bird chosen on the selection screen. At Start it reads the static
 * CharacterSelection.currentFocus and, for that species only, places four perched prefabs at fixed
 * points. It then spawns numBirds regular flyers and numTotal random-bird prefabs at random
 * positions at height 30. The four species branches differ only in which prefab fields they use,
 * so a new species needs its own prefab set and its own case. Nothing runs after Start.
 */
using UnityEngine;

public class BirdsController : MonoBehaviour {



	/// <summary>
	/// Number of regular flyers spawned by the first loop of the active case; the loop runs from 1
	/// to numBirds, so zero or less spawns none.
	/// </summary>
	public int numBirds;
	/// <summary>
	/// Number of random-bird prefabs spawned by the second loop; zero or less spawns none.
	/// </summary>
	public int numTotal;
	public Transform prefabCrow;
	public Transform prefabRandBirdCrow;
	/// <summary>
	/// Each species has four perched prefabs, indexed 0 to 3, paired in order with the four fixed
	/// positions built in Start.
	/// </summary>
	public Transform prefabSitCrow0;
	public Transform prefabSitCrow1;
	public Transform prefabSitCrow2;
	public Transform prefabSitCrow3;


	public Transform prefabDuck;
	public Transform prefabRandBirdDuck;
	public Transform prefabSitDuck0;
	public Transform prefabSitDuck1;
	public Transform prefabSitDuck2;
	public Transform prefabSitDuck3;

	public Transform prefabSegul;
	public Transform prefabRandBirdSegul;
	public Transform prefabSitSegul0;
	public Transform prefabSitSegul1;
	public Transform prefabSitSegul2;
	public Transform prefabSitSegul3;

	public Transform prefabEagle;
	public Transform prefabRandBirdEagle;
	public Transform prefabSitEagle0;
	public Transform prefabSitEagle1;
	public Transform prefabSitEagle2;
	public Transform prefabSitEagle3;






	// Use this for initialization
	void Start () {
		int n = 1;
		int i = 1;
	
		// Fixed perch positions shared by all species: postion1 takes the Sit…0 prefab, postion2
		// the Sit…1 prefab, and so on.
		Vector3 postion1 = new Vector3 (171.658f, 39.718f, 265.139f);
		Vector3 postion2 = new Vector3 (260.745f, 23.941f, 234.752f);
		Vector3 postion3 = new Vector3 (283.037f, 23.363f, 221.837f);
		Vector3 postion4 = new Vector3 (323.159f, 23.163f, 219.288f);

		// A focus value outside the four cases, such as the enum's unnamed 0, matches nothing and
		// spawns no birds at all.
		switch (CharacterSelection.currentFocus) {

		case CharacterSelection.CurrentFocus.crow: 
		{
			Instantiate (prefabSitCrow0, postion1, transform.rotation);
			Instantiate (prefabSitCrow1, postion2, transform.rotation);
			Instantiate (prefabSitCrow2, postion3, transform.rotation);
			Instantiate (prefabSitCrow3, postion4, transform.rotation);


			for (n = 1; n <= numBirds; n++) {
				// Integer Random.Range excludes its upper bound, so x lands on a whole number from
				// 140 to 283; y is fixed at 30.
				Vector3 normalPosttion = new Vector3 (Random.Range (140, 284), 30, Random.Range (315, 215));

				Instantiate (prefabCrow, normalPosttion, transform.rotation);
			}

			for (i = 1; i <= numTotal; i++) {
				// The random-bird band is narrower on x (160 to 239) than the regular flyers'
				// band.
				Vector3 dynamicPosttion = new Vector3 (Random.Range (160, 240), 30, Random.Range (315, 215));
				// Every instance takes this controller's rotation, so rotating the controller
				// object turns the whole flock at spawn.
				Instantiate (prefabRandBirdCrow, dynamicPosttion, transform.rotation);

			}

		}
		break;	


		
		case CharacterSelection.CurrentFocus.duck: 
		{

			Instantiate (prefabSitDuck0, postion1, transform.rotation);
			Instantiate (prefabSitDuck1, postion2, transform.rotation);
			Instantiate (prefabSitDuck2, postion3, transform.rotation);
			Instantiate (prefabSitDuck3, postion4, transform.rotation);

			for (n = 1; n <= numBirds; n++) {
				Vector3 normalPosttion = new Vector3 (Random.Range (140, 284), 30, Random.Range (315, 215));
				Instantiate (prefabDuck, normalPosttion, transform.rotation);
			}

			for (i = 1; i <= numTotal; i++) {
				Vector3 dynamicPosttion = new Vector3 (Random.Range (160, 240), 30, Random.Range (315, 215));
				Instantiate (prefabRandBirdDuck, dynamicPosttion, transform.rotation);
			}
				
		}
		break;

		case CharacterSelection.CurrentFocus.segull: 
		{

			Instantiate (prefabSitSegul0, postion1, transform.rotation);
			Instantiate (prefabSitSegul1, postion2, transform.rotation);
			Instantiate (prefabSitSegul2, postion3, transform.rotation);
			Instantiate (prefabSitSegul3, postion4, transform.rotation);

			for (n = 1; n <= numBirds; n++) {
				Vector3 normalPosttion = new Vector3 (Random.Range (140, 284), 30, Random.Range (315, 215));
				Instantiate (prefabSegul, normalPosttion, transform.rotation);
			}

			for (i = 1; i <= numTotal; i++) {
				Vector3 dynamicPosttion = new Vector3 (Random.Range (160, 240), 30, Random.Range (315, 215));
				Instantiate (prefabRandBirdSegul, dynamicPosttion, transform.rotation);
			}

		}
		break;

		case CharacterSelection.CurrentFocus.eagle: 
		{

			Instantiate (prefabSitEagle0, postion1, transform.rotation);
			Instantiate (prefabSitEagle1, postion2, transform.rotation);
			Instantiate (prefabSitEagle2, postion3, transform.rotation);
			Instantiate (prefabSitEagle3, postion4, transform.rotation);

			for (n = 1; n <= numBirds; n++) {
				Vector3 normalPosttion = new Vector3 (Random.Range (140, 284), 30, Random.Range (315, 215));
				Instantiate (prefabEagle, normalPosttion, transform.rotation);
			}

			for (i = 1; i <= numTotal; i++) {
				Vector3 dynamicPosttion = new Vector3 (Random.Range (160, 240), 30, Random.Range (315, 215));
				Instantiate (prefabRandBirdEagle, dynamicPosttion, transform.rotation);
			}

		}
		break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
