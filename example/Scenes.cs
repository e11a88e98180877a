// The four scenes of the build, in order, made in code as the editor would have saved them: the
// objects, names, tags and components the scripts look up, with their fields wired. Clips and
// materials are blank named placeholders; prefabs are kept outside the scene.
using System;
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// Order is the build order: Application.Boot loads index 0 first, LoadLevel(int) counts from
	/// it, and LoadLevel(string) must match Item1 exactly, or the load only logs an error.
	/// </summary>
	public static readonly Tuple<string, Action>[] All = {
		Tuple.Create ("Splash", (Action)Splash),
		Tuple.Create ("Main Menu", (Action)MainMenu),
		Tuple.Create ("CharacterSelection", (Action)CharacterSelection),
		Tuple.Create ("Water_Island_cus", (Action)WaterIsland),
	};

	static void Splash () {
		new GameObject ("Splash").AddComponent<SplashScript> ();
	}

	static void MainMenu () {
		// Each scene is built with Engine.building set, so no component added here gets Awake
		// until the whole scene exists and every field wired below is in place; the tag is what
		// FindGameObjectWithTag looks for.
		GameObject control = Make ("MainControll", null, "MainControll");
		MainMenuController menu = control.AddComponent<MainMenuController> ();
		control.AddComponent<AudioSource> ().clip = new AudioClip ("menuMusic");
		control.AddComponent<HeyzapAdding> ();
		menu.btnSound = new AudioClip ("buttonClick");

		GameObject loading = Make ("LoadingScreen", null);
		Make ("LoadImage", loading);
		loading.AddComponent<LoadingScreen> ();

		// GameObject.Find and the host's click see only active objects, and among equal names they
		// take the first created, so hiding a panel here also hides its buttons from click until
		// it is shown.
		menu.menuPanel = Panel<MainMenuOnClick> ("menuPanel", "btn_play", "btn_setting", "btn_more", "btn_exit");
		menu.settingPanel = Panel<MainMenuOnClick> ("settingPanel", "btn_sound_on", "btn_sound_off", "btn_back");
		menu.btnON = menu.settingPanel.transform.Find ("btn_sound_on").gameObject;
		menu.btnOFF = menu.settingPanel.transform.Find ("btn_sound_off").gameObject;
		// Load's AwakeTree skips this hidden panel, so its button handlers first get Awake when
		// SetActive(true) awakes the tree.
		menu.settingPanel.SetActive (false);
		menu.exitPanel = Panel<MainMenuOnClick> ("exitPanel", "btn_yes", "btn_no");
		menu.exitPanel.SetActive (false);
	}

	static void CharacterSelection () {
		GameObject control = Make ("controllbird", null, "controllbird");
		CharacterSelection select = control.AddComponent<CharacterSelection> ();
		control.AddComponent<MenuSlide> ();
		SoundControll sound = control.AddComponent<SoundControll> ();
		sound.crowSound = new AudioClip ("crowCall");
		sound.duckSound = new AudioClip ("duckCall");
		sound.seagleSound = new AudioClip ("seagullCall");
		sound.eagleSound = new AudioClip ("eagleCall");
		sound.btnSound = new AudioClip ("buttonClick");
		control.AddComponent<AudioSource> ();
		control.AddComponent<LockCharactors> ();
		control.AddComponent<LockLevels> ();

		select.navPanel = Panel<CharSelectionOnClick> ("navPanel", "btn_next", "btn_prev", "btn_select", "btn_back");
		select.next = select.navPanel.transform.Find ("btn_next").gameObject;
		select.prev = select.navPanel.transform.Find ("btn_prev").gameObject;
		// Panel gives all its buttons one handler type, so the close button is added to the popup
		// separately with CharSelectionOnClick.
		select.levelPopup = Panel<LevelOnClick> ("levelPopup", "btn_level_one", "btn_level_two", "btn_level_three", "btn_level_four", "btn_level_five", "btn_level_six");
		Make ("btn_close", select.levelPopup).AddComponent<CharSelectionOnClick> ();
		// Lock markers exist for levels two to six only; as children of the popup, they are hidden
		// from Find whenever the popup is.
		select.lock2 = Make ("lock2", select.levelPopup);
		select.lock3 = Make ("lock3", select.levelPopup);
		select.lock4 = Make ("lock4", select.levelPopup);
		select.lock5 = Make ("lock5", select.levelPopup);
		select.lock6 = Make ("lock6", select.levelPopup);
		select.lockSprite = Make ("lockSprite", null);
		select.birdName = Make ("birdName", null).AddComponent<UILabel> ();
		select.pointA = Point ("pointA", 0, 2, -6);
		select.pointB = Point ("pointB", 0, 1, 0);
		select.points = new [] { Point ("spawnLeft", -12, 4, 6), Point ("spawnRight", 12, 4, 6) };
		// Preview objects are prefabs: they get no Awake, Start or Update and don't show in Find
		// or the host's look until a script instantiates them.
		select.crow = Preview<FlyToPoint> ("crow");
		select.duck = Preview<FlyToPoint> ("duck");
		select.segull = Preview<FlyToPoint> ("segull");
		select.eagle = Preview<FlyToPointEgle> ("eagle");
	}

	static void WaterIsland () {
		// BackToGround finds this object by the GameControll tag to read sitPoints, minTime and
		// maxTime.
		GameObject control = Make ("GameController", null, "GameControll");
		GameController game = control.AddComponent<GameController> ();
		game.objPoints = new [] { Point ("objPoint1", 150, 35, 230).transform, Point ("objPoint2", 200, 40, 300).transform,
			Point ("objPoint3", 260, 35, 285).transform, Point ("objPoint4", 310, 38, 235).transform,
			Point ("objPoint5", 245, 45, 200).transform, Point ("objPoint6", 185, 35, 250).transform };
		// BackToGround lands a returning bird on one of these, picked by Random.Range(0, 4), which
		// gives index 0 to 3.
		game.sitPoints = new [] { Point ("sitPoint1", 171.658f, 39.718f, 265.139f).transform, Point ("sitPoint2", 260.745f, 23.941f, 234.752f).transform,
			Point ("sitPoint3", 283.037f, 23.363f, 221.837f).transform, Point ("sitPoint4", 323.159f, 23.163f, 219.288f).transform };
		// BackToGround's glide lasts Random.Range(3f, 6f) seconds; at 4 s, i grows by (1/30)/4 per
		// frame, so the bird lands after 120 frames at time scale 1.
		game.minTime = 3;
		game.maxTime = 6;
		game.waitTime = 5;
		game.flightTime = 10;
		LevelController level = control.AddComponent<LevelController> ();
		level.totalTarget = 10;
		level.time = 60;
		TargetCounter counter = control.AddComponent<TargetCounter> ();
		counter.killedLabel = Make ("killedLabel", null).AddComponent<UILabel> ();
		// BackSoundManager adds its own AudioSource at the first click, so none is added here for
		// it.
		control.AddComponent<BackSoundManager> ().btnSound = new AudioClip ("buttonClick");
		control.AddComponent<HeyzapAdding> ();
		// AdmobAdding takes its message on the object named GameController, so this object's name
		// has to stay.
		control.AddComponent<AdmobAdding> ();
		BirdsController birds = control.AddComponent<BirdsController> ();
		birds.numBirds = 3;
		birds.numTotal = 3;
		// Each call fills six prefab fields of one kind; for Segul the prefabs are named Segul,
		// RandBirdSegul and SitSegul0 to SitSegul3.
		Birds ("Crow", out birds.prefabCrow, out birds.prefabRandBirdCrow, out birds.prefabSitCrow0, out birds.prefabSitCrow1, out birds.prefabSitCrow2, out birds.prefabSitCrow3);
		Birds ("Duck", out birds.prefabDuck, out birds.prefabRandBirdDuck, out birds.prefabSitDuck0, out birds.prefabSitDuck1, out birds.prefabSitDuck2, out birds.prefabSitDuck3);
		Birds ("Segul", out birds.prefabSegul, out birds.prefabRandBirdSegul, out birds.prefabSitSegul0, out birds.prefabSitSegul1, out birds.prefabSitSegul2, out birds.prefabSitSegul3);
		Birds ("Eagle", out birds.prefabEagle, out birds.prefabRandBirdEagle, out birds.prefabSitEagle0, out birds.prefabSitEagle1, out birds.prefabSitEagle2, out birds.prefabSitEagle3);

		GameObject timer = Make ("timeLabel", null);
		CountDownDigital countDown = timer.AddComponent<CountDownDigital> ();
		countDown.NguiTimeLabel = timer.AddComponent<UILabel> ();
		countDown.myTimer = 60;
		// The host's shoot command finds this object by the Player tag and refuses to fire while
		// its FPSInputController is disabled.
		Make ("Player", null, "Player").AddComponent<FPSInputController> ();
		GameObject gun = Point ("M24_Gun", 220, 25, 120);
		// Each shot's bullet starts at the first live object tagged Gun.
		gun.tag = "Gun";
		gun.AddComponent<Gun> ();
		level.gunView = Make ("gunView", null);
		GameObject camera = Point ("Main Camera", 220, 26, 120);
		AS_ActionCamera actionCamera = camera.AddComponent<AS_ActionCamera> ();
		camera.AddComponent<UltraRedRayCamera> ().mat = new Material ("NightVision");
		Make ("BulletCamera", null).AddComponent<AP_BulletFollowPreset> ().ActionCam = actionCamera;
		Make ("AnimalHandler", null);

		level.gamePanal = Panel<GamePlayOnClick> ("gamePanal", "btn_pause");
		level.pausePanal = Panel<GamePlayOnClick> ("pausePanal", "btn_resume", "btn_replay", "btn_menu");
		level.completPanal = Panel<GamePlayOnClick> ("completPanal", "btn_next", "btn_menu");
		// The result panels start hidden; btn_menu and btn_replay recur across panels, so a click
		// by name reaches the one in the first-created active panel.
		level.completPanal.SetActive (false);
		level.faildPanal = Panel<GamePlayOnClick> ("faildPanal", "btn_replay", "btn_menu");
		level.faildPanal.SetActive (false);
	}

	/// <summary>
	/// Setting the parent keeps the world position, which is still the origin here, so a new child
	/// sits at the origin, not at its parent.
	/// </summary>
	static GameObject Make (string name, GameObject parent, string tag = "Untagged") {
		GameObject obj = new GameObject (name);
		obj.tag = tag;
		obj.transform.parent = parent == null ? null : parent.transform;
		return obj;
	}

	static GameObject Point (string name, float x, float y, float z) {
		GameObject point = Make (name, null);
		point.transform.position = new Vector3 (x, y, z);
		return point;
	}

	/// <summary>A panel with an Animator, and a button of that handler for each name.</summary>
	static GameObject Panel<T> (string name, params string[] buttons) where T : MonoBehaviour, new() {
		GameObject panel = Make (name, null);
		panel.AddComponent<Animator> ();
		foreach (string button in buttons)
			Make (button, panel).AddComponent<T> ();
		return panel;
	}

	static Transform Preview<T> (string name) where T : MonoBehaviour, new() {
		// inScene checks the root's prefab flag, so everything under this object stays out of the
		// scene too.
		GameObject bird = GameObject.Prefab (name);
		bird.AddComponent<T> ();
		bird.AddComponent<Animation> ();
		return bird.transform;
	}

	/// <summary>One kind's prefabs: flying, random flying and four sitting birds.</summary>
	static void Birds (string kind, out Transform flying, out Transform random, out Transform sit0, out Transform sit1, out Transform sit2, out Transform sit3) {
		flying = Bird (kind, "flying");
		flying.gameObject.AddComponent<MoveAI> ();
		// The random flyer shares the flying tag but moves by MoveAIRandom instead of MoveAI.
		random = Bird ("RandBird" + kind, "flying");
		random.gameObject.AddComponent<MoveAIRandom> ();
		sit0 = SitBird ("Sit" + kind + "0");
		sit1 = SitBird ("Sit" + kind + "1");
		sit2 = SitBird ("Sit" + kind + "2");
		sit3 = SitBird ("Sit" + kind + "3");
	}

	static Transform SitBird (string name) {
		Transform bird = Bird (name, "ground");
		// Sitting birds are tagged ground and carry StateController, MoveAIRandom and
		// BackToGround; BackToGround's Start removes MoveAIRandom once it runs.
		bird.gameObject.AddComponent<StateController> ();
		bird.gameObject.AddComponent<MoveAIRandom> ();
		bird.gameObject.AddComponent<BackToGround> ();
		return bird;
	}

	/// <summary>A bird with its Status and Animation, and head, body and wing parts that the bullet can hit.</summary>
	static Transform Bird (string name, string tag) {
		GameObject bird = GameObject.Prefab (name);
		bird.tag = tag;
		bird.AddComponent<Status> ();
		bird.AddComponent<Animation> ();
		// The host's shoot command looks these parts up by transform.Find, so head, body and wing
		// must keep these exact names.
		Make ("head", bird).AddComponent<Hit_Head> ().RootObject = bird;
		// Instantiate points a field aimed inside the copied tree at its copy, so each clone's
		// parts name the clone, not this prefab, as RootObject.
		Make ("body", bird).AddComponent<Hit_Body> ().RootObject = bird;
		Make ("wing", bird).AddComponent<Hit_Normal> ().RootObject = bird;
		return bird.transform;
	}
}
