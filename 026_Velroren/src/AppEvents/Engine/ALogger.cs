using System.Collections.Generic;
using System.Diagnostics;
using Newtonsoft.Json;

namespace Velroren.AppEvents.Engine
{
    /// <summary>
    /// The telemetry engine's own log: each message becomes an <see cref="EventData"/> record of
    /// the given type with the text under "Message"; a subclass decides where records go.
    /// </summary>
    internal abstract class ALogger : IDisposable
    {
        protected ALogger(string sessionId)
        {
            EventData.SessionId = sessionId;
        }

        internal abstract void Write(EventData data);

        internal void LogInfo(string message) => LogInfo("Info", message, null);

        internal void LogInfo(string type, string message, IDictionary<string, string> props)
        {
            var properties = props == null ? new Dictionary<string, string>() : new Dictionary<string, string>(props);
            properties["Message"] = message;
            Write(new EventData
            {
                Time = Velroren.Petrel.Apm.TelemetryUtils.ToUtcTime(DateTime.UtcNow),
                EventType = type,
                Properties = properties
            });
        }

        internal void LogWarning(string message) => LogInfo("Warning", message, null);

        internal void LogError(string message) => LogInfo("Error", message, null);

        internal void LogException(Exception ex) => LogInfo("Exception", ex.ToString(), null);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    /// <summary>
    /// Writes the engine's log records as JSON to the debugger output.
    /// </summary>
    internal class DebugLogger : ALogger
    {
        internal DebugLogger(string sessionId) : base(sessionId)
        {
        }

        internal override void Write(EventData data) => Debug.WriteLine(JsonConvert.SerializeObject(data));
    }
}
