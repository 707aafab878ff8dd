// Stand-in for Unity's engine: its game-service front (Social and UnityEngine.SocialPlatforms)
// with the engine's own local platform: one player kept in memory, signed in by Authenticate,
// whose reported scores and achievement progress come back from the loads. Friends are none.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Local();

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static void ShowAchievementsUI()
		{
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI()
		{
			Active.ShowLeaderboardUI();
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			Active.LoadAchievements(callback);
		}

		public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			Active.LoadUsers(userIDs, callback);
		}

		public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			Active.LoadScores(leaderboardID, callback);
		}

		public static ILeaderboard CreateLeaderboard()
		{
			return Active.CreateLeaderboard();
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public enum TimeScope
	{
		Today,
		Week,
		AllTime
	}

	public enum UserScope
	{
		Global,
		FriendsOnly
	}

	public struct Range
	{
		public int from;
		public int count;

		public Range(int fromValue, int valueCount)
		{
			from = fromValue;
			count = valueCount;
		}
	}

	public interface IUserProfile
	{
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		IUserProfile[] friends { get; }
		void Authenticate(Action<bool> callback);
		void LoadFriends(Action<bool> callback);
	}

	public interface IScore
	{
		string leaderboardID { get; }
		long value { get; }
	}

	public interface IAchievement
	{
		string id { get; }
		double percentCompleted { get; }
	}

	public interface ILeaderboard
	{
		string id { get; set; }
		TimeScope timeScope { get; set; }
		UserScope userScope { get; set; }
		Range range { get; set; }
		IScore localUserScore { get; }
		IScore[] scores { get; }
		void LoadScores(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void LoadAchievements(Action<IAchievement[]> callback);
		void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback);
		void LoadScores(string leaderboardID, Action<IScore[]> callback);
		ILeaderboard CreateLeaderboard();
	}

	public class Local : ISocialPlatform
	{
		class Profile : IUserProfile
		{
			public string id { get; set; }
		}

		class User : Profile, ILocalUser
		{
			public bool authenticated { get; set; }
			public IUserProfile[] friends { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				callback(true);
			}

			public void LoadFriends(Action<bool> callback)
			{
				callback(authenticated);
			}
		}

		class Score : IScore
		{
			public string leaderboardID { get; set; }
			public long value { get; set; }
		}

		class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
		}

		class Leaderboard : ILeaderboard
		{
			public Local Platform;
			public string id { get; set; }
			public TimeScope timeScope { get; set; }
			public UserScope userScope { get; set; }
			public Range range { get; set; }
			public IScore localUserScore { get; private set; }
			public IScore[] scores { get; private set; }

			public void LoadScores(Action<bool> callback)
			{
				IScore[] best = Platform.scores.Where(s => s.leaderboardID == id).OrderByDescending(s => s.value).ToArray();
				localUserScore = best.FirstOrDefault();
				scores = range.count > 0 ? best.Skip(range.from - 1).Take(range.count).ToArray() : best;
				callback(true);
			}
		}

		readonly User user = new User { id = "0", friends = new IUserProfile[0] };
		readonly List<Score> scores = new List<Score>();
		readonly List<Achievement> achievements = new List<Achievement>();

		public ILocalUser localUser
		{
			get { return user; }
		}

		public void ShowAchievementsUI()
		{
			// Prints each achievement's id and percent to standard output, where Unity's local
			// platform only logs that this screen is not implemented.
			Console.WriteLine("Achievements: " + string.Join(", ", achievements.Select(a => a.id + " " + a.percentCompleted + "%")));
		}

		public void ShowLeaderboardUI()
		{
			Console.WriteLine("Leaderboard: " + string.Join(", ", scores.Select(s => s.leaderboardID + " " + s.value)));
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated)
			{
				scores.Add(new Score { leaderboardID = board, value = score });
			}
			callback(user.authenticated);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (user.authenticated)
			{
				Achievement achievement = achievements.FirstOrDefault(a => a.id == achievementID);
				if (achievement == null)
				{
					achievement = new Achievement { id = achievementID };
					achievements.Add(achievement);
				}
				achievement.percentCompleted = progress;
			}
			callback(user.authenticated);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(achievements.ToArray());
		}

		public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			// Makes a profile for every id asked, known or not, where Unity's local platform
			// returns only the users it holds.
			callback(userIDs.Select(id => (IUserProfile)new Profile { id = id }).ToArray());
		}

		public void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			callback(scores.Where(s => s.leaderboardID == leaderboardID).ToArray());
		}

		public ILeaderboard CreateLeaderboard()
		{
			return new Leaderboard { Platform = this };
		}
	}
}
