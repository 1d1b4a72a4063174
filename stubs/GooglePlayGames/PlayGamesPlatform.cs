// Stand-in for the Play Games plugin: the social platform that Activate makes Social.Active.
// It and its local user pass every call to the client that PlayGamesClientFactory makes.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static PlayGamesPlatform Instance { get; private set; }

        // The client answering the calls; tests read its records.
        public IPlayGamesClient client;

        // Each call makes a fresh platform and client (nobody signed in) and makes it Social.Active.
        public static PlayGamesPlatform Activate()
        {
            Instance = new PlayGamesPlatform();
            Instance.client = PlayGamesClientFactory.GetPlatformPlayGamesClient(PlayGamesClientConfiguration.DefaultConfiguration);
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get { return client.IsAuthenticated(); } }
        public void Authenticate(Action<bool> callback) { client.Authenticate(callback); }

        public void ReportScore(long score, string board, Action<bool> callback) { client.ReportScore(score, board, callback); }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) { client.ReportProgress(achievementID, progress, callback); }
        public void ShowAchievementsUI() { client.ShowAchievementsUI(); }
        public void ShowLeaderboardUI() { client.ShowLeaderboardUI(); }
    }
}
