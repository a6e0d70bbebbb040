/*
 * Contract for the GIS map's view settings. It exposes the current extent, the base map and
 * bookmark catalogs, display toggles and the result-variable selection. It also offers command
 * methods and events for map actions such as zooming, bookmarks, layers, elevation capture and
 * network editing. Every command method but CanRelocateNetwork returns void, so nothing comes back
 * to the caller from those calls directly. The interface is IDisposable, so whoever holds an
 * implementation must dispose it.
 */
using System;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GISNetwork.Layers;
using Velroren.Production.Engineering.GISNetwork.Map;
using Velroren.Production.Engineering.GISNetwork.MapObject;
using Velroren.Production.Engineering.GISNetwork.Shape;
using Velroren.Production.Engineering.GISNetwork.ViewModels;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;

namespace Velroren.Production.Engineering.GISNetwork
{
    public interface ISettingsModel : IDisposable
    {
        BaseMapCatalog BaseMapCatalog { get; }

        BookmarkCatalog BookmarkCatalog { get; }

        /// <summary>
        /// This extent is settable, unlike WorldBound. ExtentChanged, ZoomToFitEvent and
        /// ZoomAreaEvent also carry an IExtent.
        /// </summary>
        IExtent CurrentExtent { get; set; }

        /// <summary>
        /// Each of these seven toggles has a matching EventArgs&lt;bool&gt; Changed event below.
        /// </summary>
        bool IsClusterChecked { get; set; }

        bool IsElevationPointsChecked { get; set; }

        bool IsResultGradientChecked { get; set; }

        bool IsGISNodesChecked { get; set; }

        bool IsGISCommentsChecked { get; set; }

        bool IsNodeLabelsChecked { get; set; }

        bool IsConnectionLabelsChecked { get; set; }

        /// <summary>
        /// This is the only settable bool here without a matching Changed event.
        /// </summary>
        bool CanCaptureElevation { get; set; }

        /// <summary>
        /// Read-only, as are the two elevation view models below. All three are what Initialize
        /// receives, and no other member here sets them.
        /// </summary>
        ResultVariableDefinition ResultVariableDefinition { get; }

        ResultVariableViewModel SelectedResultVariable { get; }

        ElevationIntervalViewModel ElevationIntervalViewModel { get; }

        ElevationMaxPointsViewModel ElevationMaxPointsViewModel { get; }

        /// <summary>
        /// Read-only. The unit is exposed separately from the selected variable itself.
        /// </summary>
        string SelectedResultVariableUnit { get; }

        IExtent WorldBound { get; }

        event EventHandler<EventArgs> AddInternalNodeEvent;
        event EventHandler<EventArgs> DeleteInternalNodeEvent;
        event EventHandler<EventArgs> SplitFlowlineEvent;
        event EventHandler<EventArgs<IExtent>> ExtentChanged;
        event EventHandler<EventArgs> CaptureElevationEvent;
        event EventHandler<EventArgs> ImportNetworkFromShapeFileEvent;
        /// <summary>
        /// Uses CanExecuteEventArgs rather than plain EventArgs, and pairs with the bool-returning
        /// CanRelocateNetwork.
        /// </summary>
        event EventHandler<CanExecuteEventArgs> CanRelocateNetworkEvent;
        event EventHandler<EventArgs<ICreateNetworkItem>> InsertModelItemModeEvent;
        event EventHandler<EventArgs> AddGISCommentEvent;
        event EventHandler<EventArgs> AddMapServiceLayerEvent;
        event EventHandler<EventArgs<BaseLayerViewModel>> DeleteLayerEvent;
        event EventHandler<EventArgs> AddBookmarkEvent;
        event EventHandler<EventArgs<Bookmark>> DeleteBookmarkEvent;
        event EventHandler<EventArgs<BaseLayerViewModel>> ChangeLayerVisibilityEvent;
        event EventHandler<EventArgs<BaseMap>> BaseMapChanged;
        event EventHandler<EventArgs<bool>> IsElevationPointsCheckedChanged;
        event EventHandler<EventArgs<bool>> IsClusterCheckedChanged;
        event EventHandler<EventArgs<bool>> IsGISNodesCheckedChanged;
        event EventHandler<EventArgs<bool>> IsGISCommentsCheckedChanged;
        event EventHandler<EventArgs<bool>> IsNodeLabelsCheckedChanged;
        event EventHandler<EventArgs<bool>> IsConnectionLabelsCheckedChanged;
        event EventHandler<EventArgs<bool>> IsResultGradientCheckedChanged;
        event EventHandler<EventArgs> RelocateNetworkEvent;
        /// <summary>
        /// Both zoom events carry a double, while ZoomIn and ZoomOut take no argument.
        /// </summary>
        event EventHandler<EventArgs<double>> ZoomInChanged;
        event EventHandler<EventArgs<double>> ZoomOutChanged;
        event EventHandler<EventArgs<IExtent>> ZoomToFitEvent;
        event EventHandler<EventArgs<IExtent>> ZoomAreaEvent;
        event EventHandler<EventArgs<string>> AddShapeFileEvent;
        event EventHandler<ResultVariableEventArgs> GradientResultVariableChanged;
        event EventHandler<EventArgs> IconSizeDecreaseEvent;
        event EventHandler<EventArgs> IconSizeResetEvent;
        event EventHandler<EventArgs> IconSizeIncreaseEvent;

        void AddBasemap( BaseMap baseMap );

        void AddBookmark();

        void AddInternalNode();

        void SplitFlowline();

        void AddMapServiceLayer();

        void CaptureElevation();

        void DeleteBasemap( BaseMap baseMap );

        void DeleteBookmark( Bookmark bookmark );

        void DeleteInternalNode();

        void DeleteLayer( BaseLayerViewModel baseLayer );

        void ChangeLayerVisibility( BaseLayerViewModel baseLayer );

        /// <summary>
        /// The only member that takes the objects exposed by the read-only
        /// ResultVariableDefinition, ElevationIntervalViewModel and ElevationMaxPointsViewModel
        /// properties.
        /// </summary>
        void Initialize( ElevationIntervalViewModel elevationIntervalViewModel, ElevationMaxPointsViewModel elevationMaxPointsViewModel, ResultVariableDefinition resultVariableDefinition );

        void ImportNetworkFromShapeFile();

        void RenameBookmark( Bookmark bookmark, string newBookmarkName );

        /// <summary>
        /// The only method in this interface that returns a value.
        /// </summary>
        bool CanRelocateNetwork();

        void RelocateNetwork();

        void SelectBookmark( Bookmark bookmark );

        void ZoomIn();

        void ZoomOut();

        void ZoomToFit();

        void IconSizeDecrease();

        void IconSizeReset();

        void IconSizeIncrease();

        /// <summary>
        /// Takes the factory for the item to insert. InsertModelItemModeEvent carries the same
        /// ICreateNetworkItem type.
        /// </summary>
        void InsertModelItemMode( ICreateNetworkItem itemFactory );

        void AddShapeFile( string fileName );

        /// <summary>
        /// Takes the full array of variables at once. The selection is exposed only through the
        /// read-only SelectedResultVariable and SelectedResultVariableUnit.
        /// </summary>
        void UpdateResultVariables( ResultVariableInfo[] variables );

        void ZoomArea();

        void ResetModelToDefault();

        void SelectBaseMap( BaseMap baseMap );

        void AddGISComment();
    }
}
