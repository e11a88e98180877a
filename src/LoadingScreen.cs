/*
 * Keeps one persistent loading overlay. The first instance survives scene loads and hides the
 * LoadImage object. Later copies destroy themselves. The static show and hide methods toggle the
 * overlay, and Update hides it whenever no level is loading.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {
	private static LoadingScreen instance;
	private GameObject loadingScreenImage;

	void Awake() {
	    loadingScreenImage = GameObject.Find("LoadImage");
		if (instance) {
			Destroy(gameObject);
			hide();
		} else {
			instance = this;
			instance.loadingScreenImage.SetActive(false);
			DontDestroyOnLoad(this);
		}
	}
	
	void Update () {
		if (!Application.isLoadingLevel) {
			hide();
		}
	}
	
	public static void show() {
		if (!InstanceExists())
			return;
		instance.loadingScreenImage.SetActive(true);
	}
	
	public static void hide() {
		if (!InstanceExists())
			return;
		instance.loadingScreenImage.SetActive(false);
	}
	
	private static bool InstanceExists() {
		if (!instance)
			return false;
		return true;
	}
}
