/*
 * Loads scenes of the game and checks, one xUnit fact per scene or feature, what they show, log,
 * play and store over time. Each fact starts with Play.Scene, advances with Host.Run, Host.Frame
 * or Play.Until, and acts through clicks, Escape, tilt and steering. Results come from objects
 * found by name, static fields of the game's scripts, PlayerPrefs, Time.timeScale,
 * AudioListener.volume, Host.Scene, Play.Logged and Play.Shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of the game, each from the scene it starts in.
public class JobTests
{
	[Fact]
	public void SplashShowsTheCompanyLogoThenTheGameLogoThenLoadsTheMenu()
	{
		Play.Scene("Splash");
		// Run totals of 0.9, 1.1, 2.9 and 3.1 bracket two moments: the logo swap falls between 0.9
		// and 1.1, the load of MenuScene between 2.9 and 3.1.
		Host.Run(0.9f);
		Assert.NotNull(GameObject.Find("CompanyLogo"));
		Assert.Null(GameObject.Find("GameLogo"));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("CompanyLogo"));
		Assert.NotNull(GameObject.Find("GameLogo"));
		Host.Run(1.8f);
		Assert.Equal("Splash", Host.Scene);
		Host.Run(0.2f);
		Assert.Equal("MenuScene", Host.Scene);
	}

	[Fact]
	public void SplashScreensFadeTheLogosSignInAndLoadTheMenuOnceTheAdSdkIsReady()
	{
		Play.Scene("SplashScreens");
		Host.Run(0.2f);
		// At 0.2 sign-in has succeeded, the mic logo is at height 0.5 and the fade's alpha is
		// strictly between its ends, so the fade is under way.
		Assert.True(Play.Logged("Authentication successful."));
		Assert.Equal(0.5f, GameObject.Find("micLogo").transform.position.y);
		Assert.InRange(GameObject.Find("iTween Camera Fade").GetComponent<GUITexture>().color.a, 0.01f, 0.99f);
		// At 8.2 the logos have swapped heights; at 13.9 both sounds have played with the scene
		// unchanged, and by 14.2 menuSceneTest, not MenuScene, is loaded.
		Host.Run(8);
		Assert.Equal(1.5f, GameObject.Find("micLogo").transform.position.y);
		Assert.Equal(0.5f, GameObject.Find("teamLogo").transform.position.y);
		Host.Run(5.7f);
		Assert.True(Play.Logged("sound teamLogo"));
		Assert.True(Play.Logged("sound Splash"));
		Assert.Equal("SplashScreens", Host.Scene);
		Host.Run(0.3f);
		Assert.Equal("menuSceneTest", Host.Scene);
	}

	[Fact]
	public void MainMenuTogglesSoundShowsAdsOffersExitAndStartsTheRideWithTheSoundKept()
	{
		Play.Scene("MenuScene");
		Host.Run(2.1f);
		Assert.True(Play.Logged("ad: onMainMenuG EXTREMEBIKE"));
		Play.Click("More");
		Assert.True(Play.Logged("ad: showMoreAppsG"));
		// Clicking "sound on" mutes and "sound off" restores volume 1, so each label names the
		// current state.
		Play.Click("sound on");
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Menu2D_.boolSound);
		Play.Click("sound off");
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Menu2D_.boolSound);
		Play.Escape();
		Assert.True(Play.Shows("\"Really Exit\""));
		Assert.True(Play.Logged("ad: onPauseMenuG EXTREMEBIKE"));
		Play.Click("Resume");
		// Muting just before Start checks that the choice outlives the scene change: a frame into
		// TrackSelection the volume is still 0.
		Play.Click("sound on");
		Play.Click("Start");
		Assert.True(Play.Logged("ad: onPlayingG EXTREMEBIKE"));
		Assert.Equal("TrackSelection", Host.Scene);
		Host.Frame();
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void SimpleMenuStartsTheGameOrQuits()
	{
		Play.Scene("menuSceneTest");
		Play.Click("Start Game");
		Assert.Equal("TrackSelection", Host.Scene);
		Play.Scene("menuSceneTest");
		Play.Click("Exit");
		Assert.True(Host.Quit);
	}

	[Fact]
	public void ARunStartsWithItsStaticsResetTheHudOnAndTheTutorialThenTheNosImage()
	{
		Play.Scene("TrackSelection");
		// Each static gets a value a new run must clear, so after one frame the checks show the
		// reset; boolSound false must also keep the volume at 0.
		TrafficMovement.nearMiss = 4;
		CollisionDetect.collided = true;
		EndCrash.endOnce = false;
		Menu2D_.boolSound = false;
		Host.Frame();
		Assert.True(Menu2D.gameStart);
		Assert.Equal(0, TrafficMovement.nearMiss);
		Assert.False(CollisionDetect.collided);
		Assert.True(EndCrash.endOnce);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Play.Shows("text DistanceText"));
		Assert.True(Play.Shows("text SpeedText"));
		Assert.True(Play.Shows("texture CoinIcon"));
		var tutorial = GameObject.Find("Tutorial").GetComponent<GUITexture>();
		Assert.Equal("tutorial", tutorial.texture.name);
		Host.Run(3);
		Assert.Equal("nos", tutorial.texture.name);
		Assert.True(tutorial.enabled);
		Host.Run(2);
		Assert.False(tutorial.enabled);
	}

	[Fact]
	public void RidingMovesOnShowsDistanceAndSpeedSlidesTheCameraInAndTiltSteersAndLeans()
	{
		Play.Scene("TrackSelection");
		Host.Run(5);
		Transform bike = Play.Bike.transform, camera = GameObject.Find("Main Camera").transform;
		// After 5 seconds the camera sits at x 0, 6.5 behind the bike; the third argument of
		// Assert.Equal on numbers rounds both values to that many decimals.
		Assert.Equal("0.4 mi", GameObject.Find("DistanceText").GetComponent<GUIText>().text);
		Assert.Equal("40 MpH", GameObject.Find("SpeedText").GetComponent<GUIText>().text);
		Assert.Equal(0, camera.position.x, 3);
		Assert.Equal(bike.position.z - 6.5f, camera.position.z, 3);
		Host.Tilt(0.3f);
		Host.Run(0.2f);
		// Tilt 0.3 held for 0.2 seconds moves the bike to x 2.4 and leans it; eulerAngles reads 0
		// to 360, so a roll of -10 to -30 degrees shows as 330 to 350.
		Assert.Equal(2.4f, bike.position.x, 3);
		Assert.InRange(bike.eulerAngles.z, 330, 350);
		Assert.Equal(2, camera.position.x, 3);
		Host.Tilt(0);
		Host.Run(1);
		Assert.Equal(2.4f, bike.position.x, 3);
		// With the tilt back at 0 the bike keeps x 2.4 and straightens, accepted on either side of
		// the 0/360 wrap.
		Assert.True(bike.eulerAngles.z < 1 || bike.eulerAngles.z > 359);
	}

	[Fact]
	public void TheBoostDoublesTheSpeedWithFlamesWhenTheCameraSlideEnds()
	{
		Play.Scene("TrackSelection");
		var movement = Play.Bike.GetComponent<Movement>();
		var flames = Play.Bike.GetComponent<BikeManager>().flames;
		Play.Until(() => BikeManager.inBoost, 1.5f);
		Assert.Equal(1.6f, movement.bikeSpeed, 3);
		Assert.True(flames.activeSelf);
		Play.Until(() => !BikeManager.inBoost, 3.1f);
		Assert.Equal(0.8f, movement.bikeSpeed, 3);
		Assert.False(flames.activeSelf);
	}

	[Fact]
	public void CarsComeInTheLanesAndANearMissCountsHonksFlashesTheBikeAndPulsesTheText()
	{
		Play.Scene("TrackSelection");
		var lanes = new[] { "Lane-1", "Lane0", "Lane1" };
		var lanesWithCars = new HashSet<string>();
		// carsSeen always returns false, so as a Play.Until condition it never ends the wait; each
		// call only adds every lane that holds a TrafficMovement.
		Func<bool> carsSeen = () =>
		{
			lanesWithCars.UnionWith(lanes.Where(lane => GameObject.Find(lane).GetComponentsInChildren<TrafficMovement>().Any()));
			return false;
		};
		Host.Run(4.9f);
		Assert.False(carsSeen());
		Assert.Empty(lanesWithCars);
		Host.Run(0.1f);
		Play.SteerTo(1.5f);
		var text = GameObject.Find("NearMissText").GetComponent<GUIText>();
		// The first near miss sets the text, logs the call and the honk and turns the bike red;
		// 0.1 later the font is above 21, and by 0.6 all is back.
		Play.Until(() => TrafficMovement.nearMiss == 1, 15);
		Assert.Equal("Near Miss: 1", text.text);
		Assert.True(Play.Logged("Close Call"));
		Assert.True(Play.Logged("sound Honk"));
		Assert.Equal(Color.red, Play.Bike.GetComponent<Renderer>().material.color);
		Host.Run(0.1f);
		Assert.True(text.fontSize > 21);
		Host.Run(0.5f);
		Assert.Equal(Color.white, Play.Bike.GetComponent<Renderer>().material.color);
		Assert.Equal(21, text.fontSize);
		Play.Until(() => carsSeen() || TrafficMovement.nearMiss == 4, 20);
		Assert.False(CollisionDetect.collided);
		Assert.Equal(3, lanesWithCars.Count);
	}

	[Fact]
	public void ACoinRiddenThroughIsCountedHiddenAndShownAgainASecondLater()
	{
		Play.Scene("TrackSelection");
		Play.Until(() => CollisionDetect.coinsCollected == 1, 5);
		// Single requires exactly one hidden renderer under CoinLane0, the coin just taken, and
		// throws on none or several.
		var coin = GameObject.Find("CoinLane0").GetComponentsInChildren<MeshRenderer>().Single(r => !r.enabled);
		float turned = coin.transform.eulerAngles.y;
		Host.Run(0.9f);
		Assert.False(coin.enabled);
		Assert.NotEqual(turned, coin.transform.eulerAngles.y);
		Host.Run(0.2f);
		Assert.True(coin.enabled);
	}

	[Fact]
	public void ACrashStopsTheRunAndShowsTheResultsAndSavesTheCoins()
	{
		Play.Scene("TrackSelection");
		// Starting from 100 stored coins shows that the run's coins are added to the saved total.
		PlayerPrefs.SetInt("coins", 100);
		long score = Play.RideToCrash();
		Assert.False(Play.Bike.GetComponent<Movement>().enabled);
		Assert.True(CollisionDetect.coinsCollected > 0);
		Assert.True(Play.Shows("\"Game Over\""));
		Assert.True(Play.Shows("\"X" + CollisionDetect.coinsCollected + "\""));
		// finalDistance / 1000 is rounded to one decimal with halves away from zero, so 1250 gives
		// 1.3 where Math.Round's default would give 1.2.
		Assert.True(Play.Shows("\"Distance Traveled: " + System.Math.Round(Movement.finalDistance / 1000, 1, System.MidpointRounding.AwayFromZero) + " miles\""));
		Assert.Equal(100 + CollisionDetect.coinsCollected, PlayerPrefs.GetInt("coins"));
		Assert.True(Play.Logged("Reported score successfully"));
		float z = Play.Bike.transform.position.z;
		Play.Escape();
		Host.Frame();
		Assert.True(Play.Shows("\"Really Exit\""));
		Play.Click("Resume");
		Assert.True(Play.Shows("\"Back\""));
		Assert.Equal(z, Play.Bike.transform.position.z);
		Play.Click("Back");
		Assert.Equal("TrackSelection", Host.Scene);
		Assert.False(IngameGUI.showEndGUI);
	}

	[Fact]
	public void PauseStopsTimeAndSoundUntilResumeAndOffersRestartAndBack()
	{
		Play.Scene("TrackSelection");
		Host.Run(2);
		Play.Click("II");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Play.Shows("texture Pause"));
		float z = Play.Bike.transform.position.z;
		Host.Run(1);
		Assert.Equal(z, Play.Bike.transform.position.z);
		Play.Click("Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.False(Play.Shows("texture Pause"));
		Play.Escape();
		Assert.Equal(0, Time.timeScale);
		// Restart and Back each restore timeScale 1; Restart also puts the bike back near the
		// start, below z 25.
		Play.Click("Restart");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Play.Bike.transform.position.z < 25);
		Play.Click("II");
		Play.Click("Back");
		Assert.True(Play.Logged("ad: onLevelsMenuG Screen"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SecondLevelPausesEndsInItsPanelFollowsTheRagdollAndStopsTheWheels()
	{
		Play.Scene("level_2");
		Host.Run(2);
		Transform rider = GameObject.Find("Rider1").transform;
		Assert.True(rider.position.z > 60);
		Assert.NotEqual(0, rider.eulerAngles.y);
		Play.Click("II");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Shows("\"Restart\""));
		Play.Click("Resume");
		Assert.Equal(1, Time.timeScale);
		Play.Until(() => CameraGUI.gameOver, 30);
		long score = Play.Score();
		// 0.5 after game over the ragdoll sits at the bike and the chase camera follows it; the
		// wheel then keeps its rotation for 2.4 seconds.
		Host.Run(0.5f);
		var ragdoll = GameObject.Find("Ragdoll");
		Assert.Equal(Play.Bike.transform.position, ragdoll.transform.position);
		Assert.Same(ragdoll.transform, GameObject.Find("Chase Camera").GetComponent<PlayerCamera>().target);
		var wheel = GameObject.Find("FrontWheel").transform.rotation;
		Host.Run(2.4f);
		Assert.Equal(wheel, GameObject.Find("FrontWheel").transform.rotation);
		Assert.False(Play.Shows("\"Game Over\""));
		Host.Run(0.2f);
		Assert.True(Play.Shows("\"Score: " + score + "\""));
		Assert.Equal(CollisionDetect.coinsCollected, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void TestSceneMovesTheBikeHalfAUnitAFrameRollsItAndKeepsTheCamera20Ahead()
	{
		Play.Scene("test");
		Host.Run(1);
		Transform bike = GameObject.Find("Bike").transform;
		// One second of Run takes the bike to x 30 with a roll of 1 degree, and the camera stands
		// 20 further along x.
		Assert.Equal(30, bike.position.x, 3);
		Assert.Equal(1, bike.eulerAngles.z, 3);
		Assert.Equal(new Vector3(50, 0, -15), GameObject.Find("Main Camera").transform.position);
	}

	[Fact]
	public void ITweenSamplesSlideAndRockTheCubesOpenTheLinkAndSwapObjectsFromTheGrid()
	{
		Play.Scene("iTween");
		// Run totals 1.12, 1.42 and 2.12: the move cube reaches x 2, the rotate cube 90 degrees
		// about x, then the move cube returns to 0.
		Host.Run(1.12f);
		Assert.Equal(2, GameObject.Find("MoveCube").transform.position.x, 2);
		Host.Run(0.3f);
		Assert.Equal(90, GameObject.Find("RotateCube").transform.eulerAngles.x, 1);
		Host.Run(0.7f);
		Assert.Equal(0, GameObject.Find("MoveCube").transform.position.x, 2);
		Play.Click("http://itween.pixelplacement.com");
		Assert.True(Play.Logged("open URL http://itween.pixelplacement.com"));
		Play.Click("Grid 1");
		Assert.NotNull(GameObject.Find("Object2"));
		Assert.Null(GameObject.Find("Object1"));
		// A click at screen point (0, 30) brings up, 1.1 seconds later, an untitled group whose
		// Rect prints in the stub's format.
		Host.Click(0, 30);
		Host.Run(1.1f);
		Assert.True(Play.Shows("group \"\" [75,130 100x55]"));
	}
}
