/*
 * Shows the elevation points feature on the visualization only while both the cluster and
 * elevation points settings are checked. Every update runs on the dispatcher's thread, uninstalls
 * the feature, then reinstalls it when both flags are set. The constructor applies the settings
 * once, and Dispose releases the installer.
 */
using System;
using System.Windows.Threading;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Engineering.GISNetwork.FeatureManagers
{
    public sealed class ElevationPointsFeatureManager : IDisposable
    {
        private readonly IFeatureInstaller _featureInstaller;
        private readonly Dispatcher _currentDispatcher;

        /// <summary>
        /// Creates its own FeatureInstaller over the model and canvas, which Dispose later
        /// disposes.
        /// </summary>
        public ElevationPointsFeatureManager(IModel vizModel, ICanvas canvas, ISettingsModel settingsModel, Dispatcher currentDispatcher)
            : this(new FeatureInstaller(vizModel, canvas),settingsModel, currentDispatcher) { }

        public ElevationPointsFeatureManager(IFeatureInstaller featureInstaller, ISettingsModel settingsModel, Dispatcher currentDispatcher)
        {
            _currentDispatcher = currentDispatcher;
            _featureInstaller = featureInstaller;
            this.UpdateElevationPointsFeature(settingsModel);
        }

        public void UpdateElevationPointsFeature(ISettingsModel settingsModel)
        {
            // Calls from another thread are queued with BeginInvoke and return before the work
            // runs; with no dispatcher the update runs inline on the caller's thread.
            if (_currentDispatcher != null && !_currentDispatcher.CheckAccess())
            {
                _currentDispatcher.BeginInvoke(
                    new Action(() => this.UpdateElevationPointsFeature(settingsModel)));
                return;
            }

            _featureInstaller.UninstallFeature<ElevationPointsFeature>();

            if (settingsModel.IsClusterChecked && settingsModel.IsElevationPointsChecked)
                _featureInstaller.InstallFeature<ElevationPointsFeature>(m => new ElevationPointsFeature((IFeedHost)m));
        }

        public void Dispose()
        {
            _featureInstaller.Dispose();
        }
    }
}
