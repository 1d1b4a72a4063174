// Stand-in for the Play Games plugin: the sign-in stand-in. Authenticate signs one local player in;
// while signed in, scores and achievement progress are kept in memory and answered true, and the
// two UIs record what they would show. Signed out, everything is refused (false).
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Android;

namespace GooglePlayGames.Native
{
    public class NativeClient : IPlayGamesClient
    {
        public bool signedIn;
        // Board id -> best score reported, as a leaderboard keeps it.
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        // Achievement id -> last progress reported (100 = unlocked).
        public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        // What the UIs showed: "achievements" or "leaderboards".
        public readonly List<string> shown = new List<string>();

        public NativeClient(PlayGamesClientConfiguration config, AndroidClient android) { }

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            callback?.Invoke(true);
        }

        public bool IsAuthenticated() { return signedIn; }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (signedIn && (!scores.TryGetValue(board, out best) || score > best)) scores[board] = score;
            callback?.Invoke(signedIn);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (signedIn) achievements[achievementID] = progress;
            callback?.Invoke(signedIn);
        }

        public void ShowAchievementsUI() { if (signedIn) shown.Add("achievements"); }
        public void ShowLeaderboardUI() { if (signedIn) shown.Add("leaderboards"); }
    }
}
