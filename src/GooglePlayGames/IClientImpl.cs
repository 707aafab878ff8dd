/*
 * Platform hooks the games client relies on: building a native configuration from client settings,
 * creating a token client, fetching player stats through a callback, and positioning popups.
 */
using GooglePlayGames.Native.PInvoke;
using System;
using UnityEngine;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);

        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }
}
