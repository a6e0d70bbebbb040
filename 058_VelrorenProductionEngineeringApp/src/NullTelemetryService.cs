/*
 * Implements ITelemetryService without doing any work. Each call completes at once with a fixed
 * result: StartActivity gives Guid.Empty, the other async calls give true, and Kill does nothing.
 */
namespace Velroren.Production.Engineering.AppMetricsCommon
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;

    [ExcludeFromCodeCoverage]
    class NullTelemetryService : ITelemetryService
    {
        public Task<Guid> StartActivity(ActivityRequest activityRequest)
        {
            // Every activity id handed out is the same Guid.Empty, so ids can't tell activities
            // apart.
            return Task.FromResult(Guid.Empty);
        }

        public Task<bool> StopActivity(Guid activityId)
        {
            return Task.FromResult(true);
        }

        public Task<bool> AddActivity(ActivityRequest activityRequest)
        {
            return Task.FromResult(true);
        }

        public Task<bool> Shutdown()
        {
            return Task.FromResult(true);
        }

        public void Kill()
        {
        }
    }
}
