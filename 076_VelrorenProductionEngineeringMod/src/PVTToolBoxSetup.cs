using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.PVTServicesWrapper;
using Velroren.Production.PVTToolboxWrapper;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
  /// All setup methods for PVTToolbox.
  /// </summary>
  public static class PVTToolboxSetup
  {
    public static readonly object PVTToolBoxLock = new object();
    private static readonly IPackageValidator PackageValidator;

    /// <summary>
    /// To keep track of licensing done for fluid packages
    /// </summary>
    private static readonly HashSet<FluidPackageType> s_licensedPackages = new HashSet<FluidPackageType>();

    static PVTToolboxSetup()
    {
      var isPvtTestModeSetting = Environment.GetEnvironmentVariable("IsPVTTestMode");

      if (isPvtTestModeSetting == null)
      {
        PackageValidator = new PackageValidatorImpl();
      }
      else
      {
        PackageValidator = new PackageValidatorMock();
      }
    }

    /// <summary>Makes the toolbox ready before a fluid is made: the static constructor picks the package validator.</summary>
    public static void Initialize()
    {
    }

    /// <summary>
    /// This method activates a license for a specific fluid package
    /// </summary>
    /// <param name="fluidPackageType">Type of the fluid.</param>
    /// <param name="licensePath">The license path.</param>
    /// <returns>True, if the licence for that fluid package is taken successfully. Otherwise false</returns>
    public static bool ActivateLicense(FluidPackageType fluidPackageType, string licensePath)
    {
      return ActivatePVTToolboxAndSetUpFlashPackage(fluidPackageType, licensePath);
    }

    private static bool s_activatedMultiphaseFlashPackage;

    /// <summary>
    /// Activates the multi-phase flash package (Multiflash).
    /// </summary>
    internal static void ActivateMultiphaseFlashPackage()
    {
      if (s_activatedMultiphaseFlashPackage)
      {
        return;
      }

      // FileNotFoundException may occur at the first entry, followed by another one after the 
      // hack. We want to log the first exception as WARN so that we do not wake up SOA.
      ExecuteWithRetryWithEnvironmentHack(() => ActivateLicenseInPVT(pvtEnumLicensedFunctionality.eLFMultiFlash));
      s_activatedMultiphaseFlashPackage = true;
    }

    /// <summary>
    /// Releases the flash package licenses that are not released earlier.
    /// </summary>
    public static void ReleaseFlashLicenses()
    {
      // FileNotFoundException may occur at the first entry, followed by another one after the 
      // hack. We want to log the first exception as WARN so that we do not wake up SOA.
      ExecuteWithRetryWithEnvironmentHack(ReleaseMultiflashLicense);
      ExecuteWithRetryWithEnvironmentHack(ReleaseSymmetryLicense);
    }

    private static void ReleaseMultiflashLicense()
    {
      ReleaseLicense(FluidPackageType.MULTIFLASH, CoreResourceStrings.MultiflashReleaseLicenseFailure);
    }

    private static void ReleaseSymmetryLicense()
    {
      ReleaseLicense(FluidPackageType.SYMMETRY, CoreResourceStrings.SymmetryReleaseLicenseFailure);
    }

    private static void ReleaseLicense(FluidPackageType fluidPackageType, string failureReason)
    {
      try
      {
        //PVTToolBoxLock should not be used in this function, as this function is called after acquiring PVTToolBoxLock
        var pvtSetupData = new PVTToolboxWrapper.Setup();

        //Release pvtsvr license - this is required, otherwise Multiflash/Symmetry license will not release
        var pvtServiceSetup = new PVTServicesWrapper.Setup(pvtSetupData);
        pvtServiceSetup.ReleaseFlashPackageLicense((int)fluidPackageType.ToPVTFlash());

        // Updating s_licensedPackages as the license has been released 
        if (s_licensedPackages.Contains(fluidPackageType))
        {
          s_licensedPackages.Remove(fluidPackageType);
        }
      }
      catch (OptionUnavailableException e)
      {
        NuLogger.Error(string.Format(failureReason, e.Message), LogCategories.Error);
      }
    }

    private static bool s_activatedSymmetryPackage;

    /// <summary>
    /// Activates the symmetry package (Fluid properties).
    /// </summary>
    private static void ActivateSymmetryPackage()
    {
      if (s_activatedSymmetryPackage)
      {
        return;
      }

      // FileNotFoundException may occur at the first entry, followed by another one after the 
      // hack. We want to log the first exception as WARN so that we do not wake up SOA.
      ExecuteWithRetryWithEnvironmentHack(() => ActivateLicenseInPVT(pvtEnumLicensedFunctionality.eLFPropertyPackage));
      s_activatedSymmetryPackage = true;
    }

    private static bool ActivateLicenseInPVT(pvtEnumLicensedFunctionality eFeature)
    {
      try
      {
        // PVTToolBoxLock should not be used in this function, as this function is called after acquiring PVTToolBoxLock
        var pvtSetupData = new PVTToolboxWrapper.Setup();

        // Initialize pvtsvr
        var pvtServiceSetup = new PVTServicesWrapper.Setup(pvtSetupData);
        pvtServiceSetup.ActivateLicense(eFeature);

        return true;
      }
      catch (OptionUnavailableException e)
      {
        NuLogger.Write("ActivateMultiphaseFlashPackage failed due to:" + e.Message, LogCategories.Error, TraceEventType.Error);
        return false;
      }
    }

    private static void ExecuteWithRetryWithEnvironmentHack(Action action)
    {
      string currentDirectory = null;
      for (int i = 0; i < 2; i++)
      {
        try
        {
          action();
          break;
        }
        catch (FileNotFoundException e)
        {
          // We want to log the first exception as WARN so that we do not wake up SOA, while the second exception should be logged as fatal
          if (i == 0)
          {
            NuLogger.Warn(e.Message);
          }
          else
          {
            NuLogger.Error(e.Message);
          }

          currentDirectory = Directory.GetCurrentDirectory();
          var folderName = ConfigurationManager.AppSettings["PVTLicensePath"] ?? @"Application\bin";
          var applicationDirectory = ApplicationDirectoryLocator.GetApplicationDirectory();
          var executablePath = Path.Combine(applicationDirectory, folderName);
          Directory.SetCurrentDirectory(executablePath);
        }
      }

      // Restoring back the current directory so as to not cause side effects
      if (currentDirectory != null)
      {
        Directory.SetCurrentDirectory(currentDirectory);
      }
    }

    /// <summary>
    /// Activates the PVT toolbox and sets up flash package.
    /// </summary>
    /// <param name="fluidPackageType">Type of the fluid.</param>
    /// <param name="licensePath">The license path.</param>
    /// <returns>True, if the toolbox is activated and the package is setup successfully; otherwise false</returns>
    public static bool ActivatePVTToolboxAndSetUpFlashPackage(FluidPackageType fluidPackageType, string licensePath = null)
    {
      if (!Model.IsCompositionalSupportEnabled)
      {
        return false;
      }

      bool licenseActivationStatus;
      lock (PVTToolBoxLock)
      {
        ActivateMultiphaseFlashPackage();
        ActivateSymmetryPackage();

        if (fluidPackageType == FluidPackageType.SYMMETRY && !ActivateSymmetryLicenseIfRequired(fluidPackageType))
        {
          return false;
        }

        licenseActivationStatus = PackageValidator.TryValidateFluidPackage(s_licensedPackages, fluidPackageType, licensePath);
      }

      return licenseActivationStatus;
    }

    public static bool ActivateSymmetryLicenseIfRequired(FluidPackageType fluidPackageType)
    {
      if (s_licensedPackages.Contains(fluidPackageType))
      {
        return true;
      }

      return ActivateLicenseInPVT(pvtEnumLicensedFunctionality.eLFFluidProperties);
    }
  }
}
