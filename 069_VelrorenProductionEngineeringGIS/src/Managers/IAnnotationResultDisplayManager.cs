/*
 * Disposable manager whose one call schedules an annotation results update.
 */
using System;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    public interface IAnnotationResultDisplayManager : IDisposable
    {
        void ScheduleUpdateAnnotationResults();
    }
}
