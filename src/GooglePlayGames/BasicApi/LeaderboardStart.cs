/*
 * Leaderboard start position, numbered from 1: TopScores or PlayerCentered.
 */
namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered = 2
    }
}
