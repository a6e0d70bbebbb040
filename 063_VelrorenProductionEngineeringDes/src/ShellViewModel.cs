using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Desktop.Views.Shell;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.UI.Ribbon;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>
    /// The shell's view model: it shows the start page (workspace types, recent workspaces and
    /// licences) while the application is in its startup mode, and tells the exit command whether
    /// the shell is disposed.
    /// </summary>
    internal class ShellViewModel : ViewModel
    {
        private readonly Task<IEnumerable<LicensedFeature>> _enumLicensedFeaturesTask;
        private readonly Func<LicensedFeature, CancellationToken, bool> _checkLicenseFunc;
        private StartupViewModel _startupViewModel;

        public ShellViewModel(Task<IEnumerable<LicensedFeature>> enumLicensedFeaturesTask,
            Func<LicensedFeature, CancellationToken, bool> checkLicenseFunc, bool isInStartup)
        {
            _enumLicensedFeaturesTask = enumLicensedFeaturesTask;
            _checkLicenseFunc = checkLicenseFunc;
            IsInStartup = isInStartup;
        }

        public override string Title => Model.StandardDomain.Properties.CoreStrings.Pipesim;

        /// <summary>True once the shell is closed and disposed.</summary>
        public bool Disposed => IsDisposed;

        /// <summary>The start page while the shell is in its startup mode, else null.</summary>
        public StartupViewModel StartupViewModel
        {
            get { return _startupViewModel; }
            private set
            {
                if (_startupViewModel != null)
                    UnregisterContent(_startupViewModel);
                _startupViewModel = value == null ? null : RegisterContent(value);
                OnPropertyChanged(nameof(StartupViewModel));
            }
        }

        public bool IsInStartup
        {
            get { return _startupViewModel != null; }
            set
            {
                if (value == IsInStartup)
                    return;
                StartupViewModel = value ? new StartupViewModel(_enumLicensedFeaturesTask, _checkLicenseFunc) : null;
                OnPropertyChanged(nameof(IsInStartup));
            }
        }

        /// <summary>Updates the ribbon once the shell's window has loaded.</summary>
        public void DelayUpdateRibbon()
        {
            BeginInvoke(() => ServiceDirectory.GetService<IRibbonService>()?.Update(), DispatcherPriority.Loaded);
        }
    }
}
