// Stand-ins for the ad services (Unity Ads, Heyzap, AdMob), which are not rebuilt: no ad is ever
// shown, and each call is only logged.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>Ads are not supported on this platform.</summary>
		public static bool isSupported { get { return false; } }

		public static void Initialize (string appId, bool testMode) { }

		public static void Show (string zoneId, ShowOptions options)
		{
			if (options != null && options.resultCallback != null)
				options.resultCallback (ShowResult.Failed);
		}
	}
}

public class HeyzapAdding : MonoBehaviour {

	public void showads () { Debug.Log ("Heyzap: no ad shown"); }
}

/// <summary>Receives LevelController's "calling_admob" message on the object named "GameController".</summary>
public class AdmobAdding : MonoBehaviour {

	void calling_admob () { Debug.Log ("AdMob: no ad shown"); }
}
