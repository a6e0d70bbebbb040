/*
 * Decides whether a fluid package can be used by asking the PVT toolbox wrapper to set up the
 * matching flash package. Successes are cached in a set the caller supplies, so a later call for
 * the same type returns at once. The setup directory is the license path when one is given,
 * otherwise a directory chosen per package type under the application directory. Setup reports and
 * three specific exceptions are logged, and a failed setup just yields false. A small extension
 * method writes each message of an error report to the log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.PVTToolboxWrapper;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class PackageValidatorImpl : IPackageValidator
    {
        #region IPackageVailidator

        public bool TryValidateFluidPackage(HashSet<FluidPackageType> validatedFluidPackageTypeHash, FluidPackageType fluidPackageType, string licensePath)
        {
            // Only successful types are ever added, so a type that failed is tried again on every
            // call.
            if (validatedFluidPackageTypeHash.Contains(fluidPackageType)) { return true; }

            string directoryPath;
            // Only null selects the per-type default; an empty license path is passed to setup
            // unchanged.
            if (licensePath == null)
            {
                string fpDirectoryPath = ApplicationDirectoryLocator.GetApplicationDirectory();

                switch (fluidPackageType)
                {
                    // E300 is given an empty directory, not one under the application directory.
                    case FluidPackageType.E300: directoryPath = string.Empty; break;
                    case FluidPackageType.GERG: directoryPath = System.IO.Path.Combine(fpDirectoryPath, "Lib-PVTE300"); break;
                    case FluidPackageType.SYMMETRY: directoryPath = fpDirectoryPath; break;
                    case FluidPackageType.MULTIFLASH: directoryPath = fpDirectoryPath; break;
                    // An unlisted package type throws instead of returning false.
                    default: throw new NotSupportedException("could not find path for fluid package type:");
                }
            }
            else
            {
                directoryPath = licensePath;
            }

            if (TrySetupFlashPackage(fluidPackageType.ToPVTFlash(), directoryPath))
            {
                validatedFluidPackageTypeHash.Add(fluidPackageType);
                return true;
            }
            else { return false; }
        }

        /// <summary>
        /// Returns true only when setup neither throws nor reports an error.
        /// </summary>
        static bool TrySetupFlashPackage(pvtEnumFlash flashPackageType, string licensePath)
        {
            bool retValue = false;
            var setup = new Setup();
            try
            {
                var report = setup.SetupFlashPackage(flashPackageType, licensePath);
                // The report is logged before it is checked, so warnings are also written when
                // setup succeeds.
                report.LogErrorReport();
                if (!report.ErrorOccurred())
                {
                    retValue = true;
                }
            }
            catch (OptionUnavailableException ex)
            {
                NuLogger.Write(Strings.PackageValidatorImpl_TrySetupFlashPackage_and_ + ex.Message, Logger.LogCategories.None, TraceEventType.Error);
            }
            catch (ComponentLibraryDoesNotExistException ex)
            {
                NuLogger.Write(Strings.PackageValidatorImpl_TrySetupFlashPackage_and_ + ex.Message, Logger.LogCategories.None, TraceEventType.Error);
            }
            catch (ComponentLibraryAlreadyExistsException ex)
            {
                NuLogger.Write(Strings.PackageValidatorImpl_TrySetupFlashPackage_and_ + ex.Message, Logger.LogCategories.None, TraceEventType.Error);
            }

            return retValue;
        }

        #endregion IPackageVailidator
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    internal static class ErrorReportLogging
    {
        /// <summary>Writes each message of the PVT report to the log, errors as errors and the rest as warnings.</summary>
        internal static void LogErrorReport(this ErrorReport report)
        {
            foreach (Message item in report.GetAll())
            {
                NuLogger.Write(item.message, Infrastructure.Logger.LogCategories.Diagnostic, item.type == pvtEnumErrorType.pvtERRORTYPE_ERROR ? TraceEventType.Error : TraceEventType.Warning);
            }
        }
    }
}
