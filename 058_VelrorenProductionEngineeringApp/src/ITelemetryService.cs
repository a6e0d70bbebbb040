/*
 * Asynchronous telemetry contract: start an activity to get its Guid, stop it by that Guid, record
 * whole activities, and shut down or kill.
 */
using System;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.AppMetricsCommon
{
    public interface ITelemetryService
    {
        Task<Guid> StartActivity(ActivityRequest activityRequest);

        Task<bool> StopActivity(Guid activityId);

        Task<bool> AddActivity(ActivityRequest activityRequest);

        Task<bool> Shutdown();

        void Kill();
    }
}
