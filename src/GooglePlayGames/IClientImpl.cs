/*
 * Internal platform hooks that build a PlatformConfiguration, create a TokenClient per player id,
 * and fetch player stats by callback.
 */
using System;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();

        TokenClient CreateTokenClient(string playerId, bool reset);

        void GetPlayerStats(IntPtr apiClientPtr, Action<BasicApi.CommonStatusCodes, BasicApi.PlayerStats> callback);
    }
}
