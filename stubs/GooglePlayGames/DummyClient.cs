// Stand-in for the Play Games plugin: the editor's client, which refuses everything
// (nobody signed in, every callback gets false, the UIs show nothing).
using System;

namespace GooglePlayGames.BasicApi
{
    public class DummyClient : IPlayGamesClient
    {
        public void Authenticate(Action<bool> callback) { callback?.Invoke(false); }
        public bool IsAuthenticated() { return false; }
        public void ReportScore(long score, string board, Action<bool> callback) { callback?.Invoke(false); }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback?.Invoke(false); }
        public void ShowAchievementsUI() { }
        public void ShowLeaderboardUI() { }
    }
}
