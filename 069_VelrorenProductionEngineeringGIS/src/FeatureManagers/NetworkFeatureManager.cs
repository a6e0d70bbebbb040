/*
 * Installs and swaps visualization features on a canvas according to user settings and exposes
 * label and node visibility switches. Each update first uninstalls the feature kinds it handles,
 * then installs the clustered or schematic variant chosen by IsClusterChecked. The installed node
 * and connection features are kept in fields that the visibility setters write to. Updates are
 * marshalled onto the given dispatcher: a call from another thread is queued and returns at once,
 * and the queued copy does the work. The constructor applies the initial settings, and Dispose
 * disposes the feature installer.
 */
using System;
using System.Windows.Threading;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Impl;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.GISNetwork.Managers;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
namespace Velroren.Production.Engineering.GISNetwork.FeatureManagers
{
    /// <summary>
    /// Manages installing, uninstalling and changing network features.
    /// These manager functions will take the given settings and apply them as necesary.
    /// </summary>
    public sealed class NetworkFeatureManager : INetworkFeatureManager, IDisposable
    {
        /// <summary>
        /// Performs every install and uninstall, and is disposed by Dispose.
        /// </summary>
        private readonly IFeatureInstaller _featureInstaller;

        // Node Label Visibility Handler
        private ILabelFeature _nodeLabelFeature;

        // Connection Label Visibility Handler
        private ILabelNodesFeature _nodeLabelNodesFeature;
        /// <summary>
        /// Passed to each LegendFeature that gets installed.
        /// </summary>
        private ICanvas _canvas;

        /// <summary>
        /// Null whenever the annotation feature is not installed; UpdateNetworkFeatures uses that
        /// to decide whether to push the clustering flag to its renderer.
        /// </summary>
        private AnnotationFeature _annotationFeature;
        /// <summary>
        /// A null dispatcher makes every update run inline on the calling thread.
        /// </summary>
        private Dispatcher _currentDispatcher;
        private readonly IGISStateManager _stateManager;

        /// <summary>
        /// Builds a FeatureInstaller over the visual model and canvas and delegates to the other
        /// constructor.
        /// </summary>
        public NetworkFeatureManager(IModel vizModel, ICanvas canvas, ISettingsModel settingsModel, IGISStateManager stateManager, Dispatcher currentDispatcher) : this(new FeatureInstaller(vizModel, canvas), settingsModel, stateManager, canvas, currentDispatcher)
        {
        }

        public NetworkFeatureManager(IFeatureInstaller featureInstaller, ISettingsModel settingsModel, IGISStateManager stateManager, ICanvas canvas, Dispatcher currentDispatcher)
        {
            this._featureInstaller = featureInstaller;
            this._stateManager = stateManager;
            this._canvas = canvas;
            this._currentDispatcher = currentDispatcher;
            // Installs node and connection features right away. If the constructor runs off the
            // dispatcher thread this is only queued, and the visibility setters depend on the
            // feature fields it assigns.
            this.UpdateNetworkFeatures(settingsModel);
        }

        public void Dispose()
        {
            _featureInstaller.Dispose();
        }

        /// <summary>
        /// Set the label of nodes to be visible or hidden
        /// </summary>
        /// <param name="isNodeLabelVisible">true if visible</param>
        public void SetNodeLabelVisiblity(bool isNodeLabelVisible)
        {
            // Writes to the node feature most recently installed by UpdateNodeFeature, and is not
            // dispatched, so it runs on the calling thread.
            _nodeLabelFeature.Render.IsLabelVisible = isNodeLabelVisible;
        }

        /// <summary>
        /// Set the label of connections to be visible or hidden
        /// </summary>
        /// <param name="isConnectionLabelVisible">true if visible</param>
        public void SetConnectionLabelVisiblity(bool isConnectionLabelVisible)
        {
            // This setter and SetInternalNodesVisibility both target the connection feature stored
            // by UpdateConnectionFeature, whichever of its two variants is installed.
            _nodeLabelNodesFeature.Render.IsLabelVisible = isConnectionLabelVisible;
        }

        /// <summary>
        /// Set the visibility of internal nodes
        /// </summary>
        /// <param name="isInternalNodesVisible">true if visible</param>
        public void SetInternalNodesVisibility(bool isInternalNodesVisible)
        {
            _nodeLabelNodesFeature.Render.IsInternalNodesVisible = isInternalNodesVisible;
        }

        /// <summary>
        /// Update the visibility of the annotation feature (this feature contains the cluster background shape)
        /// </summary>
        /// <param name="install"> If the user wants to view the visibility</param>
        /// <param name="settingsModel"> The settings </param>
        public void UpdateAnnotationFeature(bool install, ISettingsModel settingsModel)
        {
            // When DispatchCall returns false, the same call with the same arguments has been
            // queued on the dispatcher, so this invocation stops here.
            if (!this.DispatchCall(() => { UpdateAnnotationFeature(install, settingsModel); }))
            { return; }

            // Always uninstalling first means that install true replaces any existing annotation
            // feature, and install false only removes it.
            this._featureInstaller.UninstallFeature<AnnotationFeature>();

            if (install)
            {
                this._annotationFeature = this._featureInstaller.InstallFeature(
                    new VisualizationFeatureFactory<AnnotationFeature>(m => new AnnotationFeature(m)));
                // The new renderer starts with the current clustering flag, and later changes
                // reach it through UpdateNetworkFeatures.
                this._annotationFeature.Renderer.IsClusterChecked = settingsModel.IsClusterChecked;
            }
            else this._annotationFeature = null;
        }

        /// <summary>
        /// Update the color legend feature and set the visibility
        /// </summary>
        /// <param name="install">Install the feature</param>
        public void UpdateColorLegendFeature(bool install)
        {
            if (!this.DispatchCall(() => { UpdateColorLegendFeature(install); }))
            { return; }

            if (install)
            {
                // The factory lambda builds the feature from the model argument m plus the stored
                // canvas.
                this._featureInstaller.InstallFeature(new VisualizationFeatureFactory<LegendFeature>(m => new LegendFeature(m, this._canvas)));
            }
            else
            {
                this._featureInstaller.UninstallFeature<LegendFeature>();
            }
        }
        /// <summary>
        /// Update the image feature and set the visibility
        /// </summary>
        /// <param name="install">Install the feature</param>
        public void UpdateImageFeature(bool install)
        {
            if (!this.DispatchCall(() => { UpdateImageFeature(install); }))
            { return; }

            if (install)
            {
                this._featureInstaller.InstallFeature(new VisualizationFeatureFactory<ImageFeature>(m => new ImageFeature(m)));
            }
            else
            {
                this._featureInstaller.UninstallFeature<ImageFeature>();
            }
        }

        /// <summary>
        /// Update the color legend feature and set the visibility
        /// </summary>
        /// <param name="settingsModel">The settings</param>
        public void UpdateColorLegendFeature(ISettingsModel settingsModel)
        {
            if (!this.DispatchCall(() => { UpdateColorLegendFeature(settingsModel); }))
            { return; }

            // This overload removes any legend first and reinstalls it only when the result
            // gradient is enabled, so the legend follows that setting either way.
            this._featureInstaller.UninstallFeature<LegendFeature>();

            if (settingsModel.IsResultGradientChecked)
            {
                this._featureInstaller.InstallFeature(new VisualizationFeatureFactory<LegendFeature>(m => new LegendFeature(m, this._canvas)));
            }
        }

        public void UpdateConnectionFeature(ISettingsModel settingsModel)
        {
            if (!this.DispatchCall(() => { UpdateConnectionFeature(settingsModel); }))
            { return; }

            // Removes both variants so that only the one chosen below remains, whichever mode was
            // active before.
            _featureInstaller.UninstallFeature<ClusteredConnectionFeature>();
            _featureInstaller.UninstallFeature<SchematicConnectionFeature>();
            if (settingsModel.IsClusterChecked)
            {
                // The settings object is captured by the factory lambda, so its flags are read
                // when the installer invokes the factory.
                _nodeLabelNodesFeature = this._featureInstaller.InstallFeature(
                    new VisualizationFeatureFactory<ClusteredConnectionFeature>(m => new ClusteredConnectionFeature(
                        m,
                        settingsModel.IsGISNodesChecked,
                        settingsModel.IsResultGradientChecked,
                        settingsModel.IsConnectionLabelsChecked)));
            }
            else
            {
                _nodeLabelNodesFeature = this._featureInstaller.InstallFeature(
                    new VisualizationFeatureFactory<SchematicConnectionFeature>(m => new SchematicConnectionFeature(
                        m,
                        settingsModel.IsGISNodesChecked,
                        settingsModel.IsResultGradientChecked,
                        settingsModel.IsConnectionLabelsChecked)));
            }


            // With GIS nodes hidden, the state manager is told to go to its default state if it is
            // inserting or deleting a node.
            if (!settingsModel.IsGISNodesChecked)
            {
                _stateManager.GoToDefaultStateIfInsertOrDeleteNode();
            }
        }

        /// <summary>
        /// Update/Install/Uninstall features based upon user settings
        /// </summary>
        /// <param name="settingsModel">Settings to be applied</param>
        public void UpdateNetworkFeatures(ISettingsModel settingsModel)
        {
            if (!this.DispatchCall(() => { UpdateNetworkFeatures(settingsModel); }))
            { return; }

            // Node features go in before connection features; then the annotation renderer and the
            // state manager receive the clustering flag.
            this.UpdateNodeFeature(settingsModel);
            this.UpdateConnectionFeature(settingsModel);

            if (this._annotationFeature != null)
                this._annotationFeature.Renderer.IsClusterChecked = settingsModel.IsClusterChecked;

            this._stateManager.SwitchClusteringMode(settingsModel.IsClusterChecked);
        }
        public void ReinstallFeatures(ISettingsModel settingsModel)
        {
            // Not dispatched itself; each called update dispatches on its own, so from another
            // thread the three are queued as separate calls in this order.
            this.UpdateNodeFeature(settingsModel);
            this.UpdateConnectionFeature(settingsModel);
            this.UpdateColorLegendFeature(settingsModel);
        }

        private bool DispatchCall(Action method)
        {
            var dispatcher = _currentDispatcher;
            // Returns true when there is no dispatcher or the caller already has access; otherwise
            // it queues the action with BeginInvoke and returns false. The queued action calls the
            // same method again on the dispatcher thread, where this check then passes.
            if (dispatcher != null && !dispatcher.CheckAccess())
            {
                dispatcher.BeginInvoke(method);
                return false;
            }
            return true;
        }

        private void UpdateNodeFeature(ISettingsModel settingsModel)
        {
            if (!this.DispatchCall(() => { UpdateNodeFeature(settingsModel); }))
            { return; }

            // Both node variants are removed before one is installed, as in
            // UpdateConnectionFeature, and the result is kept for SetNodeLabelVisiblity.
            _featureInstaller.UninstallFeature<SchematicNodeFeature>();
            _featureInstaller.UninstallFeature<ClusteredNodeFeature>();
            if (settingsModel.IsClusterChecked)
            {
                _nodeLabelFeature = this._featureInstaller.InstallFeature(
                    new VisualizationFeatureFactory<ClusteredNodeFeature>(m => new ClusteredNodeFeature(
                        m,
                        settingsModel.IsNodeLabelsChecked)));
            }
            else
            {
                _nodeLabelFeature = this._featureInstaller.InstallFeature(
                    new VisualizationFeatureFactory<SchematicNodeFeature>(m => new SchematicNodeFeature(
                        m,
                        settingsModel.IsNodeLabelsChecked)));
            }
        }
    }
}
