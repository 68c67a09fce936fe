/*
 * Builds each scene of the game as plain objects when Engine loads it. Register gives each build
 * index a name and a builder method. Engine.Load later runs the chosen builder after the old
 * scene's objects are cleared. Each builder makes a camera that carries the scene's script, then
 * fills that script's fields with objects from Make and Button and with assets from Resources.
 * Dialogs are made inactive with their buttons as children, so the buttons can't be found or
 * tapped, and their scripts don't run, until a script turns the dialog on. Level also calls Road,
 * which sets up the car and its passenger stops.
 */
using UnityEngine;

/// <summary>
/// The game's scenes, built in code with only the objects, components, tags, names and Inspector
/// fields that the scripts use. The screen shows the world from x -40 to 40 and y -24 to 24 (at
/// 800x480); the roads, cars and passengers lie far below it, around y -500.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Set by the first Register. Engine.Reset keeps the scene list, so without this flag every
	/// Program.Start would append each scene again.
	/// </summary>
	static bool registered;

	public static void Register()
	{
		if (registered) return;
		registered = true;
		Engine.Register(0, "Main Menu", MainMenu);
		Engine.Register(1, "Level Selection Scene", LevelSelection);
		// Index 2 is not registered, so Application.LoadLevel(2) logs that the level is not in the
		// build, and the current scene stays.
		Engine.Register(3, "FreeMode", FreeMode);
		// Indices 4 to 23 all use the one Level builder and are named Level1 to Level20: index 4
		// gives "Level1" and index 23 gives "Level20".
		for (int level = 4; level <= 23; level++) Engine.Register(level, "Level" + (level - 3), Level);
	}

	static GameObject Make(string name, float x, float y, float z = 0, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var made = new GameObject(name) { tag = tag };
		// The parent is set before the position so that x, y and z stay world coordinates. Setting
		// the parent keeps the local position, and the position setter then subtracts the parent's
		// place. For steering at (-8, 0, -5) under drivingstyle at (0, 0, -5), the local position
		// becomes (-8, 0, 0).
		made.transform.parent = parent?.transform;
		made.transform.position = new Vector3(x, y, z);
		// An inactive object is still made and kept in the scene; Find and the frame's callbacks
		// skip it.
		made.SetActive(active);
		return made;
	}

	/// <summary>An object that a tap reaches: a box collider 6 by 3 units about its position.</summary>
	static GameObject Button(string name, float x, float y, float z = 0, GameObject parent = null)
	{
		var button = Make(name, x, y, z, parent);
		// At 800x480 a unit is 10 pixels, so the tap area is 60 by 30 pixels. PlayButton at (0, 5)
		// covers screen x 370 to 430, and y 275 to 305 from the bottom.
		button.AddComponent<BoxCollider>().size = new Vector3(6, 3, 1);
		return button;
	}

	/// <summary>
	/// Resources caches by path and type, so the same path gives the same asset object each time,
	/// as with Sounds/menu below.
	/// </summary>
	static T Asset<T>(string path) where T : Object => Resources.Load<T>(path);

	static GameObject Camera(string name, string tag = "Untagged")
	{
		var camera = Make(name, 0, 0, -10, tag: tag);
		camera.AddComponent<Camera>();
		return camera;
	}

	static void MainMenu()
	{
		var camera = Camera("Main Camera", "MainCamera");
		camera.AddComponent<AudioSource>().clip = Asset<AudioClip>("Sounds/menu");
		var menu = camera.AddComponent<MainMenuSceneScript>();
		camera.AddComponent<Mybutton>();
		menu.Menubackground = Asset<AudioClip>("Sounds/menu");
		menu.sound_touch = Asset<AudioClip>("Sounds/click");
		menu.skin_mainmenu_music = Asset<GUISkin>("GUISkins/Main Menu/Music");
		menu.skin_mainmenu_sound = Asset<GUISkin>("GUISkins/Main Menu/Sound");
		Make("FadeText", 0, 12).AddComponent<MainmenuFadeText>();
		menu.PlayButton = Button("PlayButton", 0, 5);
		menu.FeedbackButton = Button("FeedbackButton", -30, -15);
		menu.Leaderboard = Button("Leaderboard", -20, -15);
		menu.MoreButton = Button("MoreButton", -10, -15);
		menu.TopappsButton = Button("TopappsButton", 0, -15);
		menu.rateus = Button("rateus", 10, -15);
		menu.settings = Button("settings", 20, -15);
		menu.soundButton = Button("soundButton", 30, -15);
		menu.soundButton.AddComponent<SpriteRenderer>().sprite = Asset<Sprite>("Main Menu/sound1");
		// drivingstyle and rateDailog start inactive. Their buttons are active themselves but
		// count as inactive through their parent until a script turns the parent on.
		menu.drivingstyle = Make("drivingstyle", 0, 0, -5, active: false);
		menu.steering = Button("steering", -8, 0, -5, menu.drivingstyle);
		menu.tilt = Button("tilt", 8, 0, -5, menu.drivingstyle);
		menu.rateDailog = Make("rateDailog", 0, 0, -5, active: false);
		menu.like = Button("like", -8, -5, -5, menu.rateDailog);
		menu.dontLike = Button("dontLike", 8, -5, -5, menu.rateDailog);
	}

	static void LevelSelection()
	{
		var camera = Camera("Main Camera", "MainCamera");
		camera.AddComponent<AudioSource>();
		var selection = camera.AddComponent<LevelSelectionSceneScript>();
		selection.sound_touch = Asset<AudioClip>("Sounds/click");
		selection.Modes = Make("Modes", 0, 0, -5);
		selection.CareerModeButton = Button("CareerModeButton", -15, 10, -5, selection.Modes);
		selection.FreeMode = Button("FreeMode", 0, 10, -5, selection.Modes);
		selection.Backbutton = Button("Back", 15, 10, -5, selection.Modes);
		var career = Make("CareerMode", 0, 0);
		selection.LevelPictures = new GameObject[20];
		selection.Locks = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			// Pictures lie in a grid of 5 columns 12 units apart and 4 rows 6 units apart. Picture
			// 1 (i 0) is at (-24, 4), picture 5 at (24, 4), picture 6 at (-24, -2) and picture 20
			// at (24, -14). Each lock sits on its picture at z -1 and starts hidden.
			float x = -24 + 12 * (i % 5), y = 4 - 6 * (i / 5);
			selection.LevelPictures[i] = Button("Level" + (i + 1), x, y, 0, career);
			selection.Locks[i] = Make("Lock" + (i + 1), x, y, -1, career, false);
		}
		selection.BackToModeSelection = Button("BackToModes", 30, -20, 0, career);
		selection.levelLockedDialogue = Make("LevelLocked", 0, 0, -10, active: false);
		selection.dialougeBack = Button("LockedBack", 0, -5, -10, selection.levelLockedDialogue);
		selection.loading = Make("Loading", 0, 0, -20, active: false);
	}

	static void Level()
	{
		var camera = Camera("Main Camera", "MainCamera");
		var play = camera.AddComponent<GamePlayScript>();
		camera.AddComponent<Mybutton>();
		// A second camera is tagged MainCamera. Camera.main returns the first enabled one in the
		// order the objects were made, which is Main Camera.
		Camera("hcamera", "MainCamera");
		Camera("MapCamera");
		Make("Label", 0, 0).AddComponent<GUITexture>();
		var light = Make("Directional light", 0, 0);
		light.AddComponent<Light>();
		light.AddComponent<Lightcontrol>();
		play.backGroundmusic = Asset<AudioClip>("Sounds/level");
		// At 800x480 the pause button's GUI point is (750, 40): x is 35 * 10 + 400, and y is 480 -
		// (20 * 10 + 240).
		play.pause_sprite = Button("PauseButton", 35, 20);
		play.pause_sprite.AddComponent<SpriteRenderer>();
		play.pause_sprite.AddComponent<MultiresolutionObject>();
		play.soundButton = Button("soundButton", 35, 14);
		play.soundButton.AddComponent<SpriteRenderer>().sprite = Asset<Sprite>("Main Menu/sound1");
		play.timergui = Make("TimerBar", 25, 20);
		play.timergui.AddComponent<MultiResGameObject>();
		play.pausedalog = Make("PauseDialog", 0, 0, -5, active: false);
		play.resume = Button("resume", -10, 0, -5, play.pausedalog);
		play.mainmenu = Button("mainmenu", 0, 0, -5, play.pausedalog);
		play.restart = Button("restart", 10, 0, -5, play.pausedalog);
		// Each of the three pause buttons gets its own Dailogesbutton. As children of the inactive
		// PauseDialog, their Update does not run until the dialog is shown.
		foreach (var button in new[] { play.resume, play.mainmenu, play.restart }) button.AddComponent<Dailogesbutton>();
		play.gameoverD = Make("GameOver", 0, 0, -5, active: false);
		play.OverMM = Button("OverMM", -15, 5, -5, play.gameoverD);
		play.OverRS = Button("OverRS", -5, 5, -5, play.gameoverD);
		play.OverNX = Button("OverNX", 5, 5, -5, play.gameoverD);
		play.Ok = Button("Ok", 15, 5, -5, play.gameoverD);
		play.timesupdialouge = Make("TimeUp", 0, 0, -5, active: false);
		// The time-up buttons have their own parent, apart from TimeUp, so the panel and its
		// buttons can be shown separately.
		play.dialougebuttons = Make("TimeUpButtons", 0, 0, -5, active: false);
		play.timeupRS = Button("timeupRS", -5, 5, -5, play.dialougebuttons);
		play.timeupMM = Button("timeupMM", 5, 5, -5, play.dialougebuttons);
		play.loading = Make("Loading", 0, 0, -20, active: false);
		play.Licence = Make("Licence", 0, 0, -20, active: false);
		// Road makes car1 before car2 is made below, so a lookup by the Cars tag that takes the
		// first match finds car1.
		Road();
		Make("car2", 20, -500, 0, tag: "Cars");
	}

	/// <summary>
	/// The road below the screen: car1 at z 0 facing +z, so that its left is -x; two passenger
	/// groups beside the road at z 50 and 250, and their ending points at z 150 and 350.
	/// </summary>
	static void Road()
	{
		var car = Make("car1", 0, -500, 0, tag: "Cars");
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		car.AddComponent<Rotation>();
		var pickUp = car.AddComponent<Detection>();
		var dropOff = car.AddComponent<Destination>();
		pickUp.taxi_sound = Asset<AudioClip>("Sounds/taxi");
		// Detection and Destination share the same pivot and passenger objects; the pivot sits 2
		// units above the car.
		pickUp.MainPivot = dropOff.MainPivot = Make("MainPivot", 0, -498, 0, car);
		pickUp.PassengersInsideTheCar = dropOff.PassengersInsideTheCar = Make("PassengersInsideTheCar", 0, -500, 0, car);
		pickUp.Passengers = new GameObject[2];
		dropOff.Endingpoints = new GameObject[2];
		dropOff.totalpassengers = 2;
		for (int i = 0; i < 2; i++)
		{
			// Each group tag is shared by three objects: Group1 marks Seat1 in the car, the stop
			// Passengers1 and the end point EndPoint1.
			string group = "Group" + (i + 1);
			Make("Seat" + (i + 1), 0, -500, 0, dropOff.PassengersInsideTheCar, false, group);
			// Stops are 200 units apart along the road. Group 1 is picked up at z 50 and dropped
			// at z 150; group 2 at z 250 and 350.
			pickUp.Passengers[i] = Walkers("Passengers" + (i + 1), 50 + 200 * i, group, true);
			dropOff.Endingpoints[i] = Walkers("EndPoint" + (i + 1), 150 + 200 * i, group, false);
			// End points are turned off after their walkers are made, so each end point and its
			// walkers stay out of reach until a script activates it.
			dropOff.Endingpoints[i].SetActive(false);
		}
		dropOff.MoneyIndication = Make("MoneyIndication", 0, 15, -5, active: false);
		dropOff.MoneyIndication.AddComponent<AudioSource>();
		dropOff.MoneyIndication.AddComponent<MoneyMove>().cashsound = Asset<AudioClip>("Sounds/cash");
	}

	/// <summary>A stop beside the road with its collider and four walkers.</summary>
	static GameObject Walkers(string name, float z, string group, bool walkersShown)
	{
		// Every stop is 10 units to the car's left, at x -10. Its 4 by 4 by 4 collider spans x -12
		// to -8, and z from 2 below to 2 above the stop.
		var stop = Make(name, -10, -500, z, tag: group);
		stop.AddComponent<BoxCollider>().size = new Vector3(4, 4, 4);
		for (int i = 0; i < 4; i++) Walker("Walker" + (i + 1), -10, z, stop).SetActive(walkersShown);
		return stop;
	}

	static GameObject Walker(string name, float x, float z, GameObject parent)
	{
		var walker = Make(name, x, -500, z, parent);
		// The clip is added under the same name as its path. The first clip added also becomes the
		// default that Animation.Play starts.
		walker.AddComponent<Animation>().AddClip(Asset<AnimationClip>("walking animation"), "walking animation");
		return walker;
	}

	static void FreeMode()
	{
		var camera = Camera("Main Camera", "MainCamera");
		var play = camera.AddComponent<GamePlayCustom>();
		// Here MapCamera is a bare object with no Camera component, unlike the one in Level.
		play.MapCamera = Make("MapCamera", 0, 0);
		play.TimeObject = Make("Clock", 0, 20);
		play.time = play.TimeObject.AddComponent<GUIText>();
		play.PauseButton = Button("PauseButton", 35, 20);
		play.PauseDialouge = Make("PauseDialog", 0, 0, -5, active: false);
		play.TimesupDialouge = Make("TimeUp", 0, 0, -5, active: false);
		play.GameoverDialouge = Make("GameOver", 0, 0, -5, active: false);
		play.DialugeButtons = Make("DialogButtons", 0, 0, -5, active: false);
		play.RestratButton = Button("Restart", -15, 0, -5, play.DialugeButtons);
		play.ResumeButton = Button("Resume", -5, 0, -5, play.DialugeButtons);
		play.MainMenuButton = Button("MainMenu", 5, 0, -5, play.DialugeButtons);
		play.NextButton = Button("Next", 15, 0, -5, play.DialugeButtons);
		play.selectedCar = Make("car1", 0, -500, 0, tag: "Cars");
		var side = Make("Detectioncustom", 100, -490, -50).AddComponent<Detectioncustom>();
		side.target = Make("DropZone", 100, -500, 0);
		side.target.AddComponent<BoxCollider>().size = new Vector3(10, 1, 10);
		side.maincam = camera.GetComponent<Camera>();
		// SideCamera is tagged MainCamera but disabled, so Camera.allCameras and Camera.main skip
		// it until it is enabled.
		side.sidecam = Camera("SideCamera", "MainCamera").GetComponent<Camera>();
		side.sidecam.enabled = false;
		side.Passengers = Walker("SideWalkers", 105, 0, null);
	}
}
