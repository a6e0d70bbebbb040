using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

namespace Velroren.AppEvents
{
    /// <summary>
    /// An application event of one domain and type: its properties (the domain among them), its
    /// outcome and, once timed, its duration in seconds.
    /// </summary>
    public class AppEventPayload : IAppEventPayload
    {
        private readonly string eventType;
        private readonly IDictionary<string, string> properties = new Dictionary<string, string>();
        private Stopwatch duration;

        public AppEventPayload(string domain, string type)
        {
            eventType = type;
            properties["Domain"] = domain;
        }

        public void Add(string key, string value) => properties[key] = value;

        public void Succeeded() => properties["Status"] = "Succeeded";

        public void Failed(string reason)
        {
            properties["Status"] = "Failed";
            properties["Reason"] = reason;
        }

        public void StartDuration() => (duration ??= new Stopwatch()).Start();

        public void RestartDuration() => (duration ??= new Stopwatch()).Restart();

        /// <summary>
        /// Writes the "Duration" property only when the payload is being timed, so an untimed
        /// payload keeps a duration its caller set.
        /// </summary>
        public void StopDuration()
        {
            if (duration == null || !duration.IsRunning) return;
            duration.Stop();
            properties["Duration"] = duration.Elapsed.TotalSeconds.ToString(CultureInfo.InvariantCulture);
        }

        public string EventType() => eventType;

        public IDictionary<string, string> Properties() => properties;
    }
}
