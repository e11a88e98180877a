/*
 * Checks the rules the job tests rest on, mostly as theories over every bird and level. Progress
 * is kept in PlayerPrefs keys M<bird>_Level<level> for each level and M<bird> for each bird. The
 * tests set these keys directly to open gates and read them back after wins. Other tests drive
 * hits, the countdown, sitting-bird flights and pause through Play commands, then read hp, static
 * flags, labels and animation state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: progress keys and the gates that read them, hits, the clock, sitting birds and pause.</summary>
public class RuleTests {

	/// <summary>
	/// Yields bird and level pairs for birds 1 to 4 and levels firstLevel to 6. With firstLevel 2
	/// that gives 4 × 5 = 20 cases, since level 1 has no gate.
	/// </summary>
	public static IEnumerable<object[]> BirdsAndLevels (int firstLevel) {
		for (int bird = 1; bird <= 4; bird++)
			for (int level = firstLevel; level <= 6; level++)
				yield return new object[] { bird, level };
	}

	[Theory, MemberData (nameof (BirdsAndLevels), 1)]
	public void AWinSavesTheLevelAndAfterLevelSixTheBird (int bird, int level) {
		Play.ToLevel (bird, level);
		Assert.Equal (level, LevelOnClick.currentLevelNo);
		// One head shot per target wins the level. A win of level 6 also sets the bird key
		// M<bird>, the key the selection screen reads to open the next bird.
		Play.Shoot ("head", Play.Find ("GameController").GetComponent<LevelController> ().totalTarget);
		Play.Do ("wait 10");
		Assert.Equal (1, PlayerPrefs.GetInt ("M" + bird + "_Level" + level));
		Assert.Equal (level == 6 ? 1 : 0, PlayerPrefs.GetInt ("M" + bird));
	}

	[Theory, MemberData (nameof (BirdsAndLevels), 2)]
	public void ALevelOpensOnlyOnceTheOneBeforeIsWon (int bird, int level) {
		Play.ToPopup (bird);
		// Marking this level itself as won does not open it: the lock icon stays and the scene
		// does not change until the key of the level before is set.
		PlayerPrefs.SetInt ("M" + bird + "_Level" + level, 1);
		Play.Do ("wait 1.1", "click " + Play.LevelButtons [level], "wait 0.1");
		GameObject icon = Play.Find ("lock" + level);
		Assert.NotNull (icon);
		Assert.Equal ("CharacterSelection", Application.loadedLevelName);
		// The earlier level's key is picked up within 0.3 s without reopening the popup, and
		// lock<level> is hidden.
		PlayerPrefs.SetInt ("M" + bird + "_Level" + (level - 1), 1);
		Play.Do ("wait 0.3");
		Assert.False (icon.activeSelf);
		Play.Do ("click " + Play.LevelButtons [level], "wait 0.1");
		Assert.Equal ("Water_Island_cus", Application.loadedLevelName);
		Assert.Equal (level, LevelOnClick.currentLevelNo);
	}

	[Fact]
	public void HeadHitsTripleWingHitsOnlySoundAndABirdCountsOnce () {
		Play.ToLevel (1, 1);
		Status bird = Play.Birds ("ground") [0];
		// A wing shot leaves hp at 100 and only logs a hit sound; a head shot then takes hp to
		// -200.
		Play.Do ("shoot wing");
		Assert.Equal (100, bird.hp);
		Assert.Contains ("hit sound", Play.Log.ToString ());
		Play.Do ("shoot head");
		Assert.Equal (-200, bird.hp);
		// Hits on the dead bird's body and head with a 100-damage bullet change neither hp nor the
		// kill count, so a bird is damaged and counted only once.
		AS_Bullet bullet = new GameObject ("Bullet").AddComponent<AS_Bullet> ();
		bullet.Damage = 100;
		bird.transform.Find ("body").GetComponent<Hit_Body> ().OnHit (new RaycastHit (), bullet);
		bird.transform.Find ("head").GetComponent<Hit_Head> ().OnHit (new RaycastHit (), bullet);
		Assert.Equal (-200, bird.hp);
		Assert.Equal (1, LevelController.totalKilled);
		// Four body shots bring the kill count to five. A flying bird killed this way has hp 0,
		// plays its in-air fall and gets mass 50.
		Play.Shoot ("body", 4);
		Status flyer = Object.FindObjectsOfType<Status> ().First (s => s.GetComponent<MoveAI> ());
		Assert.Equal (0, flyer.hp);
		Assert.True (flyer.animation.IsPlaying ("inAirDeathGoToFall"));
		Assert.Equal (50, flyer.rigidbody.mass);
		Assert.Equal (5, LevelController.totalKilled);
	}

	[Fact]
	public void TheCountdownEndsTheGameAtZeroAndAKillAfterItStillLoses () {
		Play.ToLevel (1, 1);
		// The 20 s clock sets gameOver between 19.3 s and 19.5 s in. Kills after that still leave
		// the level lost and M1_Level1 unset.
		Play.Do ("wait 19.3");
		Assert.False (CountDownDigital.gameOver);
		Play.Do ("wait 0.2");
		Assert.True (CountDownDigital.gameOver);
		Play.Shoot ("head", 2);
		Play.Do ("wait 5");
		Assert.Equal ("0:00", Play.Label ("timeLabel"));
		Assert.True (LevelController.isGameOver);
		Assert.False (LevelController.isLvlCompleted);
		Assert.Null (Play.Find ("completPanal"));
		Assert.Equal (0, PlayerPrefs.GetInt ("M1_Level1"));
	}

	[Fact]
	public void MoreKillsThanTargetsStillWin () {
		Play.ToLevel (1, 1);
		// A third head shot past the target of two still wins, and the label stops at 2/2.
		Play.Shoot ("head", 3);
		Play.Do ("wait 10.5");
		Assert.True (LevelController.isLvlCompleted);
		Assert.Equal ("2/2", Play.Label ("killedLabel"));
	}

	[Fact]
	public void ASittingBirdTakesOffAfterTheWaitAndLandsOnASitPoint () {
		Play.ToLevel (1, 6);
		GameController game = Play.Find ("GameController").GetComponent<GameController> ();
		// The glide back and the landing end before the next wait does.
		game.minTime = game.maxTime = 3;
		// With take-off waits fixed at 3 s, SitCrow0 stays seated for 4.8 s with its random mover
		// off, then flies. Ten seconds later the mover has been removed and the bird glides back.
		Status bird = Play.Find ("SitCrow0(Clone)").GetComponent<Status> ();
		Vector3 seat = bird.transform.position;
		Play.Do ("wait 4.8");
		Assert.Equal (seat, bird.transform.position);
		Assert.False (bird.GetComponent<MoveAIRandom> ().enabled);
		Play.Do ("wait 0.5");
		Assert.NotEqual (seat, bird.transform.position);
		Assert.True (bird.animation.IsPlaying ("fly"));
		Play.Do ("wait 10");
		Assert.Null (bird.GetComponent<MoveAIRandom> ());
		Assert.True (bird.animation.IsPlaying ("glide"));
		bool landed = false, idle = false;
		// Watches up to 8 s of frames. landed stays true once the landing animation has played on
		// a sit point, and the loop ends when idle1 then plays on a sit point.
		for (int frame = 0; frame < 30 * 8 && !idle; frame++) {
			Play.Do ("wait 0.03");
			bool seated = game.sitPoints.Any (p => p.position.Equals (bird.transform.position));
			landed |= seated && bird.animation.IsPlaying ("landing");
			idle = landed && seated && bird.animation.IsPlaying ("idle1");
		}
		Assert.True (idle);
		// Within 1.1 s of idling, the random mover is on again for the next flight.
		Play.Do ("wait 1.1");
		Assert.True (bird.GetComponent<MoveAIRandom> ().enabled);
	}

	[Fact]
	public void ASittingBirdTakesOffOnlyAsAWaitEnds () {
		Play.ToLevel (1, 6);
		GameController game = Play.Find ("GameController").GetComponent<GameController> ();
		// The glide back and the landing outlast the next wait, so that flight is sat out.
		game.minTime = game.maxTime = 4.5f;
		Animation bird = Play.Find ("SitCrow0(Clone)").animation;
		List<int> takeOffs = new List<int> ();
		bool flying = false;
		// Records the whole second of each frame where fly starts, over 40 s. With 4.5 s waits,
		// take-offs are expected in seconds 5 and 35 only.
		for (int frame = 1; frame <= 30 * 40; frame++) {
			Play.Do ("wait 0.03");
			if (bird.IsPlaying ("fly") && !flying)
				takeOffs.Add (frame / 30);
			flying = bird.IsPlaying ("fly");
		}
		Assert.Equal (new [] { 5, 35 }, takeOffs);
	}

	[Fact]
	public void PauseStopsTheClockAndTheBirdsUntilResume () {
		Play.ToLevel (1, 1);
		// The 1.3 s wait lets the pause take hold before the clock and a flyer are sampled. After
		// 30 s neither has changed and the game is not over, though the 20 s clock would have run
		// out unpaused.
		Play.Do ("click btn_pause", "wait 1.3");
		Transform flyer = Object.FindObjectsOfType<MoveAI> () [0].transform;
		Vector3 position = flyer.position;
		string clock = Play.Label ("timeLabel");
		Play.Do ("wait 30");
		Assert.Equal (clock, Play.Label ("timeLabel"));
		Assert.Equal (position, flyer.position);
		Assert.False (LevelController.isGameOver);
		Play.Do ("click btn_resume", "wait 1");
		Assert.NotEqual (clock, Play.Label ("timeLabel"));
		Assert.NotEqual (position, flyer.position);
	}
}
