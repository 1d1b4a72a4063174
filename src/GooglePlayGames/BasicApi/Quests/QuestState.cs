namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Completed, Expired and Failed are end states. Upcoming, Open and Accepted can still change.
    /// </summary>
    public enum QuestState
    {
        /// <summary>
        /// The quest has not yet started.
        /// </summary>
        Upcoming = 1,

        /// <summary>
        /// This quest has started and is available to be accepted.
        /// </summary>
        Open = 2,

        /// <summary>
        /// This user has accepted the quest and is in-progress.
        /// </summary>
        Accepted = 3,

        /// <summary>
        /// This user has completed the quest and has claimed all the rewards.
        /// </summary>
        Completed = 4,

        /// <summary>
        /// This quest expired and can no longer be completed.
        /// </summary>
        Expired = 5,

        /// <summary>
        /// This usre has failed the quest and can no longer be completed.
        /// </summary>
        Failed = 6
    }
}
