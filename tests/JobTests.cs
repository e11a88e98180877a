/*
 * Plays the game from a fresh start through the Play helper, one test per job: splash, menu sound
 * and panels, the loading overlay, bird selection, levels, shots, winning, losing, in-game
 * buttons, the night-vision camera and ragdoll helpers. Each test begins with Play.Start, directly
 * or through ToSelection or ToLevel, so saved progress is wiped and the log and output writers are
 * new. Commands then move the game on with waits, clicks and shots. Between commands, assertions
 * read scene objects, labels, animator flags, PlayerPrefs and static fields. Because engine state
 * is static, each assertion relies on the exact order and length of the commands before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>One test for each job of the game, played from the start.</summary>
public class JobTests {

	[Fact]
	public void SplashShowsThenTheMainMenuAfterTwoSeconds () {
		Play.Start ();
		// The waits straddle the two-second mark: at 1.9 s the splash is still loaded, and 0.2 s
		// more (2.1 s in all) lands after the switch to the main menu.
		Play.Do ("wait 1.9");
		Assert.Equal ("Splash", Application.loadedLevelName);
		Play.Do ("wait 0.2");
		Assert.Equal ("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuMusicFollowsTheSoundButtons () {
		Play.Start ();
		Play.Do ("wait 2.1");
		AudioSource music = Play.Find ("MainControll").GetComponent<AudioSource> ();
		Assert.True (music.isPlaying);
		// The 1.1 s wait lets the settings panel finish appearing before the click. A stored Sound
		// of 1 goes with the music stopped, and each toggle button hides itself once clicked,
		// leaving only the other one.
		Play.Do ("click btn_setting", "wait 1.1", "click btn_sound_on", "wait 0.1");
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.False (music.isPlaying);
		Assert.Null (Play.Find ("btn_sound_on"));
		Play.Do ("click btn_sound_off", "wait 0.1");
		Assert.True (music.isPlaying);
		Assert.Null (Play.Find ("btn_sound_off"));
	}

	[Fact]
	public void SettingsAndExitPanelsOpenAndClose () {
		Play.Start ();
		// Half a second after the click the settings panel does not exist yet; after 1.1 s it
		// exists with isDisplay set, so it appears somewhere between those two times.
		Play.Do ("wait 2.1", "click btn_setting", "wait 0.5");
		Assert.Null (Play.Find ("settingPanel"));
		Play.Do ("wait 0.6");
		Assert.True (Play.Bool ("settingPanel", "isDisplay"));
		Play.Do ("click btn_back", "wait 1.1");
		Assert.Null (Play.Find ("settingPanel"));
		Assert.True (Play.Bool ("menuPanel", "isBack"));
		// The store link is written to standard output, which Play.Start redirected into Said, so
		// the test checks the text.
		Play.Do ("click btn_more");
		Assert.Contains ("https://play.google.com/store/apps/developer?id=SampleGameStudio", Play.Said.ToString ());
		Play.Do ("click btn_exit", "wait 1.1");
		// The exit button writes a no-ad line to standard error, captured in Play.Log, before the
		// exit panel shows.
		Assert.Contains ("Heyzap: no ad shown", Play.Log.ToString ());
		Assert.True (Play.Bool ("exitPanel", "isDisplay"));
		Play.Do ("click btn_no", "wait 1.1");
		Assert.Null (Play.Find ("exitPanel"));
		Play.Do ("click btn_exit", "wait 1.1");
		// Confirming the exit quits: the command returns false for this click and the application
		// reports that it has quit.
		Assert.False (Program.Command ("click btn_yes"));
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void PlayShowsTheLoadingOverlayThenBirdSelection () {
		Play.Start ();
		Play.Do ("wait 2.1", "click btn_play");
		// The overlay is kept so the second trip can show that the same LoadingScreen object is
		// reused across scene changes, with exactly one in the scene.
		GameObject overlay = Play.Find ("LoadingScreen");
		Assert.NotNull (Play.Find ("LoadImage"));
		// LoadImage shows right after the click and is gone 0.1 s later, once CharacterSelection
		// has loaded.
		Play.Do ("wait 0.1");
		Assert.Equal ("CharacterSelection", Application.loadedLevelName);
		Assert.Null (Play.Find ("LoadImage"));
		Play.Do ("click btn_back", "wait 0.1", "click btn_play");
		Assert.Same (overlay, Object.FindObjectsOfType<LoadingScreen> ().Single ().gameObject);
		Assert.NotNull (Play.Find ("LoadImage"));
	}

	[Fact]
	public void NextAndPrevWalkTheBirds () {
		Play.ToSelection ();
		Play.Do ("wait 0.1");
		Assert.Equal ("CROW", Play.Label ("birdName"));
		Assert.Null (Play.Find ("btn_prev"));
		// Parallel arrays give the title, the call clip on controllbird and the preview object
		// name for birds two to four; the names must match exactly as spelt.
		string[] titles = { "DUCK", "SEAGULL", "EAGLE" }, calls = { "duckCall", "seagullCall", "eagleCall" }, previews = { "duck", "segull", "eagle" };
		for (int i = 0; i < 3; i++) {
			Play.Do ("click btn_next", "wait 0.1");
			Assert.Equal (titles [i], Play.Label ("birdName"));
			Assert.Equal (calls [i], Play.Find ("controllbird").GetComponent<AudioSource> ().clip.name);
			// Exactly one Animation exists after each step, so the previous preview is gone when
			// the next one appears.
			Assert.Single (Object.FindObjectsOfType<Animation> ());
			Assert.NotNull (Play.Find (previews [i] + "(Clone)"));
		}
		Assert.Null (Play.Find ("btn_next"));
		// The eagle preview moves toward pointB: after 3 s it must be no farther than half its
		// starting distance.
		Transform eagle = Play.Find ("eagle(Clone)").transform, pointB = Play.Find ("pointB").transform;
		float away = Vector3.Distance (eagle.position, pointB.position);
		Play.Do ("wait 3");
		Assert.InRange (Vector3.Distance (eagle.position, pointB.position), 0, away / 2);
		// Three prev clicks with no waits go from the eagle, the fourth bird, back to the crow.
		// There btn_prev hides again and btn_next shows.
		Play.Do ("click btn_prev", "click btn_prev", "click btn_prev", "wait 0.1");
		Assert.Equal ("CROW", Play.Label ("birdName"));
		Assert.NotNull (Play.Find ("crow(Clone)"));
		Assert.Null (Play.Find ("btn_prev"));
		Assert.NotNull (Play.Find ("btn_next"));
		Play.Do ("click btn_back", "wait 0.1");
		Assert.Equal ("Main Menu", Application.loadedLevelName);
	}

	/// <summary>
	/// Birds are numbered 1 crow to 4 eagle, as in Play.ToPopup. Bird n needs key M(n-1) set to 1;
	/// for example, the eagle (4) needs M3.
	/// </summary>
	[Theory, InlineData (2, "duck"), InlineData (3, "segull"), InlineData (4, "eagle")]
	public void ABirdIsSelectedOnlyOnceTheOneBeforeIsDone (int bird, string preview) {
		Play.ToSelection ();
		for (int i = 1; i < bird; i++)
			Play.Do ("click btn_next");
		// Without the key, select shows lockSprite and opens no level popup.
		Play.Do ("wait 1.1", "click btn_select");
		Assert.NotNull (Play.Find ("lockSprite"));
		Assert.Null (Play.Find ("levelPopup"));
		// The key is set while the screen is open and is picked up within the 0.3 s before the
		// next select click.
		PlayerPrefs.SetInt ("M" + (bird - 1), 1);
		Play.Do ("wait 0.3", "click btn_select");
		Assert.Null (Play.Find ("lockSprite"));
		Assert.Equal ("LevelSlideIn", Play.Find ("levelPopup").GetComponent<Animator> ().ToString ());
		Assert.Null (Play.Find ("navPanel"));
		// While the popup is open the nav panel is gone, and after 0.1 s the bird preview is gone
		// too; closing the popup brings both back.
		Play.Do ("wait 0.1");
		Assert.Null (Play.Find (preview + "(Clone)"));
		Play.Do ("click btn_close", "wait 0.1");
		Assert.Equal ("LevelSlideOut", Play.Find ("levelPopup").GetComponent<Animator> ().ToString ());
		Assert.NotNull (Play.Find ("navPanel"));
		Assert.NotNull (Play.Find (preview + "(Clone)"));
	}

	/// <summary>
	/// Each row holds a level, its target and the clock 0.5 s in. The rows fit ten seconds per
	/// target, shown rounded down. For example, level 5 has 7 targets, so 70 s, which reads 1:09
	/// half a second in.
	/// </summary>
	[Theory, InlineData (1, 2, "0:19"), InlineData (2, 3, "0:29"), InlineData (3, 4, "0:39"), InlineData (4, 5, "0:49"), InlineData (5, 7, "1:09"), InlineData (6, 9, "1:29")]
	public void ALevelSpawnsItsBirdsAndCountsDown (int level, int target, string clock) {
		Play.ToLevel (1, level);
		BirdsController birds = Play.Find ("GameController").GetComponent<BirdsController> ();
		// Four sitting birds are tagged ground. The flying MoveAI birds and the random crows must
		// match the controller's numBirds and numTotal.
		Assert.Equal (4, Play.Birds ("ground").Length);
		Assert.Equal (birds.numBirds, Object.FindObjectsOfType<MoveAI> ().Length);
		Assert.Equal (birds.numTotal, Play.Birds ("flying").Count (b => b.name == "RandBirdCrow(Clone)"));
		Assert.Equal (target, Play.Find ("GameController").GetComponent<LevelController> ().totalTarget);
		Play.Do ("wait 0.5");
		Assert.Equal (clock, Play.Label ("timeLabel"));
		Assert.Equal ("0/" + target, Play.Label ("killedLabel"));
		Play.Do ("shoot body", "wait 1");
		Assert.Equal ("1/" + target, Play.Label ("killedLabel"));
	}

	[Fact]
	public void FlyingBirdsFollowThePointsAndRandomBirdsPickThem () {
		Play.ToLevel (1, 1);
		GameController game = Play.Find ("GameController").GetComponent<GameController> ();
		Transform flyer = Object.FindObjectsOfType<MoveAI> () [0].transform;
		Transform random = Play.Find ("RandBirdCrow(Clone)").transform;
		float toFirst = float.MaxValue, toAny = float.MaxValue;
		// Samples every 0.03 s for about 6.2 s (186 frames) and keeps the closest approach. The
		// closest distance must be exactly zero: the flyer must reach the first point, and the
		// random crow must reach one of the points, not just come near.
		for (int frame = 0; frame < 30 * 6.2f; frame++) {
			Play.Do ("wait 0.03");
			toFirst = System.Math.Min (toFirst, Vector3.Distance (flyer.position, game.objPoints [0].position));
			toAny = System.Math.Min (toAny, game.objPoints.Min (p => Vector3.Distance (random.position, p.position)));
		}
		Assert.Equal (0, toFirst);
		Assert.Equal (0, toAny);
		Assert.True (flyer.animation.IsPlaying ("fly"));
	}

	[Fact]
	public void AShotRunsTheBulletCameraAndKillsTheBird () {
		Play.ToLevel (1, 1);
		Status bird = Play.Birds ("ground") [0];
		// Right after the shot the action camera looks at the hit body part at 0.05 slow motion,
		// without following. The bird plays its grounded death with gravity on and counts as the
		// first kill.
		Play.Do ("shoot body");
		AS_ActionCamera camera = Play.Find ("Main Camera").GetComponent<AS_ActionCamera> ();
		Assert.Same (bird.transform.Find ("body").gameObject, camera.ObjectLookAt);
		Assert.True (camera.InAction);
		Assert.False (camera.Follow);
		Assert.Equal (0.05f, camera.SlowmotionScale);
		Assert.True (bird.animation.IsPlaying ("groundedDeath"));
		Assert.True (bird.rigidbody.useGravity);
		Assert.Equal (1, LevelController.totalKilled);
		// After 0.1 s the bird's StateController is removed. After 5 more seconds the bird itself
		// is destroyed, which Unity's bool conversion on objects reports as false.
		Play.Do ("wait 0.1");
		Assert.Null (bird.GetComponent<StateController> ());
		Play.Do ("wait 5");
		Assert.False (bird);
	}

	[Fact]
	public void AllTargetsDownInTimeWinsAndSavesTheNextLevel () {
		Play.ToLevel (1, 1);
		// Two head shots meet level 1's target of two, and the 10 s wait covers the delay before
		// the win panel.
		Play.Shoot ("head", 2);
		Play.Do ("wait 10");
		Assert.True (Play.Bool ("completPanal", "isDisplay"));
		Assert.Equal (1, PlayerPrefs.GetInt ("M1_Level1"));
		Assert.Contains ("AdMob: no ad shown", Play.Log.ToString ());
		// At the win the player controls are off but time still runs; 2.1 s later timeScale is 0,
		// freezing the game behind the panel.
		Assert.False (Play.Find ("Player").GetComponent<FPSInputController> ().enabled);
		Assert.Equal (1, Time.timeScale);
		Play.Do ("wait 2.1");
		Assert.Equal (0, Time.timeScale);
		Play.ToLevel (1, 1);
		Play.Shoot ("head", 2);
		// From a frozen win, the menu button must bring timeScale back to 1 on the way to the main
		// menu.
		Play.Do ("wait 11.3", "click btn_menu", "wait 1.1");
		Assert.Equal ("Main Menu", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void TheClockRunningOutLoses () {
		Play.ToLevel (1, 1);
		// One head shot leaves level 1 a kill short, so its 20 s clock runs out inside the 22 s
		// wait.
		Play.Shoot ("head", 1);
		Play.Do ("wait 22");
		Assert.True (Play.Bool ("faildPanal", "isDisplay"));
		Assert.Null (Play.Find ("completPanal"));
		Assert.Contains ("AdMob: no ad shown", Play.Log.ToString ());
		// A loss leaves M1_Level1 unset, which reads as 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("M1_Level1"));
		Play.Do ("wait 1.1");
		Assert.Equal (0, Time.timeScale);
		Play.ToLevel (1, 1);
		// Replay after a loss restarts the level with a full clock and time running again.
		Play.Do ("wait 20.5", "click btn_replay", "wait 1.6");
		Assert.Equal ("0:19", Play.Label ("timeLabel"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void InGameButtonsPauseResumeReplayGoOnAndLeave () {
		Play.ToLevel (1, 1);
		Play.Do ("click btn_pause", "wait 0.5", "click btn_resume", "wait 1");
		Assert.Equal (1, Time.timeScale);
		// Pausing mutes audio through AudioListener.pause, sets isPause and removes gunView. Once
		// the 1.2 s wait has frozen time, a shot only prints that the rifle is not in hand.
		Play.Do ("click btn_pause", "wait 0.1");
		Assert.True (AudioListener.pause);
		Assert.True (Play.Bool ("pausePanal", "isPause"));
		Assert.Null (Play.Find ("gunView"));
		Play.Do ("wait 1.2", "shoot head");
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("the rifle is not in hand", Play.Said.ToString ());
		Play.Do ("click btn_resume", "wait 0.1");
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.NotNull (Play.Find ("gunView"));
		GameObject before = Play.Find ("GameController");
		// Replay destroys the old GameController and starts the kill count again from zero.
		Play.Do ("click btn_replay", "wait 1.5");
		Assert.False (before);
		Assert.Equal ("0/2", Play.Label ("killedLabel"));
		Play.Shoot ("head", 2);
		// Winning level 1 and pressing next opens level 2, whose three targets and 0:29 clock
		// match the level table above.
		Play.Do ("wait 12.1", "click btn_next", "wait 0.6");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("0:29", Play.Label ("timeLabel"));
		Assert.Equal ("0/3", Play.Label ("killedLabel"));
		Play.Do ("click btn_menu", "wait 1.1");
		Assert.Equal ("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheNightVisionCameraDrawsEachFrameThroughItsMaterial () {
		Play.ToLevel (1, 1);
		// The active render texture's name records which material the frame was drawn through. A
		// different name one frame later shows that a new frame was drawn through the same night
		// material.
		Material night = Play.Find ("Main Camera").GetComponent<UltraRedRayCamera> ().mat;
		string frame = RenderTexture.active.name;
		Assert.EndsWith (" through " + night.name, frame);
		Play.Do ("wait 0.03");
		Assert.NotEqual (frame, RenderTexture.active.name);
		Assert.EndsWith (" through " + night.name, RenderTexture.active.name);
	}

	[Fact]
	public void RagdollHelpersCopyThePoseAndLookAtTheRoot () {
		Play.ToLevel (1, 1);
		Play.Do ("wait 6");
		Status flyer = Play.Birds ("flying") [0], sitter = Play.Birds ("ground") [0];
		// The head is moved first so the copy has something to overwrite. CopyTransformsRecurse
		// must then give both the root and the child head the flyer's pose.
		sitter.transform.Find ("head").position = new Vector3 (0, 1, 0);
		sitter.CopyTransformsRecurse (flyer.transform, sitter.gameObject);
		Assert.Equal (flyer.transform.position, sitter.transform.position);
		Assert.Equal (flyer.transform.rotation, sitter.transform.rotation);
		Assert.Equal (flyer.transform.Find ("head").position, sitter.transform.Find ("head").position);
		// A ragdoll helper on a child part with no target set ends up looking at its root bird
		// after one frame. A helper given a target keeps that target.
		AS_RagdollReplace ragdoll = sitter.transform.Find ("wing").gameObject.AddComponent<AS_RagdollReplace> ();
		AS_RagdollReplace aimed = flyer.gameObject.AddComponent<AS_RagdollReplace> ();
		aimed.LootAtObject = sitter.gameObject;
		Play.Do ("wait 0.03");
		Assert.Same (sitter.gameObject, ragdoll.LootAtObject);
		Assert.Same (sitter.gameObject, aimed.LootAtObject);
	}
}
