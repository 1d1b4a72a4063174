namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Values rise with progress from 1 to 4, so a later stage always has a higher number.
    /// </summary>
    public enum MilestoneState
    {
        /// <summary>
        /// The milestone hasn't started yet.
        /// </summary>
        NotStarted = 1,

        /// <summary>
        /// The milestone is in progress but not complete.
        /// </summary>
        NotCompleted = 2,

        /// <summary>
        /// The milestone is complete but hasn't been claimed yet.
        /// </summary>
        CompletedNotClaimed = 3,

        /// <summary>
        /// The milestone is complete and has been claimed.
        /// </summary>
        Claimed = 4
    }
}
