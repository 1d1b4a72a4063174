namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Status for requests. This is also the type returned by TypeToPass in the Wrapper.aidl file
    /// in the native layer.
    /// </summary>
    public enum SavedGameRequestStatus : int
    {
        /// <summary>
        /// Success is the only positive code and every error is negative, so a success check can
        /// test for a value above 0.
        /// </summary>
        Success = 1,
        TimeoutError = -1,
        InternalError = -2,
        AuthenticationError = -3,
        BadInputError = -4,
    }
}
