/*
 * Checks the rules under the jobs: GameTimer's arithmetic and its once-per-span toggle, the time
 * limit for each level band, which win raises the unlocked count, the locked-level dialog, the
 * speed check on pickup and drop-off, which group's seats show, and free drive's pause buttons.
 * Speed is set by moving a car in fixed steps per 0.02 s wait.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void GameTimerLeavesPausesOutAndResetsOnBadShifts()
	{
		Open(4);
		// 3.5 s with 2 s paused reads 3, so paused time is left out and whole seconds are
		// reported. Increment(1) takes 4 to 3; Decrement(2) at 3 and Increment(5) at 1 both give
		// 0, and counting goes on from 0.
		Do("wait 3.5");
		Timer.Pause();
		Do("wait 2");
		Assert.Equal(3, Timer.GetElapsedTime());
		Timer.Resume();
		Do("wait 1");
		Assert.Equal(4, Timer.GetElapsedTime());
		Timer.Increment(1);
		Assert.Equal(3, Timer.GetElapsedTime());
		Timer.Decrement(2);
		Assert.Equal(0, Timer.GetElapsedTime());
		Do("wait 1.5");
		Assert.Equal(1, Timer.GetElapsedTime());
		Timer.Increment(5);
		Assert.Equal(0, Timer.GetElapsedTime());
	}

	[Fact]
	public void GameTimerFiresOncePerSpan()
	{
		Open(4);
		// Disabled so its own update does not run; Toggle turns true once the 2 s span has passed,
		// false on the next call, and true again after 2.1 s more.
		Timer.enabled = false;
		Timer.SetTimeDuration(2);
		Do("wait 1.9");
		Assert.False(Timer.Toggle());
		Do("wait 0.2");
		Assert.True(Timer.Toggle());
		Assert.False(Timer.Toggle());
		Do("wait 2.1");
		Assert.True(Timer.Toggle());
	}

	[Fact]
	public void TheLevelBandSetsTheTimeLimit()
	{
		// Scene 4 is level 1, so scene 5 is level 2; the limit is 600 at both scene 18 and scene
		// 23.
		foreach (var (scene, limit) in new[] { (5, 100), (6, 200), (9, 300), (14, 400), (15, 500), (18, 600), (23, 600) })
		{
			Open(scene);
			Do("wait 0.02");
			Assert.True(Drawn("\"0/" + limit + "\""), "scene " + scene);
		}
	}

	[Fact]
	public void OnlyTheFurthestLevelUnlocksAnother()
	{
		// With levels at 3, winning scene 5 (level 2) leaves it unchanged, while winning scene 6
		// (level 3) raises it to 4.
		PlayerPrefs.SetInt("levels", 3);
		Open(5);
		Do("send Main Camera SetGameOverWithCrash 1");
		Assert.Equal(3, Pref("levels"));
		Open(6);
		Do("send Main Camera SetGameOverWithCrash 1");
		Assert.Equal(4, Pref("levels"));
	}

	[Fact]
	public void ALockedLevelOpensTheDialogAndTakesNoInputWhileOpen()
	{
		Open(1);
		Do("tap Level2", "wait 0.02");
		Assert.True(Shown("LevelLocked"));
		Assert.Equal(1, Application.loadedLevel);
		Do("tap Level1", "wait 0.02");
		Assert.Equal(1, Application.loadedLevel);
		Do("tap LockedBack", "tap Level1", "wait 0.02");
		Assert.False(Shown("LevelLocked"));
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void PickUpAndDropOffWaitForTheCarToSlowDown()
	{
		Open(4);
		// 9 km/h: slow enough to pick up, too fast to drop off.
		for (float z = 40; z < 60; z += 0.05f) Do(FormattableString.Invariant($"move car1 0 -500 {z}"), "wait 0.02");
		Do("wait 2.5");
		Assert.True(Shown("Seat1"));
		for (float z = 140; z < 160; z += 0.05f) Do(FormattableString.Invariant($"move car1 0 -500 {z}"), "wait 0.02");
		Assert.Equal(2, Pref("passengers"));
		// 180 km/h: too fast to pick up.
		for (float z = 240; z < 260; z += 1) Do(FormattableString.Invariant($"move car1 0 -500 {z}"), "wait 0.02");
		Do("wait 2.5");
		Assert.True(Shown("Passengers2"));
	}

	[Fact]
	public void OnlyTheGroupsOwnSeatsAndEndingPointShow()
	{
		Open(4);
		// Stopping at group 1's ending point with nobody aboard leaves passengers at 2.
		Do("move car1 0 -500 150", "wait 1");
		Assert.Equal(2, Pref("passengers"));
		PickUp(1);
		Assert.False(Shown("Seat2") || Shown("EndPoint2"));
		DropOff(1);
		PickUp(2);
		Assert.True(Shown("Seat2") && Shown("EndPoint2"));
		Assert.False(Shown("Seat1") || Shown("EndPoint1"));
	}

	[Fact]
	public void NoPassengerTimerRestartOnceAllAreDelivered()
	{
		Open(4);
		PlayerPrefs.SetInt("passengers", 0);
		Do("wait 2", "send Main Camera RestartPassengerTime", "wait 0.02");
		Assert.True(Drawn("\"2/100\""));
	}

	[Fact]
	public void FreeDriveButtonsLoadWithTimeRunning()
	{
		foreach (var (button, scene) in new[] { ("Restart", 3), ("MainMenu", 1), ("Next", 4) })
		{
			Open(3);
			Do("tap PauseButton", "tap " + button, "wait 0.02");
			Assert.Equal(scene, Application.loadedLevel);
			Assert.Equal(1, Time.timeScale);
		}
	}
}
