namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Success is 0 and every failure is positive, so any nonzero value means the quest was not
    /// accepted.
    /// </summary>
    public enum QuestAcceptStatus
    {
        /// <summary>
        /// The quest was accepted successfully.
        /// </summary>
        Success = 0,
        /// <summary>
        /// A bad input was provided. Check logs for more details.
        /// </summary>
        BadInput = 1,
        /// <summary>
        /// An internal error occured talking to the Google+ Play Games Service. Try again later.
        /// </summary>
        InternalError = 2,
        /// <summary>
        /// The user is not authorized to accept this quest. Check that they cannot view the quest
        /// and then prompt them to re-auth.
        /// </summary>
        NotAuthorized = 3,
        /// <summary>
        /// The request timed out.
        /// </summary>
        Timeout = 4,
        /// <summary>
        /// The quest is no longer available.
        /// </summary>
        QuestNoLongerAvailable = 5,
        /// <summary>
        /// The quest has not yet started.
        /// </summary>
        QuestNotStarted = 6,
    }
}
