/*
 * Contract for a telemetry back end: start up and shut down per app, begin activities keyed by
 * Guid, tag or stop them, and expose an events log path.
 */
using System;

namespace Velroren.Production.Engineering.AppMetricsCommon
{
    public interface ITelemetryProvider
    {
        void Startup(string appName, string appVersion);

        void Shutdown();

        Guid StartActivity(ActivityRequest request);

        bool AddActivityTags(Guid id, System.Collections.Generic.Dictionary<string, string> tags);

        bool StopActivity(Guid id);

        bool AddActivity(ActivityRequest request);

        string AppEventsLogFile { get; }
    }
}
