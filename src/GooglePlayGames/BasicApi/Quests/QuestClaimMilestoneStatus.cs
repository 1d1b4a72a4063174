namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Codes 0 to 4 mean the same as in QuestAcceptStatus. Only 5 and 6 are specific to claiming,
    /// so don't treat the two enums as interchangeable above 4.
    /// </summary>
    public enum QuestClaimMilestoneStatus
    {
        /// <summary>
        /// The milestone was claimed successfully.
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
        /// The user is not authorized to claim this milestone. Check that they cannot view the quest
        /// and then prompt them to re-auth.
        /// </summary>
        NotAuthorized = 3,
        /// <summary>
        /// The request timed out.
        /// </summary>
        Timeout = 4,
        /// <summary>
        /// The milestone has already been claimed. The client should call the fetch API again to
        /// populate the latest state for the quest.
        /// </summary>
        MilestoneAlreadyClaimed = 5,
        /// <summary>
        /// The milestone failed to be claimed. This call should be retried again.
        /// </summary>
        MilestoneClaimFailed = 6
    }
}
