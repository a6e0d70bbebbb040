/*
 * Wraps a single Guid activity identifier in a read-write property. It reads Guid.Empty until it
 * is set.
 */
namespace Velroren.Production.Engineering.AppMetricsCommon
{
    using System;

    public class ActivityResponse
    {
        Guid activityId;

        public Guid ActivityId
        {
            get
            {
                return this.activityId;
            }

            set
            {
                this.activityId = value;
            }
        }
    }
}
