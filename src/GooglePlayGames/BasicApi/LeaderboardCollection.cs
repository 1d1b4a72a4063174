/*
 * Leaderboard collection choice, numbered from 1: Public, then Social.
 */
namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardCollection
    {
        Public = 1,
        Social = 2
    }
}
