/*
 * Creates a reader service for a given MFL fluid and remembers the most recently created one.
 * Disposing the factory disposes only that latest service, which releases its change subscription.
 */
namespace Velroren.Production.Engineering.Model.Core
{
    using System;
    using StandardDomain; 

    public class MFLFileReaderServiceFactory: IMFLFileReaderServiceFactory, IDisposable
    {
        private MFLFileReaderService currentService;

        #region IMFLFileReaderServiceFactory Members

        public IMFLFileReaderService GetFluidFileReaderService(MFLFluid mflFluid)
        {
            return currentService = new MFLFileReaderService(mflFluid);
        }

        #endregion IMFLFileReaderServiceFactory Members

        #region IDisposable Members

        public void Dispose()
        {
            if(currentService != null)
            {
                currentService.Dispose();
            }
        }

        #endregion
    }
}
