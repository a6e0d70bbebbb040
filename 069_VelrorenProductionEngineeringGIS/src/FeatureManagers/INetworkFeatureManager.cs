/*
 * Disposable controller for network map features. It toggles label and internal-node visibility.
 * Its Update calls either switch a feature by an install flag or refresh it from an
 * ISettingsModel, and UpdateColorLegendFeature comes in both forms.
 */
using System;

namespace Velroren.Production.Engineering.GISNetwork.FeatureManagers
{
    public interface INetworkFeatureManager : IDisposable
    {
        void SetNodeLabelVisiblity( bool isNodeLabelVisible );

        void SetConnectionLabelVisiblity( bool isConnectionLabelVisible );

        void SetInternalNodesVisibility( bool isInternalNodesVisible );

        void UpdateAnnotationFeature( bool install, ISettingsModel settingsModel );

        void UpdateColorLegendFeature( bool install );

        void UpdateImageFeature( bool install );

        void UpdateColorLegendFeature( ISettingsModel settingsModel );

        void UpdateConnectionFeature( ISettingsModel settingsModel );

        void UpdateNetworkFeatures( ISettingsModel settingsModel );
    }
}
