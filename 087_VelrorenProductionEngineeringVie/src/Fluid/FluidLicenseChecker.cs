/*
 * Runs license queries against LicenseManager on background tasks, started at construction and on
 * each CheckLicense call, and exposes the outcomes as properties. The base package check always
 * runs. The hydrate, asphaltene and wax checks start only when the model's fluid package is
 * MULTIFLASH. Reading the three add-on properties waits for those tasks once per CheckLicense call
 * and then caches the flags until the next call resets them.
 */
using System.Threading.Tasks;

using Velroren.Ocean.Avocet.Licensing;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Fluid
{
    internal class FluidLicenseChecker
    {
        #region Fields

        /// <summary>
        /// FluidPackage is read when checks start and again when the add-on flags are first
        /// resolved.
        /// </summary>
        private readonly Model.StandardDomain.Model _model;

        private bool _isHydrateLicenseValid;
        private bool _isAsphalteneLicenseValid;
        private bool _isWaxLicenseValid;
        /// <summary>
        /// Set once the add-on flags have been resolved since the last reset, so later property
        /// reads skip waiting on the tasks.
        /// </summary>
        private bool _isAdditionalLicenseCheckDone;

        /// <summary>
        /// Each task returns LicenseIsValid for one feature name.
        /// </summary>
        private Task<bool> _fluidPackageLicenseCheckTask;
        private Task<bool> _hydrateLicenseCheckTask;
        private Task<bool> _asphalteneLicenseCheckTask;
        private Task<bool> _waxLicenseCheckTask;

        #endregion

        #region Constructor

        public FluidLicenseChecker(Model.StandardDomain.Model model)
        {
            _model = model;
            // Starting the checks here lets them run while the caller does other work, so the
            // property reads may find them already finished.
            CheckLicense();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Result blocks the calling thread until the package check task completes.
        /// </summary>
        public bool IsFluidPackageLicenseValid => _fluidPackageLicenseCheckTask.Result;

        public bool IsHydrateLicenseValid
        {
            get
            {
                // The first read after CheckLicense resolves all three flags together, and later
                // reads return the cached values.
                CheckMultiFlashLicenseTasksResult();
                return _isHydrateLicenseValid;
            }
        }

        public bool IsAsphalteneLicenseValid
        {
            get
            {
                CheckMultiFlashLicenseTasksResult();
                return _isAsphalteneLicenseValid;
            }
        }

        public bool IsWaxLicenseValid
        {
            get
            {
                CheckMultiFlashLicenseTasksResult();
                return _isWaxLicenseValid;
            }
        }

        #endregion

        #region Public Methods

        public void CheckLicense()
        {
            // The reset has to come before new tasks start, or the flags cached for a previous
            // package would still be returned.
            ResetFlags();
            StartPackageLicenseCheckTask(_model.FluidPackage);

            if (_model.FluidPackage == FluidPackageType.MULTIFLASH)
            {
                StartMultiFlashLicenseCheckTasks();
            }
        }

        #endregion

        #region Private Methods

        private void ResetFlags()
        {
            _isAdditionalLicenseCheckDone = false;
            _isAsphalteneLicenseValid = false;
            _isHydrateLicenseValid = false;
            _isWaxLicenseValid = false;
        }

        private void StartPackageLicenseCheckTask(FluidPackageType fluidPackageType)
        {
            // The package type is captured as a parameter, so a later change to the model does not
            // alter the feature this task checks.
            _fluidPackageLicenseCheckTask = Task.Factory.StartNew(() =>
                LicenseManager.Instance.LicenseIsValid(GetPackageLicenseFeatureName(fluidPackageType)));
        }

        private static string GetPackageLicenseFeatureName(FluidPackageType fluidPackage)
        {
            switch (fluidPackage)
            {
                // PTSI and NON_IDEAL_GAS_PR share the same toolbox base feature.
                case FluidPackageType.PTSI:
                case FluidPackageType.NON_IDEAL_GAS_PR:
                    return LicenseHelper.PVTToolboxBaseLicenseFeature;
                case FluidPackageType.SYMMETRY:
                    return LicenseHelper.SymmetryPVTFeature;
                case FluidPackageType.MULTIFLASH:
                    return LicenseHelper.MultiflashBaseLicenseFeature;
                default:
                    return string.Empty;
            }
        }

        private void StartMultiFlashLicenseCheckTasks()
        {
            // The three add-on queries run concurrently rather than one after another.
            _hydrateLicenseCheckTask = Task.Factory.StartNew(() => LicenseManager.Instance.LicenseIsValid(LicenseHelper.MultiflashHydratesLicenseFeature));
            _asphalteneLicenseCheckTask = Task.Factory.StartNew(() => LicenseManager.Instance.LicenseIsValid(LicenseHelper.MultiflashAsphalteneLicenseFeature));
            _waxLicenseCheckTask = Task.Factory.StartNew(() => LicenseManager.Instance.LicenseIsValid(LicenseHelper.MultiflashWaxLicenseFeature));
        }

        private void CheckMultiFlashLicenseTasksResult()
        {
            if (_isAdditionalLicenseCheckDone)
            {
                return;
            }

            if (_model.FluidPackage == FluidPackageType.MULTIFLASH)
            {
                // Each Result waits in turn, so the total wait is set by the slowest of the three
                // tasks.
                _isHydrateLicenseValid = _hydrateLicenseCheckTask.Result;
                _isAsphalteneLicenseValid = _asphalteneLicenseCheckTask.Result;
                _isWaxLicenseValid = _waxLicenseCheckTask.Result;
            }

            if (_model.FluidPackage == FluidPackageType.SYMMETRY)
            {
                // For SYMMETRY all three add-ons count as licensed without a query. Other
                // non-MULTIFLASH packages keep the false values from ResetFlags.
                _isHydrateLicenseValid = true;
                _isAsphalteneLicenseValid = true;
                _isWaxLicenseValid = true;
            }

            _isAdditionalLicenseCheckDone = true;
        }
        #endregion
    }
}
