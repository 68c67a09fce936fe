/*
 * Plays one player-facing job per test through typed commands, starting each from the main menu
 * that the base constructor opens. Each test then checks the outcome in the scene index,
 * PlayerPrefs, the engine's log lines and the last frame's GUI text. Tests that need the Android
 * build or another screen size call Program.Start again with options, which starts over from the
 * menu. Scenes are used by index: 0 is the main menu, 1 is level selection, 3 is free drive and 4
 * is the first level, where group n's stop lies at z = 50 + 200(n-1) and its ending point 100
 * further on.
 */
using UnityEngine;
using Xunit;

/// <summary>One short test a job of the game, as a player starts it.</summary>
public class JobTests : GameTest
{
	/// <summary>
	/// The Main Camera's AudioSource, read through the legacy audio property by both the menu and
	/// the level music tests.
	/// </summary>
	static AudioSource Music => Find("Main Camera").audio;

	[Fact]
	public void MainMenuOpens()
	{
		// Logged only searches for text, so the three ad calls are checked as present but not in
		// order.
		Assert.True(Logged("AdMob.LoadAdMob") && Logged("Chartboost.init") && Logged("AdMob.StartAdMob"));
		Assert.True(Music.isPlaying);
		Assert.Equal("Sounds/menu", Music.clip.name);
		Assert.Equal(1, Pref("ads"));
	}

	[Fact]
	public void PlayOpensLevelSelection()
	{
		// The wait lets frames run so the load that the tap asks for takes effect before the scene
		// name is read.
		Do("tap PlayButton", "wait 0.1");
		Assert.Equal("Level Selection Scene", Application.loadedLevelName);
	}

	/// <summary>
	/// Shares its steps with LevelMusicTurnsOffAndOn, so the same button is held to one behaviour
	/// on the menu and in a level.
	/// </summary>
	[Fact]
	public void MenuMusicTurnsOffAndOn() => MusicTurnsOffAndOn();

	/// <summary>The sound button clears the music's clip and shows sound2, then puts it back playing with sound1.</summary>
	static void MusicTurnsOffAndOn()
	{
		Do("tap soundButton");
		// Off shows as a null clip rather than as a stopped source.
		Assert.Null(Music.clip);
		Assert.Equal("Main Menu/sound2", Find("soundButton").GetComponent<SpriteRenderer>().sprite.name);
		Do("tap soundButton");
		Assert.True(Music.isPlaying);
		Assert.Equal("Main Menu/sound1", Find("soundButton").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void DrivingStyleIsChosen()
	{
		Do("tap settings");
		Assert.True(Shown("drivingstyle"));
		Do("tap tilt");
		Assert.False(Shown("drivingstyle"));
		// Choosing tilt closes the dialog and stores steering as 1; choosing steering stores 0.
		Assert.Equal(1, Pref("steering"));
		Do("tap settings", "tap steering");
		Assert.Equal(0, Pref("steering"));
	}

	[Fact]
	public void RateUsOpensTheMarketOnAndroid()
	{
		Program.Start(android: true);
		Do("tap rateus");
		Assert.True(Shown("rateDailog"));
		Do("tap dontLike");
		Assert.False(Shown("rateDailog"));
		// Dislike closes the dialog with no OpenURL call; only like opens the market page for the
		// package name.
		Assert.False(Logged("OpenURL"));
		Do("tap rateus", "tap like");
		Assert.False(Shown("rateDailog"));
		Assert.True(Logged("Application.OpenURL market://details?id=" + AdNetworkID_Android.PACKAGE_NAME));
	}

	[Fact]
	public void FeedbackSendsAnEmail()
	{
		Do("tap FeedbackButton");
		// The sendEmail arguments are checked in order: subject, package name, version and
		// address.
		Assert.True(Logged("AndroidJava com.oas.emailcompose.EmailActivity.sendEmail(" + AdNetworkID_Android.EMAIL_SUBJECT + ", "
			+ AdNetworkID_Android.PACKAGE_NAME + ", " + AdNetworkID_Android.EMAIL_VERSION + ", " + AdNetworkID_Android.EMAIL_ID + ")"));
	}

	[Fact]
	public void MoreGamesOpensTheMarket()
	{
		Do("tap MoreButton");
		Assert.True(Logged("Application.OpenURL " + AdNetworkID_Android.MORE_APPS_URL));
	}

	[Fact]
	public void LeaderboardClicksAndHidesOncePurchased()
	{
		Do("tap Leaderboard");
		Assert.True(Logged("Main Camera plays Sounds/click"));
		// Setting purchased after the tap means the 0.02 s wait is what gives the button a frame
		// to see the flag and hide.
		PlayerPrefs.SetInt("purchased", 1);
		Do("wait 0.02");
		Assert.False(Shown("Leaderboard"));
	}

	[Fact]
	public void BackKeyOnAndroidShowsTheExitDialog()
	{
		Do("key Escape");
		// On the default start the back key shows no exit dialog; after the Android restart it
		// shows an interstitial and then the exit dialog.
		Assert.False(Logged("ShowExitDialog"));
		Program.Start(android: true);
		Do("key Escape");
		Assert.True(Logged("AdMob.showInterstitial"));
		Assert.True(Logged("AndroidJava com.unity.exitdialog.MainActivity.ShowExitDialog()"));
	}

	[Fact]
	public void TopAppsOpensTheOfferWallOnAndroid()
	{
		Program.Start(android: true);
		Do("tap TopappsButton");
		Assert.True(Logged("Main Camera plays Sounds/click"));
		Assert.True(Logged("LeadBoltWrapper.LoadOfferWall"));
	}

	[Fact]
	public void LevelSelectionLocksFromTheFirstLockedLevel()
	{
		// On a fresh start levels is 1, so Level1 is open and the locks run from Lock2 to Lock20.
		Open(1);
		Assert.Equal(1, Pref("levels"));
		Assert.False(Shown("Lock1"));
		Assert.True(Shown("Lock2") && Shown("Lock20"));
	}

	[Fact]
	public void PickingAnUnlockedLevelLoadsIt()
	{
		Open(1);
		Do("tap Level1", "wait 0.02");
		// Level1 loads scene 4 and stores 4 as the level pref.
		Assert.Equal(4, Pref("level"));
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void ModesShowCareerLoadFreeModeAndGoBack()
	{
		Open(1);
		Do("tap CareerModeButton");
		Assert.False(Shown("Modes"));
		Assert.True(Shown("CareerMode"));
		Do("tap BackToModes", "wait 0.02");
		Assert.True(Shown("Modes"));
		Do("tap FreeMode", "wait 0.02");
		Assert.Equal("FreeMode", Application.loadedLevelName);
	}

	[Fact]
	public void ALevelStartsWithCar1AndItsTimer()
	{
		Open(4);
		Do("wait 0.02");
		Assert.True(Shown("car1"));
		Assert.False(Shown("car2"));
		// The timer label starts at 0 of a 100 s limit.
		Assert.True(Drawn("\"0/100\""));
		Assert.True(Drawn("label (670, 160, 200, 100) \"0\"") && Drawn("label (690, 190, 200, 100) \"2\""));
		Assert.Equal(1, Pref("Mode"));
		Assert.False(Logged("Error"));
	}

	[Fact]
	public void PassengersArePickedUp()
	{
		Open(4);
		// Stopping at z = 50 is beside group 1; 0.1 s later its second child is walking, and 2.5 s
		// after that the group is seated and its ending point shows.
		Do("move car1 0 -500 50", "wait 0.1");
		Assert.True(Find("Passengers1").transform.GetChild(1).animation.IsPlaying("walking animation"));
		Do("wait 2.5");
		Assert.False(Shown("Passengers1"));
		Assert.True(Shown("Seat1"));
		Assert.True(Shown("EndPoint1"));
	}

	[Fact]
	public void PassengersAreDroppedOff()
	{
		Open(4);
		PickUp(1);
		// With group 1 aboard, z = 150 is its ending point; the drop-off pays 10 rupees and takes
		// passengers from 2 to 1.
		Do("move car1 0 -500 150", "wait 0.1");
		Assert.True(Find("EndPoint1").transform.GetChild(3).animation.IsPlaying("walking animation"));
		Do("wait 1.5");
		Assert.Equal(10, Pref("rupees"));
		Assert.Equal(1, Pref("passengers"));
		Assert.False(Shown("Seat1"));
		Assert.True(Shown("MoneyIndication"));
	}

	[Fact]
	public void TheLastDropOffCompletesTheLevel()
	{
		// levels starts at 1, so winning scene 4 raises it to 2; the game-over panel shows at
		// once, but time only stops 1.1 s later.
		PlayerPrefs.SetInt("levels", 1);
		Open(4);
		PickUp(1);
		DropOff(1);
		PickUp(2);
		DropOff(2);
		Assert.Equal("yes", PlayerPrefs.GetString("UnlockTenPassengerMode"));
		Assert.True(Shown("GameOver"));
		Assert.Equal(2, Pref("levels"));
		Assert.Equal(1, Time.timeScale);
		Do("wait 1.1");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TimeRunsUp()
	{
		Open(4);
		// With the 100 s limit, 99 s is not enough to end the level and 101 s is.
		Do("wait 99");
		Assert.False(Shown("TimeUp"));
		Do("wait 2");
		Assert.True(Shown("TimeUp") && Shown("timeupRS") && Shown("timeupMM"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PauseAndResume()
	{
		Open(4);
		// The pause comes at 2 s, and the paused second is not counted, so 0.5 s after resume the
		// label reads 2 of 100.
		Do("wait 2", "key Escape", "wait 1");
		Assert.True(Shown("PauseDialog"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(Timer.isPaused);
		Assert.False(Drawn("/100"));
		Do("tap resume", "wait 0.5");
		Assert.False(Shown("PauseDialog"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Drawn("\"2/100\""));
		Do("tap PauseButton");
		Assert.True(Shown("PauseDialog"));
	}

	[Fact]
	public void RestartFromPauseAsksFirst()
	{
		Open(4);
		Do("wait 1", "tap PauseButton", "tap restart");
		Assert.True(Drawn("Dialogs/Dialog_Restart"));
		Assert.False(Shown("PauseDialog"));
		// A click at (440, 320) dismisses the confirm dialog back to pause; one at (250, 320)
		// confirms and reloads scene 4 with time running.
		Do("click 440 320", "wait 0.02");
		Assert.False(Drawn("Dialogs/Dialog_Restart"));
		Assert.True(Shown("PauseDialog"));
		Do("tap restart", "click 250 320", "wait 0.02");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Time.timeSinceLevelLoad < 0.1f);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuFromPauseAsksFirst()
	{
		Open(4);
		Do("tap PauseButton", "tap mainmenu");
		Assert.True(Drawn("Dialogs/Dialog_Exit"));
		Do("click 440 320");
		Assert.True(Shown("PauseDialog"));
		Do("tap mainmenu", "click 250 320", "wait 0.02");
		// Confirming the exit sets rateus to 1 and loads scene 0.
		Assert.Equal(1, Pref("rateus"));
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void AfterTheLevelItsButtonsLoadTheNextSameOrMenu()
	{
		// After time up the pause sprite stays, and its dialog's restart and main menu leave the level too.
		foreach (var (ending, buttons, scene) in new[] { (1, "OverNX", 5), (1, "OverRS", 4), (1, "OverMM", 0), (1, "Ok", 5), (2, "timeupRS", 4), (2, "timeupMM", 0), (2, "PauseButton restart", 4), (2, "PauseButton mainmenu", 0) })
		{
			// Starting again for each case stops one case's scene and time scale from carrying
			// into the next. Ending 1 pairs with the game-over buttons and Ok, ending 2 with the
			// time-up buttons and the pause dialog's.
			Program.Start();
			Open(4);
			Do("send Main Camera SetGameOverWithCrash " + ending);
			// Two-word entries tap the pause sprite first and then a button on its dialog.
			foreach (var button in buttons.Split(' ')) Do("tap " + button);
			Do("wait 0.02");
			Assert.Equal(scene, Application.loadedLevel);
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void LevelMusicTurnsOffAndOn()
	{
		Open(4);
		MusicTurnsOffAndOn();
	}

	[Fact]
	public void FreeDriveClockPausesAndRunsOut()
	{
		Open(3);
		// The clock reads 2 after 2.1 s and still reads 2 after 1 s paused; 498.5 s more reaches
		// time up, which offers Restart but neither Resume nor Next.
		Do("wait 2.1");
		Assert.Equal("2", Find("Clock").GetComponent<GUIText>().text);
		Do("tap PauseButton", "wait 1");
		Assert.True(Shown("PauseDialog") && Shown("Next"));
		Assert.Equal("2", Find("Main Camera").GetComponent<GamePlayCustom>().time.text);
		Do("tap Resume", "wait 498.5");
		Assert.True(Shown("TimeUp") && Shown("Restart"));
		Assert.False(Shown("Resume") || Shown("Next"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Logged("Error"));
	}

	[Fact]
	public void SideViewDropOffWalksThenHides()
	{
		Open(3);
		// Reaching the side drop-off switches to the side camera while the walkers play; 9 s later
		// they are hidden and the main camera is back.
		Do("move Detectioncustom 100 -490 0", "wait 0.1");
		Assert.True(Find("SideCamera").GetComponent<Camera>().enabled);
		Assert.False(Find("Main Camera").GetComponent<Camera>().enabled);
		Assert.True(Find("SideWalkers").animation.IsPlaying("walking animation"));
		Do("wait 9");
		Assert.False(Shown("SideWalkers"));
		Assert.True(Find("Main Camera").GetComponent<Camera>().enabled);
	}

	[Fact]
	public void MoneyIndicationPlaysAndHides()
	{
		Open(4);
		PickUp(1);
		DropOff(1);
		// Soundplay and Remove are sent by name once a drop-off has made the indication appear.
		Do("send MoneyIndication Soundplay");
		Assert.True(Logged("MoneyIndication plays Sounds/cash"));
		Do("send MoneyIndication Remove");
		Assert.False(Shown("MoneyIndication"));
	}

	[Fact]
	public void LightFadesIn()
	{
		Open(4);
		var light = Find("Directional light").light;
		// Intensity starts at 0.001 and reaches 0.9 by 20 s, within 0.001.
		Assert.Equal(0.001f, light.intensity, 4);
		Do("wait 20");
		Assert.InRange(light.intensity, 0.9f, 0.901f);
	}

	[Fact]
	public void HudFitsAWiderScreen()
	{
		Program.Start(width: 1280, height: 720);
		Open(4);
		// aspect = 0.6 × 1280 / 720 ≈ 1.0667, so the pause button sits at x ≈ 37.33 with scale ≈
		// 1.0667, and the timer bar sits at x ≈ 26.67.
		float aspect = 480f / 800 * 1280 / 720;
		Assert.Equal(35 * aspect, Find("PauseButton").transform.localPosition.x, 3);
		Assert.Equal(aspect, Find("PauseButton").transform.localScale.x, 3);
		Assert.Equal(25 * aspect, Find("TimerBar").transform.localPosition.x, 3);
	}

	[Fact]
	public void PassengerTimerRestarts()
	{
		Open(4);
		// After 5 s, the restart message sets the passenger timer back to 0 of 100.
		Do("wait 5", "send Main Camera RestartPassengerTime", "wait 0.02");
		Assert.True(Drawn("\"0/100\""));
	}
}
