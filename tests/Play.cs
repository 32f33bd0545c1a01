using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes through the Host, as a player does.
static class Play
{
	// A fresh player with its own saved prefs, the sound on, and the scene loaded.
	public static void Scene(string name)
	{
		Host.Reset();
		Host.Output = line => { };
		Host.PrefsPath = Path.Combine(Path.GetTempPath(), "test-playerprefs.txt");
		File.Delete(Host.PrefsPath);
		Menu2D_.boolSound = true;
		Scenes.Register();
		Assert.True(Host.Load(name));
	}

	public static void Until(Func<bool> condition, float seconds)
	{
		for (int frames = 0; !condition(); frames++)
		{
			Assert.True(frames < seconds * 60, "timed out");
			Host.Frame();
		}
	}

	// The click's frame, then the one that shows what it changed.
	public static void Click(string label)
	{
		Host.Click(label);
		Host.Frame();
		Host.Frame();
	}

	public static void Escape()
	{
		Host.Press(KeyCode.Escape);
		Host.Frame();
	}

	public static bool Shows(string text)
	{
		return Host.ScreenText().Contains(text);
	}

	public static bool Logged(string text)
	{
		return Host.Log.Any(line => line.Contains(text));
	}

	public static GameObject Bike { get { return GameObject.Find("Character"); } }

	// Tilts right until the bike is at x, then holds it level there.
	public static void SteerTo(float x)
	{
		Host.Tilt(0.3f);
		Until(() => Bike.transform.position.x >= x, 2);
		Host.Tilt(0);
	}

	// The results panel's score: coins plus a tenth of the distance, halves rounded up.
	public static long Score()
	{
		return CollisionDetect.coinsCollected + (long)Math.Round(Movement.finalDistance / 10, MidpointRounding.AwayFromZero);
	}

	// Rides in the middle lane until a car ends the run; returns the score the panel shows.
	public static long RideToCrash()
	{
		Host.Frame();
		Until(() => CollisionDetect.collided, 30);
		Host.Run(0.1f);
		long score = Score();
		Assert.True(Shows("\"Score: " + score + "\""), Host.ScreenText());
		return score;
	}
}
