/*
 * Exposes a wrapped compositional fluid and an error report, and is disposable, so callers release
 * it after use.
 */
using System;
using Velroren.Production.PVTServicesWrapper;
using Velroren.Production.PVTToolboxWrapper;

namespace Velroren.Production.Engineering.Model.Core
{
    public interface IMFLFileReaderService : IDisposable
    {
        PVTServicesWrapper.CompositionalFluid PVTServicesWrapperFluid { get; }
        ErrorReport ErrorReport { get; }
    }
}
