/*
 * Factory for the GIS module's managers. Each manager is built only from the collaborators passed
 * to its method. The annotation result, elevation, relocate and view-port managers returned here
 * are IDisposable, so the caller owns them and must dispose them.
 */
using System;

using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GISNetwork.FeatureManagers;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    public interface IGISManagerFactory
    {
        /// <summary>
        /// Takes the same parameters, in the same order, as CreateFlowDirectionDisplayManager. That
        /// includes the ProfileResultEntry stream, which CreateProfileResultDisplayManager also
        /// takes.
        /// </summary>
        IAnnotationResultDisplayManager CreateAnnotationResultDisplayManager( IObservable<ProfileResultEntry> data, IStateService stateService, IPresentationService presentationService, INetworkFeatureManager networkFeatureManager, IVisualDictionary visualDictionary, ISettingsModel settingsModel, Network network, GeographicEventStream eventStream );

        INodeLablesManager CreateNodeLabelsManager( ISettingsModel settingsModel, INetworkFeatureManager networkFeatureManager );

        /// <summary>
        /// The elevation, relocate and well layout sync managers are the ones given an IDispatcher.
        /// </summary>
        IElevationManager CreateElevationManager( Network network, ISettingsModel settingsModel, IPresentationService presentationService, IDispatcher currentDispatcher );

        IProfileResultDisplayManager CreateProfileResultDisplayManager( IObservable<ProfileResultEntry> data, ISettingsModel settingsModel, IVisualDictionary visualDictionary, INetworkFeatureManager networkFeatureManager );

        IRelocateNetworkManager CreateRelocateNetworkManager( IPresentationService presentationService, Network network, ISettingsModel settingsModel, ICanvas canvas, IViewService viewService, IDispatcher dispatcher );

        IViewPortManager CreateViewPortManager( Network network, ICanvas canvas, ISettingsModel settingsModel, IPresentationService presentationService, IWellLayoutSyncService wellLayoutSyncService, IStateService stateService );

        /// <summary>
        /// The only method here without an ISettingsModel parameter.
        /// </summary>
        IGeographicalWellLayoutSyncManager CreateWellLayoutSyncManager( IDispatcher dispatcher, IViewService viewService, IWellLayoutSyncService wellLayoutSyncService, IRelocateLogicalToGeographical relocateLogicalToGeographical );

        IFlowDirectionDisplayManager CreateFlowDirectionDisplayManager( IObservable<ProfileResultEntry> data, IStateService stateService, IPresentationService presentationService, INetworkFeatureManager networkFeatureManager, IVisualDictionary visualDictionary, ISettingsModel settingsModel, Network network, GeographicEventStream eventStream );
    }
}
