/*
 * Switches the GIS map between interaction states: inserting nodes, connections or connectors,
 * adding or deleting internal nodes, splitting flowlines and zooming to an area. Install is the
 * only member given the model, canvas, services and network id. Each GoTo method takes at most a
 * cursor and a strategy.
 */
using System.Windows.Forms;

using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    public interface IGISStateManager
    {
        void Install( IModel model, ICanvas canvas, ISettingsModel settingsModel, IVisualDictionary visualDictionary, IPresentationService presentationService, IStateService stateService, IResourceService resourceService, IViewService viewService, IZoomToFitStrategy zoomToFitStrategy, DurableId networkDurableId );

        void GoToInsertNodeState( Cursor cursor, IInsertNodeStrategy insertStrategy );

        /// <summary>
        /// Connection and connector insertion both take an IConnectionBuilderStrategy.
        /// </summary>
        void GoToInsertConnectionState( IConnectionBuilderStrategy insertStrategy );

        void GoToInsertConnectorState( IConnectionBuilderStrategy insertStrategy );

        void GoToAddInternalNodeState();

        void GoToSplitFlowlineState();

        void GoToDeleteInternalNodeState( IMoveConnectionStrategy updateStrategy );

        void GoToZoomAreaState( Cursor cursor );

        /// <summary>
        /// Unlike the GoTo methods, this takes a bool choosing clustered or unclustered mode.
        /// </summary>
        void SwitchClusteringMode( bool isClustered );

        void GoToDefaultStateIfInsertOrDeleteNode();
    }
}
