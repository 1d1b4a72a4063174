namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Initialization status for when trying to initialize the Nearby connections API.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Success. API initialized can be used to start/stop advertising, and
        /// initiating/accepting connections.
        /// </summary>
        Success,

        /// <summary>
        /// An update of the Google Play Services package is required. We recommend prompting the user
        /// if they would like to update, but any call to the API will fail until the update is done.
        /// </summary>
        VersionUpdateRequired,

        /// <summary>
        /// An unknown internal error has occurred and initializing failed. Any operations with the
        /// Nearby connections API will fail.
        /// </summary>
        InternalError
    }
}
