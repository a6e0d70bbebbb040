/*
 * Holds one telemetry record in the shape Newtonsoft.Json writes it, with Order fixing the key
 * sequence from SessionId first to Exceptions last. SessionId, ProjectId and AppVersion are static
 * and read and write TelemetryUtils, so every record reports the same values, and setting one
 * through this class changes them process-wide.
 */
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using Velroren.Petrel.Apm.Pipes;
using Velroren.Petrel.Apm.Pipes.Types;
using Microsoft.ApplicationInsights.Extensibility;
using Microsoft.ApplicationInsights.WindowsServer.TelemetryChannel;
using Microsoft.ApplicationInsights.Channel;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace Velroren.AppEvents.Engine
{
    class EventData
    {
        /// <summary>
        /// Include keeps this key in the output as null when unset, as it does for EventType,
        /// SessionId and ProjectId.
        /// </summary>
        [JsonProperty(Order = 2, NullValueHandling = NullValueHandling.Include)]
        public string Time;

        [JsonProperty(Order = 3, NullValueHandling = NullValueHandling.Include)]
        public string EventType;

        [JsonProperty(Order = 1, NullValueHandling = NullValueHandling.Include)]
        public static string SessionId
        {
            get { return Velroren.Petrel.Apm.TelemetryUtils.SessionId; }
            set { Velroren.Petrel.Apm.TelemetryUtils.SessionId = value; }
        }

        [JsonProperty(Order = 5, NullValueHandling = NullValueHandling.Include)]
        public static string ProjectId
        {
            get { return Velroren.Petrel.Apm.TelemetryUtils.ProjectId; }
            set { Velroren.Petrel.Apm.TelemetryUtils.ProjectId = value; }
        }

        /// <summary>
        /// No NullValueHandling is given here, so a null version follows the serializer's own
        /// setting.
        /// </summary>
        [JsonProperty(Order = 4)]
        public static string AppVersion
        {
            get { return Velroren.Petrel.Apm.TelemetryUtils.AppVersion; }
            set { Velroren.Petrel.Apm.TelemetryUtils.AppVersion = value; }
        }

        /// <summary>
        /// Ignore leaves this key out entirely when null, as it does for the three members below.
        /// </summary>
        [JsonProperty(Order = 6, NullValueHandling = NullValueHandling.Ignore)]
        public IDictionary<string, string> Properties;

        /// <summary>
        /// Internal, so the JsonProperty attribute is what opts it into the output.
        /// </summary>
        [JsonProperty(Order = 7, NullValueHandling = NullValueHandling.Ignore)]
        internal object JsonPayload;

        [JsonProperty(Order = 8, NullValueHandling = NullValueHandling.Ignore)]
        public string ProblemId;

        [JsonProperty(Order = 9, NullValueHandling = NullValueHandling.Ignore)]
        public PipeExceptionDetailsInfo Exceptions;
    }
}
