/*
 * Creates a reader service for a given fluid; the factory itself is also disposable.
 */
using System;

namespace Velroren.Production.Engineering.Model.Core
{
    public interface IMFLFileReaderServiceFactory: IDisposable
    {
        IMFLFileReaderService GetFluidFileReaderService(Velroren.Production.Engineering.Model.StandardDomain.MFLFluid mflFluid);
    }
}
