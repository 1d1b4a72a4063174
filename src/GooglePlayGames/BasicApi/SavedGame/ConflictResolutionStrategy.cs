/*
 * Strategy values for OpenWithAutomaticConflictResolution, numbered 0, 1 and 2.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime = 0,
        UseOriginal,
        UseUnmerged
    }
}
