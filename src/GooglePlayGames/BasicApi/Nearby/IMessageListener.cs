namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Interface for message events happening from remote endpoints.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Callback invoked when a message has been received from a remote endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">Endpoint ID of remote endpoint.</param>
        /// <param name="data">Payload bytes.</param>
        /// <param name="isReliableMessage">If set to <c>true</c> message was sent reliably.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// Callback invoked when a remote endpoint has disconnected.
        /// </summary>
        /// <param name="remoteEndpointId">Endpoint ID of remote endpoint.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
