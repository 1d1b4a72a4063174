/*
 * Chooses which Play Games client to build: a DummyClient inside the Unity editor and, on any
 * other platform, a NativeClient wrapping an AndroidClient with the given configuration.
 */
using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;
using GooglePlayGames.Native;
using GooglePlayGames.Android;

using UnityEngine;

namespace GooglePlayGames
{
    internal class PlayGamesClientFactory
    {

        internal static IPlayGamesClient GetPlatformPlayGamesClient(PlayGamesClientConfiguration config)
        {
            if (Application.isEditor)
            {
                OurUtils.Logger.d("Creating IPlayGamesClient in editor, using DummyClient.");
                return new DummyClient();
            }

            OurUtils.Logger.d("Creating Android IPlayGamesClient Client");
            return new NativeClient(config, new AndroidClient());
        }

    }
}
