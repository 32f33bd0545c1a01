// Stand-in for the ad SDK, written from the game's calls: no ad is shown and nothing is
// downloaded; each request is only logged.
using UnityEngine;

namespace NeocortexData
{
	public class Neocortex
	{
		public enum AdPlacement { NordaroAdsService_Center, Screen, EXTREMEBIKE }

		static Neocortex instance;

		public static Neocortex getInstance()
		{
			if (instance == null) instance = new Neocortex();
			return instance;
		}

		// Nothing to download here, so it is done once the instance exists.
		public bool isHttpDone()
		{
			return true;
		}

		public static void onPlayingG(AdPlacement place) { Log("onPlayingG " + place); }
		public static void onMainMenuG(AdPlacement place) { Log("onMainMenuG " + place); }
		public static void onPauseMenuG(AdPlacement place) { Log("onPauseMenuG " + place); }
		public static void onGameoverG(AdPlacement place) { Log("onGameoverG " + place); }
		public static void onLevelsMenuG(AdPlacement place) { Log("onLevelsMenuG " + place); }
		public static void showMoreAppsG() { Log("showMoreAppsG"); }

		static void Log(string request)
		{
			Debug.Log("ad: " + request);
		}
	}
}
