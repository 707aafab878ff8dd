// Stand-in for Google Play Games (the sign-in service): the engine's local platform under its
// own name, plus bare declarations of the types that the game's IClientImpl names.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : Local
	{
		public static PlayGamesPlatform Instance { get; internal set; } = new PlayGamesPlatform();

		public static bool DebugLogEnabled;

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}
	}

	public class TokenClient
	{
	}
}

namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
	}

	public enum CommonStatusCodes
	{
		Success
	}

	public class PlayerStats
	{
	}

	public enum Gravity
	{
		TOP
	}
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration
	{
	}
}
