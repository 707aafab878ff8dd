/*
 * Declares how to load player stats through an API client with a bool flag, getting back a pending
 * result, and a result type that adds the loaded PlayerStats to Result's status.
 */
using Com.Google.Android.Gms.Common.Api;
using PlayerStats = Com.Google.Android.Gms.Games.Stats.PlayerStats;

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface Stats
    {
        PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }

    public interface Stats_LoadPlayerStatsResult : Result
    {
        PlayerStats getPlayerStats();
    }
}
