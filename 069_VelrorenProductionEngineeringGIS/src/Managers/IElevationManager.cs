/*
 * Disposable manager that captures elevation asynchronously; the awaited task yields a sequence of
 * DurableIds.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    public interface IElevationManager : IDisposable
    {
        Task<IEnumerable<DurableId>> CaptureElevation();
    }
}
