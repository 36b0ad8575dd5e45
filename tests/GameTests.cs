/*
 * Drives the game's scripts through Player.Run commands and checks what they draw, print, store in
 * PlayerPrefs and set on components. Start puts the shared static engine back into a known state,
 * loads one scene and runs one frame, so each script's Start and first OnGUI have run. Drawn reads
 * only the GUI calls of the latest frame, while Count reads every line written to the captured
 * console since the test's first Start, so loads and ads from earlier steps still count. Screen
 * points are given with the origin at the top left, because Player.Frame flips them for touches.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	readonly StringWriter output = new StringWriter();

	void Start(int scene){
		Console.SetOut(output);
		// Clears saved values, objects and the quit flag; release drops any point still held from
		// an earlier run.
		PlayerPrefs.DeleteAll();
		Engine.objects.Clear();
		Engine.quit = false;
		Player.Register();
		Player.Run("release");
		Engine.Load(scene);
		// wait 0 still runs one frame, so the scripts start and draw before the test looks.
		Player.Run("wait 0");
	}

	static void Run(params string[] lines){
		foreach(string line in lines)
			Player.Run(line);
	}

	static bool Drawn(string part){ return GUI.drawn.Any(d => d.Contains(part)); }
	static T Find<T>(string name) where T : Component { return Engine.objects.First(o => o.name == name).GetComponent<T>(); }
	/// <summary>
	/// Counts whole lines that begin with the text, across all output of this test instance.
	/// </summary>
	int Count(string line){ return output.ToString().Split('\n').Count(l => l.StartsWith(line)); }

	[Fact]
	public void PlayOpensTheGridWithOnlyLevelOneOpen(){
		Start(0);
		Run("tap 660 130", "wait 0");
		Assert.True(Drawn("levelMenu[0]"));
		// Fourteen buttons with the sixteenth style are expected, one for each level after the
		// first.
		Assert.Equal(14, GUI.drawn.Count(d => d.Contains("levelMenu[15]")));
	}

	[Fact]
	public void MoreGamesAndRateUsOpenTheStore(){
		Start(0);
		Run("tap 660 225", "tap 660 320");
		Assert.Equal(2, Count("URL opened: https://play.google.com/store/apps/details?id="));
	}

	[Fact]
	public void MusicButtonPausesAndPlaysAndIsRestored(){
		Start(0);
		AudioSource music = Find<AudioSource>("menu");
		Assert.False(music.isPlaying);
		Run("tap 76 427");
		Assert.True(music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("MusicONOFF"));
		Run("tap 76 427");
		Assert.False(music.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("MusicONOFF"));
		Run("tap 76 427");
		Engine.Load(0);
		Run("wait 0");
		Assert.True(Find<AudioSource>("menu").isPlaying);
	}

	[Fact]
	public void SoundButtonSavesSoundONOFF(){
		Start(0);
		Run("tap 180 427");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundONOFF"));
		Run("tap 180 427");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundONOFF"));
	}

	[Fact]
	public void EscapeOpensTheExitDialogThatClosesOrQuits(){
		Start(0);
		Run("key escape", "wait 0", "keyup escape");
		Assert.True(Drawn("exitBackground"));
		Run("tap 488 316", "wait 0");
		Assert.False(Drawn("exitBackground"));
		Assert.False(Engine.quit);
		Run("key escape", "wait 0", "keyup escape", "tap 328 316");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void GridLoadsOpenLevelsOnly(){
		Start(0);
		Run("tap 660 130", "tap 84 139");
		Assert.Equal("level1", Application.loadedLevelName);
		Start(0);
		Run("tap 660 130", "tap 564 139");
		Assert.Equal(0, Application.loadedLevel);
		PlayerPrefs.SetString("level3", "123");
		Run("tap 564 139");
		// Storing level3 opens the next cell: scene 5 is level4, since level n is index n + 1.
		Assert.Equal(5, Application.loadedLevel);
		Start(0);
		Run("tap 660 130", "tap 76 45", "wait 0");
		Assert.True(Drawn("texture Background "));
	}

	[Fact]
	public void DrivingTouchAreasGearAndBrakes(){
		Start(2);
		CarMovementScript car = Find<CarMovementScript>("car");
		// The press at 748 436 reaches the car as the touch 748 44; two frames pass before the
		// torque is read.
		Run("hold 748 436", "wait 0.04");
		Assert.Equal(20, car.WheelColRR.motorTorque);
		Assert.Equal(20, car.WheelColRL.motorTorque);
		// tap 740 250 comes between the two holds and is expected to flip the sign of the torque.
		Run("release", "tap 740 250", "hold 748 436", "wait 0.04");
		Assert.Equal(-20, car.WheelColRL.motorTorque);
		Run("release", "wait 0.04", "key space", "wait 0.02");
		Assert.Equal(0, car.WheelColRL.motorTorque);
		Assert.Equal(30, car.WheelColFR.brakeTorque);
		Run("keyup space", "wait 0.02");
		Assert.Equal(0, car.WheelColFR.brakeTorque);
		Run("hold 748 436", "wait 0.04", "release", "hold 644 446", "wait 0.04");
		Assert.Equal(0, car.WheelColRR.motorTorque);
		Assert.All(new[] { car.WheelColFR, car.WheelColFL, car.WheelColRR, car.WheelColRL }, w => Assert.Equal(30, w.brakeTorque));
	}

	[Fact]
	public void DragPitchAntiRollAndCentreOfMass(){
		Start(2);
		CarMovementScript car = Find<CarMovementScript>("car");
		Rigidbody body = car.rigidbody;
		Assert.Equal(-1, body.centerOfMass.y);
		body.velocity = new Vector3(0, 0, 10);
		car.WheelColFL.rpm = car.WheelColFR.rpm = -150;
		// With a radius of 0.4 and a suspension distance of 0.2, the left hit is 0.46 below its
		// wheel and the right hit is 0.54 below.
		car.WheelColRL.ground = Ground(car.WheelColRL, 0.3f);
		car.WheelColRR.ground = Ground(car.WheelColRR, 0.7f);
		body.forces.Clear();
		Run("wait 0.02");
		Assert.Equal(0.5f, body.drag);
		Assert.Equal(1.5f, car.audio.pitch);
		// The expected 2000 equals the travel gap 0.7 - 0.3 = 0.4 times the AntiRoll of 5000 that
		// Player.Level sets, and the opposite force is -2000.
		Assert.Equal(2000, body.forces[0].Key.y, 1);
		Assert.Equal(-1, body.forces[0].Value.x);
		Assert.Equal(-2000, body.forces[1].Key.y, 1);
		// With one rear wheel off the ground, only one force is expected, still at the left
		// wheel's x of -1.
		car.WheelColRR.ground = null;
		body.forces.Clear();
		Run("wait 0.02");
		Assert.Single(body.forces);
		Assert.Equal(-1, body.forces[0].Value.x);
	}

	static WheelHit Ground(WheelCollider wheel, float travel){
		// Puts the hit below the wheel by its radius plus travel times the suspension distance.
		return new WheelHit { point = wheel.transform.position - new Vector3(0, wheel.radius + travel * wheel.suspensionDistance, 0) };
	}

	[Fact]
	public void TimerCountsDownToTheFailScreen(){
		Start(2);
		// 10.5 seconds is 525 frames of 0.02; the further 169 seconds runs out the time shown.
		Run("wait 10.5");
		Assert.True(Drawn("' Time: 169'"));
		Run("wait 169");
		Assert.True(Drawn("failbackgrnd"));
	}

	[Fact]
	public void FinishStoresTheLevelAndOffersNextRetryAndMenu(){
		Start(2);
		Run("hit Finish", "wait 0");
		Assert.True(Drawn("Completebackgrnd"));
		Assert.True(PlayerPrefs.HasKey("level1"));
		Run("tap 544 316");
		Assert.Equal(3, Application.loadedLevel);
		Run("wait 0", "hit Finish", "wait 0", "tap 408 316");
		// The count includes the first load, made by next, so two lines mean the retry reloaded
		// level2.
		Assert.Equal(2, Count("scene 3 level2 loaded"));
		Run("wait 0", "hit Finish", "wait 0", "tap 272 316");
		Assert.Equal(0, Application.loadedLevel);
		// Scene 16 is level15, the last level; both taps are expected to end on the menu.
		Start(16);
		Run("hit Finish", "wait 0", "tap 408 316");
		Assert.Equal(0, Application.loadedLevel);
		Start(16);
		Run("hit Finish", "wait 0", "tap 544 316");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void WaterOrGroundFailsTheLevel(){
		Start(2);
		Run("hit Water", "wait 0");
		Assert.True(Drawn("failbackgrnd"));
		Run("tap 488 316", "wait 0");
		// One load line comes from Start and the other from the retry tap.
		Assert.Equal(2, Count("scene 2 level1 loaded"));
		Assert.False(Drawn("failbackgrnd"));
		Run("hit Ground", "wait 0.04");
		Assert.True(Drawn("failbackgrnd"));
		Run("tap 328 316");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void PauseStopsTheTimerUntilPlay(){
		Start(2);
		// wait 5 while paused is 250 frames, which are not expected to count on the timer.
		Run("wait 1", "tap 752 28", "wait 5");
		Assert.True(Drawn("pausedbackground"));
		Run("tap 544 316", "wait 0");
		Assert.True(Drawn("' Time: 178'"));
		Run("tap 752 28", "tap 408 316");
		Assert.Equal(2, Count("scene 2 level1 loaded"));
		Run("wait 0", "tap 752 28", "tap 272 316");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void InterstitialShowsOnTheEndScreenOnly(){
		Start(0);
		Run("tap 660 130", "tap 84 139", "wait 1");
		Assert.Equal(0, Count("ad shown"));
		Run("hit Water", "wait 0.1");
		// Hitting water and then 5 frames are expected to show exactly one interstitial.
		Assert.Equal(1, Count("ad shown: Interstitial_1 "));
	}

	[Fact]
	public void CameraMusicAndEngineSoundFollowTheMenuSwitches(){
		Start(2);
		// The prefs were just cleared, so both switches read 0 and no audio plays.
		Assert.False(Find<AudioSource>("camera").isPlaying);
		Assert.False(Find<AudioSource>("car").isPlaying);
		Start(0);
		Run("tap 76 427", "tap 180 427", "tap 660 130", "tap 84 139", "wait 0");
		Assert.True(Find<AudioSource>("camera").isPlaying);
		Assert.True(Find<AudioSource>("car").isPlaying);
	}

	[Fact]
	public void EachSurfaceGetsItsOwnMaterialCopy(){
		Start(2);
		GameObject marker = new GameObject("marker2");
		marker.AddComponent<MarkerScript>().objectScript = new MarkerSettings { materialType = 1, surfaceOpacity = 0.25f };
		GameObject surface = new GameObject("surface2");
		surface.transform.parent = marker.transform;
		surface.AddComponent<Renderer>();
		surface.AddComponent<SurfaceScript>();
		Run("wait 0");
		Material first = Find<Renderer>("surface").sharedMaterial, second = surface.renderer.sharedMaterial;
		// Scene 2 is even, so its surface gets the plain material; the names end in (Clone) from
		// Object.Instantiate, and each copy keeps its own alpha.
		Assert.Equal("surfaceMaterial(Clone)", first.name);
		Assert.Equal(0.5f, first.color.a);
		Assert.Equal("surfaceAlphaMaterial(Clone)", second.name);
		Assert.Equal(0.25f, second.color.a);
	}

	[Fact]
	public void ControlsPreviewCountsDownAndItsButtonsPrint(){
		Start(1);
		Run("wait 1.5");
		// wait 1.5 is 75 frames.
		Assert.True(Drawn("' Time: 18'"));
		Run("tap 740 420", "tap 740 250");
		Assert.Equal(1, Count("race :("));
		Assert.Equal(1, Count("you touch me"));
		Assert.Equal(1, Count("Tooglegear :("));
		Assert.Equal(0, Count("GEARR"));
	}
}
