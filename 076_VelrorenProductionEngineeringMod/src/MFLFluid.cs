/*
 * Adds the behaviour of a fluid read from an MFL file. It reports its model type as MFL, fills
 * default emulsion settings on a fresh create, and joins validation only when the model's fluid
 * type is MFL. GetErrorReport gets the file reader service from ServiceDirectory and keeps the
 * report it produced, reading again only when the file name changes. Flash and ExportToGFA each
 * load the fluid through a file-reading path and run the PVT toolbox under the shared
 * PVTToolBoxLock, so toolbox calls from different fluids do not overlap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using Velroren.Production.Engineering.Model.Core;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Velroren.Production.PVTServicesWrapper;
using Velroren.Production.PVTToolboxWrapper;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class MFLFluid : FileBasedFluid, IFlashFluid, IFluidViscosityProperties, IMFLFluid
    {
        /// <summary>
        /// The report from the last file read, paired with the file name below that records which
        /// file it belongs to.
        /// </summary>
        ErrorReport m_mflReportError;
        private string m_lastFilenameReadForMFLReport;

        public override FluidMode FluidModelType
        {
            get { return FluidMode.fluidMFL; }
        }

        public override bool AllowOverride()
        {
            return true;
        }

        internal ErrorReport GetErrorReport()
        {
            // Rebuilds when nothing is cached yet or the file name has changed. With a report kept
            // for A.mfl and FluidFileName now B.mfl, the names differ, so a new service reads
            // B.mfl and its report replaces the old one.
            if (this.m_mflReportError == null || this.m_lastFilenameReadForMFLReport != this.FluidFileName)
            {
                var mflFileReaderServiceFactory = ServiceDirectory.GetService<IMFLFileReaderServiceFactory>();

                // Here, the MFLFileReaderService is mostly used as a container for the report error.
                using (var mflFileReaderService = mflFileReaderServiceFactory.GetFluidFileReaderService(this))
                {
                    // The report is taken before the using block disposes the service, so the kept
                    // report outlives its service.
                    this.m_mflReportError = mflFileReaderService.ErrorReport;
                }
                this.m_lastFilenameReadForMFLReport = this.FluidFileName;
            }

            return this.m_mflReportError;
        }

        /// <summary>
        /// The validator's check of the fluid as its properties now stand: the report of reading the
        /// fluid's file, which GetErrorReport keeps for the current file name.
        /// </summary>
        internal ErrorReport TestAddingCO2FluidWithCurrentPropertyValue()
        {
            return GetErrorReport();
        }

        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);
            // Defaults are written only on a fresh create, while a clone keeps the values copied
            // from its source. These numbers match the DefaultValue attributes, and setting
            // KendallMonroe through its property also notifies Fluid.
            if (isCreate && !isClone)
            {
                LiquidViscosityCalc = EmulsionViscosityMethod.KendallMonroe;
                UserWatercutCutOff = 0.6;
                VandUserk1 = 2.5;
                VandUserk2 = 0.609;
                Richardsonkoiw = 3.8;
                Richardsonkwio = 6.6;
                EmulsionData = EmulsionCollectionAccessor.GetFacadeAccessor(this.FacadeAccessor.Host).Create(DataSource);
            }
        }

        private void LiquidViscosityCalcChangeRelatedPropsUpdaterSetUp(object oldValue)
        {
            Fluid.LiquidViscosityCalcChanged(this);
        }

        #region Validation

        public override bool IsValidationContextItem()
        {
            // Decided by the model's selected fluid type rather than this object's FluidModelType,
            // so an MFL fluid in a model set to another type stays out of validation.
            return Model.FluidType == FluidMode.fluidMFL;
        }

        internal override string GetValidationPath()
        {
            return MFLFluidGroupValidationScopeProvider.GetFluidValidationPath(this);
        }

        #endregion Validation

        public Velroren.Production.PVTServicesWrapper.FlashResults Flash(double pressure, double temperature)
        {
            Velroren.Production.PVTServicesWrapper.FlashResults flashResult = null;
            var mflFileReaderServiceFactory = ServiceDirectory.GetService<IMFLFileReaderServiceFactory>();

            Velroren.Production.PVTServicesWrapper.CompositionalFluid fluid;
            using (var mflFileReaderService = mflFileReaderServiceFactory.GetFluidFileReaderService(this))
            {
                fluid = null; // To avoid warnings.

                // Only the fluid object is taken from the service, which is disposed at the end of
                // the using block before the flash runs.
                Interlocked.Exchange(ref fluid, mflFileReaderService.PVTServicesWrapperFluid);
            }

            // When no fluid was read, the flash is skipped and null is returned.
            if (fluid != null)
            {
                lock (PVTToolboxSetup.PVTToolBoxLock)
                {
                    try
                    {
                        Velroren.Production.PVTToolboxWrapper.Flash flash = new Velroren.Production.PVTToolboxWrapper.Flash {FlashToUse = pvtEnumFlash.pvtFlash_D_PS};
                        Velroren.Production.PVTServicesWrapper.Flash wrapperFlash = new Velroren.Production.PVTServicesWrapper.Flash(flash);
                        flashResult = wrapperFlash.PTFlash(fluid, pressure, temperature);

                        ErrorReport logestableReportError = flashResult.PVTToolboxWrapperFlashResults.errorReport;
                        // Errors reported by the toolbox are logged under a message naming this
                        // fluid. An exception is written to NuLogger instead of thrown, and
                        // flashResult is then returned as it stands, null if PTFlash itself threw.
                        LogErrorReport(logestableReportError, string.Format(CoreResourceStrings.FlashPVTToolboxErrorMessage, Name), null, true, false);
                    }
                    catch (Exception exception)
                    {
                        NuLogger.Write(string.Format(CoreResourceStrings.FlashExceptionMessage, Name, exception.Message),
                            LogCategories.All, System.Diagnostics.TraceEventType.Error);
                    }
                }
            }

            return flashResult;
        }

        public string ExportToGFA(out List<string> errorMessages)
        {
            errorMessages = new List<string>();

            // If the multiflash package cannot be activated, null is returned with an empty
            // message list, which callers can tell apart from an export that produced an empty
            // string.
            if (!PVTToolboxSetup.ActivatePVTToolboxAndSetUpFlashPackage(FluidPackageType.MULTIFLASH, null))
            {
                return null;
            }

            lock (PVTToolboxSetup.PVTToolBoxLock)
            {
                string stringGFA = string.Empty;
                ErrorReport error;
                Velroren.Production.PVTServicesWrapper.CompositionalFluid fluidWrapper = FluidViewExtensions.ReadMFLFLuid(this, out error);
                Velroren.Production.PVTToolboxWrapper.CompositionalFluid pvtToolboxFluid = fluidWrapper.PVTToolboxWrapperCompositionalFluid;
                // With no toolbox fluid, the empty string is returned with no messages.
                if (pvtToolboxFluid != null)
                {
                    // A read error skips the export, and its messages are gathered below from the
                    // same error variable.
                    if (!error.ErrorOccurred())
                    {
                        error = pvtToolboxFluid.ExportToGFA(out stringGFA);
                        if (!error.ErrorOccurred())
                        {
                            // Only CRLF pairs are removed, so "a\r\nb" becomes "ab" while a lone
                            // "\n" stays.
                            stringGFA = stringGFA.Replace("\r\n", string.Empty);
                        }
                    }

                    if (error.ErrorOccurred())
                    {
                        errorMessages.AddRange(error.GetErrors().Select(x => x.message));
                    }
                }

                return stringGFA;
            }
        }
    }
}
