using System;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Results;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GISNetwork.Events;
using Velroren.Production.Engineering.GISNetwork.FeatureManagers;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    /// <summary>Makes the managers of the GIS network view.</summary>
    internal class GISManagerFactory : IGISManagerFactory
    {
        public IAnnotationResultDisplayManager CreateAnnotationResultDisplayManager(IObservable<ProfileResultEntry> data, IStateService stateService, IPresentationService presentationService, INetworkFeatureManager networkFeatureManager, IVisualDictionary visualDictionary, ISettingsModel settingsModel, Network network, GeographicEventStream eventStream)
        {
            return new AnnotationResultDisplayManager(data, stateService, presentationService, networkFeatureManager, visualDictionary, settingsModel, network);
        }

        public INodeLablesManager CreateNodeLabelsManager(ISettingsModel settingsModel, INetworkFeatureManager networkFeatureManager)
        {
            return new NodeLabelsManager(settingsModel, networkFeatureManager);
        }

        public IElevationManager CreateElevationManager(Network network, ISettingsModel settingsModel, IPresentationService presentationService, IDispatcher currentDispatcher)
        {
            return new ElevationManager(network, settingsModel, presentationService, currentDispatcher);
        }

        public IProfileResultDisplayManager CreateProfileResultDisplayManager(IObservable<ProfileResultEntry> data, ISettingsModel settingsModel, IVisualDictionary visualDictionary, INetworkFeatureManager networkFeatureManager)
        {
            var legendManager = new LegendManager();
            return new ProfileResultDisplay(data, settingsModel, new ProfileResultsUpdater(legendManager), legendManager, visualDictionary, networkFeatureManager);
        }

        public IRelocateNetworkManager CreateRelocateNetworkManager(IPresentationService presentationService, Network network, ISettingsModel settingsModel, ICanvas canvas, IViewService viewService, IDispatcher dispatcher)
        {
            return new RelocateNetworkManager(presentationService, network, settingsModel, canvas, viewService, dispatcher);
        }

        public IViewPortManager CreateViewPortManager(Network network, ICanvas canvas, ISettingsModel settingsModel, IPresentationService presentationService, IWellLayoutSyncService wellLayoutSyncService, IStateService stateService)
        {
            return new ViewPortManager(network, canvas, settingsModel, presentationService, wellLayoutSyncService, stateService);
        }

        public IGeographicalWellLayoutSyncManager CreateWellLayoutSyncManager(IDispatcher dispatcher, IViewService viewService, IWellLayoutSyncService wellLayoutSyncService, IRelocateLogicalToGeographical relocateLogicalToGeographical)
        {
            return new GeographicalWellLayoutSyncManager(dispatcher, viewService, wellLayoutSyncService, relocateLogicalToGeographical);
        }

        public IFlowDirectionDisplayManager CreateFlowDirectionDisplayManager(IObservable<ProfileResultEntry> data, IStateService stateService, IPresentationService presentationService, INetworkFeatureManager networkFeatureManager, IVisualDictionary visualDictionary, ISettingsModel settingsModel, Network network, GeographicEventStream eventStream)
        {
            return new FlowDirectionDisplayManager(data, visualDictionary, network, ResultFlowDirectionsCache.Instance);
        }
    }
}
