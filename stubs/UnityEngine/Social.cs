// Stand-in for Unity's Social API over Game Center: a sign-in service that is not rebuilt. It
// signs the local player in at once and keeps each leaderboard's scores in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IScore
	{
		string userID { get; }
		long value { get; }
	}

	public class LocalUser
	{
		public string id { get { return "local"; } }

		public void Authenticate(Action<bool> callback)
		{
			callback(true);
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public static class GameCenterPlatform
	{
		public static void ShowDefaultAchievementCompletionBanner(bool value)
		{
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		class Score : IScore
		{
			public string userID { get; set; }
			public long value { get; set; }
		}

		static readonly LocalUser user = new LocalUser();
		internal static readonly Dictionary<string, List<IScore>> boards = new Dictionary<string, List<IScore>>();

		public static LocalUser localUser { get { return user; } }

		public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			List<IScore> scores;
			callback(boards.TryGetValue(leaderboardID, out scores) ? scores.ToArray() : new IScore[0]);
		}

		// Keeps the player's latest report on that board.
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!boards.ContainsKey(board))
				boards[board] = new List<IScore>();
			boards[board].RemoveAll(s => s.userID == user.id);
			boards[board].Add(new Score { userID = user.id, value = score });
			callback(true);
		}

		public static void CreateAchievement()
		{
		}
	}
}
