namespace Velroren.Production.Engineering.Model.Core
{
    using System;

    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.PVTServicesWrapper;
    using Velroren.Production.PVTToolboxWrapper;

    /// <summary>
    ///  Contract for the MFL file reader service
    /// </summary>
    internal partial class MFLFileReaderService : IMFLFileReaderService, IDisposable
    {
        private readonly MFLFluid mflFluid;
        private ISubscription subscription;
        private PVTServicesWrapper.CompositionalFluid currentCompositionalFluid;
        private ErrorReport currentErrorReport;
        private INuTransaction myTransaction;
        private readonly object myInstanceLock = new Object();

        // Nothing is read once the MFL fluid is gone (deleted, or its workspace closed).
        private bool IsInvalidCalc => mflFluid == null || !mflFluid.IsGood;

        /// <summary>
        /// Initializes a new instance of the <see cref="MFLFileReaderService" /> class.
        /// </summary>
        public MFLFileReaderService(MFLFluid mflFluid)
        {
            this.mflFluid = mflFluid;
            CurrentCalculation();

            // Listen for properties changes on the MFLFluidflsh's MFL File ref and 
            // if so tell the service to react to those changes.
            this.subscription = new DomainObjectChangingSubscription(mflFluid, FileProperties_DomainObjectChanging);

        }

        /// <summary>
        /// Gets the compositional fluid read from the MFL file.
        /// </summary>
        public PVTServicesWrapper.CompositionalFluid PVTServicesWrapperFluid
        {
            get
            {
                if (IsInvalidCalc)
                {
                    return null;
                }

                lock (myInstanceLock)
                {
                    if (currentCompositionalFluid == null)
                    {
                        CurrentCalculation();
                    }
                }

                return currentCompositionalFluid;
            }
        }

        /// <summary>
        /// Gets the error reporting class from the PVTToolBox
        /// </summary>
        public ErrorReport ErrorReport
        {
            get
            {
                if (IsInvalidCalc)
                {
                    return null;
                }

                lock (myInstanceLock)
                {
                    if (currentErrorReport == null)
                    {
                        CurrentCalculation();
                    }
                }
                return currentErrorReport;
            }
        }

        private void CurrentCalculation()
        {
            currentCompositionalFluid = null;
            currentErrorReport = new ErrorReport();

            lock(PVTToolboxSetup.PVTToolBoxLock)
            {
                if(!PVTToolboxSetup.ActivatePVTToolboxAndSetUpFlashPackage(FluidPackageType.MULTIFLASH))
                {
                    return;
                }

                currentCompositionalFluid = mflFluid.ReadMFLFLuid(out currentErrorReport);
            }
        }
       
        #region IDisposable Members

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            if (subscription != null)
            {
                subscription.Dispose();
                subscription = null;
            }
        }

       
        #endregion

        /// <summary>
        /// Resets the PVT wrapper service for the file reader when the MFL filename is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="DomainObjectChangeEventArgs" /> instance containing the event data.</param>
        private void FileProperties_DomainObjectChanging(Object sender, DomainObjectChangeEventArgs args)
        {
            myTransaction = args.Transaction;

            // Erase the old PVT wrapper service so it can generate a new one
            currentCompositionalFluid = null;
            currentErrorReport = null;
        }
    }
}
