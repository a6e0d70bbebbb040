/*
 * Brackets a unit of work with telemetry. LogActivityStarted sends a named, tagged activity
 * stamped with the local start time and returns the service's task for its id. LogActivityFinished
 * later waits on that task and stops the activity with that id. Both methods catch and log
 * exceptions rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System.Security.Principal;
using System.ServiceModel;
using Velroren.Production.Engineering.AppMetricsCommon;
using Velroren.Production.Engineering.Model.Infrastructure;


namespace Velroren.Production.Engineering.Model.StandardDomain.AppMetrics
{
    public static class AppMetricsLogger
    {
        public static Task<Guid> LogActivityStarted(ITelemetryService telemetryService, string activityName, Dictionary<string, string> tags)
        {
            try
            {
                var activityRequest = new ActivityRequest
                {
                    Name = activityName,
                    StartTime = DateTimeOffset.Now,
                };
                activityRequest.AddTags(tags);
                // With a null service this returns null rather than a task, and
                // LogActivityFinished treats a null task as nothing to stop.
                return telemetryService?.StartActivity(activityRequest);

            }
            catch (Exception e)
            {
                NuLogger.Error(e.Message, e);
                // Callers still get a completed task, so LogActivityFinished will pass Guid.Empty
                // on to StopActivity.
                return Task.FromResult(Guid.Empty);
            }

        }

        public static void LogActivityFinished(ITelemetryService telemetryService, Task<Guid> operationAppMetricsTask)
        {
            if (operationAppMetricsTask == null) { return; }
            try
            {
                // This blocks until the start call finishes; if that task faulted, the exception
                // is caught below and only logged.
                var operationId = operationAppMetricsTask.Result;
                telemetryService?.StopActivity(operationId);
            }
            catch (Exception e)
            {
                NuLogger.Error(e.Message, e);
            }
        }


    }
}
