using Velroren.Petrel.Apm;

namespace Velroren.AppEvents
{
    ///<summary>
    /// An interface for Payload object for sending Application Events.
    /// This object is returned by IAppEvent.CreatePayload
    ///</summary>
    public interface IAppEventPayload // not exposing 'Dispose' on purpose. Cleanup should be done by IAppEvent object.
    {
        /// Add Properties to Telemetry Event
        void Add(string key, string value);

        /// <summary>
        /// Call this after a successful job is done
        /// </summary>
        void Succeeded();

        /// <summary>
        /// Call this after a failed job is done
        /// </summary>
        void Failed(string reason);

        /// <summary>
        /// These manage the timed duration of the payload. No calling order is stated here, so any
        /// order rules come from the implementation.
        /// </summary>
        void StartDuration();
        void RestartDuration();
        void StopDuration();

        string EventType();
        System.Collections.Generic.IDictionary<string, string> Properties();
    }
}
