namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    /// <summary>
    /// The Simulation message.
    /// </summary>
    public interface ISimulationMessageInfo {
        /// <summary>
        /// Gets the sequence number.
        /// </summary>
        int SequenceNumber { get; }

        /// <summary>
        /// Gets the message type.
        /// </summary>
        string MessageType { get; }

        /// <summary>
        /// Gets the message time.
        /// </summary>
        string Time { get; }

        /// <summary>
        /// Gets the message.
        /// </summary>
        string Message { get; }
    }
}
