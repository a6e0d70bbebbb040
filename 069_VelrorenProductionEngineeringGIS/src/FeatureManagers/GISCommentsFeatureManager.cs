/*
 * Shows the comment feature on the visualization only while the GIS comments setting is checked.
 * Every update runs on the dispatcher's thread, uninstalls the feature, then reinstalls it if the
 * flag is set. The constructor applies the settings once, and Dispose releases the installer.
 */
using System;
using System.Windows.Threading;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Engineering.GISNetwork.FeatureManagers
{
    public sealed class GISCommentsFeatureManager : IDisposable
    {
        private readonly IFeatureInstaller _featureInstaller;
        private readonly Dispatcher _currentDispatcher;

        public GISCommentsFeatureManager(IModel vizModel, ICanvas canvas, ISettingsModel settingsModel, Dispatcher currentDispatcher)
            : this(new FeatureInstaller(vizModel, canvas), settingsModel, currentDispatcher) { }

        public GISCommentsFeatureManager(IFeatureInstaller featureInstaller, ISettingsModel settingsModel, Dispatcher currentDispatcher)
        {
            _currentDispatcher = currentDispatcher;
            _featureInstaller = featureInstaller;
            this.UpdateFeature(settingsModel);
        }

        public void UpdateFeature(ISettingsModel settingsModel)
        {
            // Calls from other threads are re-run later through BeginInvoke; a null dispatcher
            // means the update runs at once on the caller's thread.
            if (_currentDispatcher != null && !_currentDispatcher.CheckAccess())
            {
                _currentDispatcher.BeginInvoke(
                    new Action(() => this.UpdateFeature(settingsModel)));
                return;
            }

            // Removing first means an unchecked flag leaves no feature, while a checked one
            // replaces any instance already installed.
            _featureInstaller.UninstallFeature<CommentFeature>();

            if (settingsModel.IsGISCommentsChecked)
                _featureInstaller.InstallFeature<CommentFeature>(m => new CommentFeature((IFeedHost)m));
        }

        public void Dispose()
        {
            _featureInstaller.Dispose();
        }
    }
}
