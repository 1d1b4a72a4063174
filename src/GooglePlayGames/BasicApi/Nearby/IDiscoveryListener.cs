namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// A listener for endpoint discovery events.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Callback invoked when a new remoteEndpoint is discovered. Start advertising to initiate
        /// a connection.
        /// </summary>
        /// <param name="discoveredEndpoint">Discovered endpoint details.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);


        /// <summary>
        /// Callback invoked when a discovered remote endpoint is lost.
        ///
        /// <para>
        /// It is the responsibility of the caller to remove the associated remote listener for
        /// the lost endpoint (and vice versa), and clean up any other state.
        /// </para>
        /// </summary>
        /// <param name="lostEndpointId">The id of the lost remote endpoint.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
