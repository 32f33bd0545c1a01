/*
 * Plays whole scenes through Play and Host and checks the game's rules by reading the static
 * fields the scripts expose. Each test starts with Play.Scene, which resets the Host and deletes
 * the saved prefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the jobs rest on.
public class RuleTests
{
	const string Board = "YOUR_LEADERBOARD_ID";

	static long BestOnBoard()
	{
		// Starting at -1 means a callback that has not run by the time LoadScores returns makes
		// the caller's assert fail. Single throws unless the board holds exactly one score.
		long best = -1;
		Social.LoadScores(Board, scores => best = scores.Single().value);
		return best;
	}

	[Fact]
	public void TheScoreIsReportedOnlyWhenItIsNotBelowThePlayersBest()
	{
		Play.Scene("TrackSelection");
		long score = Play.RideToCrash();
		Assert.Equal(score, BestOnBoard());

		// The board already holds this score, so an equal ride must still be reported.
		Play.Scene("TrackSelection");
		Social.ReportScore(score, Board, ok => { });
		Assert.Equal(score, Play.RideToCrash());
		Assert.True(Play.Logged("Reported score successfully"));

		// A best one above the ride's score must block the report and stay on the board.
		Play.Scene("TrackSelection");
		Social.ReportScore(score + 1, Board, ok => { });
		Play.RideToCrash();
		Assert.False(Play.Logged("Reported score successfully"));
		Assert.Equal(score + 1, BestOnBoard());
	}

	[Fact]
	public void EachMilestoneUpTo9000RaisesTheSpeedByAFifthOnceShowsTheTextAndShrinksTheWaitsButNotBelowOne()
	{
		Play.Scene("TrackSelection");
		Host.Run(5);
		Play.SteerTo(1.5f);
		var movement = Play.Bike.GetComponent<Movement>();
		float speed = movement.bikeSpeed;
		// Paused on the frame that reaches 1500.
		Play.Until(() => Movement.finalDistance + movement.bikeSpeed >= 1500, 40);
		Assert.Equal(5, TrafficManager.minWaitTime);
		Play.Click("II");
		Host.Run(1);
		Assert.Equal(4, TrafficManager.minWaitTime);
		Assert.Equal(7, TrafficManager.maxWaitTime);
		// The range fits one rise of 0.2 with float drift.
		Assert.InRange(movement.bikeSpeed - speed, 0.199f, 0.23f);
		Assert.True(Play.Shows("text SpeedIncreasingText"));
		Play.Click("Resume");
		Play.Until(() => Movement.finalDistance > 9100, 200);
		Assert.Equal(1, TrafficManager.minWaitTime);
		Assert.Equal(4, TrafficManager.maxWaitTime);
		// This range fits six rises of 0.2, and both waits have fallen by four to the floor of 1.
		Assert.InRange(movement.bikeSpeed - speed, 1.199f, 1.33f);
		Assert.False(CollisionDetect.collided);
	}

	[Fact]
	public void ANearMissIsACarWithinTheBoxBesideTheBikeCountedOnce()
	{
		Play.Scene("TrackSelection");
		Host.Run(5);
		GameObject car = GameObject.Find("Lane0").GetComponent<TrafficManager>().car;
		Vector3 bike = Play.Bike.transform.position;
		// Two cars spawn 30 ahead, one 3.4 to the right and one 3.6 to the left. Exactly one of
		// them may count as a near miss, and neither may hit the bike.
		Object.Instantiate(car, new Vector3(bike.x + 3.4f, bike.y, bike.z + 30), Quaternion.identity);
		Object.Instantiate(car, new Vector3(bike.x - 3.6f, bike.y, bike.z + 30), Quaternion.identity);
		Host.Run(3);
		Assert.Equal(1, TrafficMovement.nearMiss);
		Assert.False(CollisionDetect.collided);
	}

	[Fact]
	public void RestartingTheSecondLevelAfterACrashStartsANewRunThoughStaticsSurviveTheLoad()
	{
		Play.Scene("level_2");
		Play.Until(() => CameraGUI.gameOver, 30);
		Host.Run(3.1f);
		Play.Click("Restart");
		Assert.Equal("level_2", Host.Scene);
		Assert.False(IngameGUI.showEndGUI);
		Assert.False(CameraGUI.gameOver);
		Assert.False(_EnableRagdoll.cam);
		float z = Play.Bike.transform.position.z;
		Host.Run(1);
		// More than 40 units in one second shows the bike is moving again after the reload.
		Assert.True(Play.Bike.transform.position.z > z + 40);
	}

	[Fact]
	public void LoadingASceneThatIsNotInTheBuildLogsAnErrorAndStays()
	{
		Play.Scene("menuSceneTest");
		Application.LoadLevel("Nowhere");
		Host.Frame();
		Assert.Equal("menuSceneTest", Host.Scene);
		Assert.True(Play.Logged("error: scene 'Nowhere' is not in the build"));
		// The menu still works after the failed load.
		Play.Click("Start Game");
		Assert.Equal("TrackSelection", Host.Scene);
	}
}
