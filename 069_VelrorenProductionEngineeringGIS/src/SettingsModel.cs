/*
 * SettingsModel holds the map view's display toggles and the catalogs of basemaps and bookmarks,
 * and turns most user commands into events for other components to handle. Command methods such as
 * ZoomIn, AddBookmark or RelocateNetwork do no map work themselves. Each one raises a matching
 * event, sometimes with a payload such as the zoom factor, CurrentExtent or a layer. The toggle
 * setters raise their own Changed events. The constructor loads the built-in basemaps and creates
 * a result-variable sub-model that is registered for disposal, and Initialize must then supply the
 * elevation view-models and the result variable definition before the result-variable members are
 * read.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GISNetwork.Map;
using Velroren.Production.Engineering.GISNetwork.MapObject;
using Velroren.Production.Engineering.GISNetwork.Shape;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.GISNetwork.ViewModels;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;

namespace Velroren.Production.Engineering.GISNetwork
{
    public class SettingsModel : ISettingsModel, IDisposable
    {
        #region Fields

        /// <summary>
        /// The same factor goes out with both ZoomIn and ZoomOut, so subscribers tell the direction
        /// from which event fires, not from this value.
        /// </summary>
        const double k_CriticalZoomFactor = 0.0909;
        /// <summary>
        /// These toggle fields start as false. Only ResetModelToDefault brings cluster, comments,
        /// node labels and connection labels to true.
        /// </summary>
        bool m_IsClusterChecked;
        bool m_IsElevationPointsChecked;
        bool m_IsGISCommentsChecked;
        bool m_IsGISNodesChecked;
        bool m_IsNodeLabelsChecked;
        bool m_IsConnectionLabelsChecked;
        /// <summary>
        /// Owned by this instance and added to the disposable list in the constructor. It stores
        /// the gradient flag and the result variable definition that the properties below read
        /// through.
        /// </summary>
        readonly ResultVariableSettingsModel m_ResultVariableSettingsModel;
        /// <summary>
        /// Filled lazily by WorldBound's getter, so it stays null until first read or until it is
        /// set.
        /// </summary>
        IExtent m_WorldBound;
        /// <summary>
        /// Holds the objects this instance disposes. Both RegisterContent and Dispose lock on this
        /// list, so adding and disposing don't overlap.
        /// </summary>
        readonly List<IDisposable> disposable = new List<IDisposable>();
        /// <summary>
        /// A plain flag with no change event, unlike the other toggles.
        /// </summary>
        bool m_CanCaptureElevation;
        CollectionSubject<ResultVariableInfo> m_ResultVariables;
        ElevationIntervalViewModel m_ElevationIntervalViewModel;
        ElevationMaxPointsViewModel m_ElevationMaxPointsViewModel;

        #endregion

        #region Construction

        public SettingsModel()
        {
            // The catalogs are built here, before anything else, so BookmarkCatalog and
            // BaseMapCatalog are never null once the constructor returns.
            BookmarkCatalog = new BookmarkCatalog();
            InitializeCatalogs();
            // The lambda reads GradientResultVariableChanged each time it is called, not once now,
            // so handlers subscribed after construction are still reached by the sub-model.
            RegisterContent(m_ResultVariableSettingsModel = new ResultVariableSettingsModel(() => GradientResultVariableChanged));
            // Created after the sub-model. Because the setter is public, UpdateResultVariables
            // always works on whichever collection is assigned at the time of the call.
            ResultVariables = new CollectionSubject<ResultVariableInfo>();
        }

        #endregion

        #region Properties

        public bool CanCaptureElevation { get => m_CanCaptureElevation; set => m_CanCaptureElevation = value; }

        /// <summary>
        /// Returns whatever definition Initialize last handed to the sub-model.
        /// SelectedResultVariable and SelectedResultVariableUnit read through it, so Initialize
        /// must run before they are used.
        /// </summary>
        public ResultVariableDefinition ResultVariableDefinition => m_ResultVariableSettingsModel.ResultVariableDefinition;

        /// <summary>
        /// Gets all available result variables.
        /// </summary>
        public CollectionSubject<ResultVariableInfo> ResultVariables { get => m_ResultVariables; set => m_ResultVariables = value; }

        public ResultVariableViewModel SelectedResultVariable => ResultVariableDefinition.SelectedVariable;

        public string SelectedResultVariableUnit => ResultVariableDefinition.SelectedUnit;

        /// <summary>
        /// Gets the view-model for the elevation interval value and unit type.
        /// </summary>
        public ElevationIntervalViewModel ElevationIntervalViewModel { get => m_ElevationIntervalViewModel; private set => m_ElevationIntervalViewModel = value; }

        /// <summary>
        /// Gets the max number of elevation points value and unit type.
        /// </summary>
        public ElevationMaxPointsViewModel ElevationMaxPointsViewModel { get => m_ElevationMaxPointsViewModel; private set => m_ElevationMaxPointsViewModel = value; }

        #endregion

        #region Events definition

        public event EventHandler<EventArgs> AddInternalNodeEvent;

        public event EventHandler<EventArgs> DeleteInternalNodeEvent;

        public event EventHandler<EventArgs> SplitFlowlineEvent;
        public event EventHandler<EventArgs> CaptureElevationEvent;

        public event EventHandler<EventArgs> ImportNetworkFromShapeFileEvent;

        public event EventHandler<EventArgs> RelocateNetworkEvent;

        public event EventHandler<CanExecuteEventArgs> CanRelocateNetworkEvent;

        public event EventHandler<EventArgs<IExtent>> ExtentChanged;
        public event EventHandler<EventArgs<ICreateNetworkItem>> InsertModelItemModeEvent;
        public event EventHandler<EventArgs> AddGISCommentEvent;
        public event EventHandler<EventArgs> AddMapServiceLayerEvent;

        public event EventHandler<EventArgs<Layers.BaseLayerViewModel>> DeleteLayerEvent;

        public event EventHandler<EventArgs> AddBookmarkEvent;
        public event EventHandler<EventArgs<Bookmark>> DeleteBookmarkEvent;
        public event EventHandler<EventArgs<Layers.BaseLayerViewModel>> ChangeLayerVisibilityEvent;
        public event EventHandler<EventArgs<BaseMap>> BaseMapChanged;
        public event EventHandler<EventArgs<bool>> IsElevationPointsCheckedChanged;
        public event EventHandler<EventArgs<bool>> IsClusterCheckedChanged;
        public event EventHandler<EventArgs<bool>> IsResultGradientCheckedChanged;
        public event EventHandler<EventArgs<bool>> IsGISNodesCheckedChanged;
        public event EventHandler<EventArgs<bool>> IsGISCommentsCheckedChanged;
        public event EventHandler<EventArgs<bool>> IsNodeLabelsCheckedChanged;
        public event EventHandler<EventArgs<bool>> IsConnectionLabelsCheckedChanged;
        public event EventHandler<ResultVariableEventArgs> GradientResultVariableChanged;
        public event EventHandler<EventArgs<double>> ZoomInChanged;
        public event EventHandler<EventArgs<double>> ZoomOutChanged;
        public event EventHandler<EventArgs<IExtent>> ZoomToFitEvent;
        public event EventHandler<EventArgs<IExtent>> ZoomAreaEvent;
        public event EventHandler<EventArgs<string>> AddShapeFileEvent;
        public event EventHandler<EventArgs> IconSizeDecreaseEvent;
        public event EventHandler<EventArgs> IconSizeResetEvent;
        public event EventHandler<EventArgs> IconSizeIncreaseEvent;

        #endregion

        #region ISettingsModel methods

        public BaseMapCatalog BaseMapCatalog { get; private set; }

        public BookmarkCatalog BookmarkCatalog { get; private set; }

        public IExtent WorldBound
        {
            // The ??= pattern computes the world bound on first read and caches it. Setting the
            // property to null makes the next read compute it again.
            get { return m_WorldBound ?? (m_WorldBound = MapUtilities.GetWorldBound()); }
            set { m_WorldBound = value; }
        }

        public void UpdateResultVariables(ResultVariableInfo[] variables)
        {
            // The sub-model does the update. This class only supplies its current ResultVariables
            // collection as the target.
            m_ResultVariableSettingsModel.UpdateResultVariables(ResultVariables, variables);
        }

        public bool IsElevationPointsChecked
        {
            // Default IsElevationPointsChecked visibility should be false irrespective of current/new network
            get => m_IsElevationPointsChecked;
            // This setter has no equality check, so it raises IsElevationPointsCheckedChanged on
            // every assignment, even when the value is unchanged.
            set
            {
                m_IsElevationPointsChecked = value;
                NotifyPropertyChanged(IsElevationPointsCheckedChanged, m_IsElevationPointsChecked);
            }
        }

        public bool IsClusterChecked
        {
            // Default IsCluster network visibility should be true irrespective of current/new network
            get => m_IsClusterChecked;
            set
            {
                // Returning on an unchanged value means subscribers hear only real changes. For
                // example, setting true while already true raises nothing.
                if (m_IsClusterChecked == value)
                    return;

                m_IsClusterChecked = value;
                NotifyPropertyChanged(IsClusterCheckedChanged, m_IsClusterChecked);
            }
        }

        public bool IsResultGradientChecked
        {
            get => m_ResultVariableSettingsModel.IsResultGradientChecked;
            // No equality check here either. The value is stored in the sub-model, and the event
            // is raised with that value on every assignment.
            set
            {
                m_ResultVariableSettingsModel.IsResultGradientChecked = value;
                NotifyPropertyChanged(IsResultGradientCheckedChanged, value);
            }
        }

        public bool IsGISNodesChecked
        {
            // Default IsGISNodes network visibility should be false irrespective of current/new network
            get => m_IsGISNodesChecked;
            set
            {
                if (m_IsGISNodesChecked == value)
                    return;

                m_IsGISNodesChecked = value;
                NotifyPropertyChanged(IsGISNodesCheckedChanged, m_IsGISNodesChecked);
            }
        }

        public bool IsGISCommentsChecked
        {
            // Default IsGISCommentsChecked network visibility should be true irrespective of current/new network
            get => m_IsGISCommentsChecked;
            set
            {
                if (m_IsGISCommentsChecked == value)
                    return;

                m_IsGISCommentsChecked = value;
                NotifyPropertyChanged(IsGISCommentsCheckedChanged, m_IsGISCommentsChecked);
            }
        }

        public bool IsNodeLabelsChecked
        {
            // Default IsNodeLabelsChecked network visibility should be true irrespective of current/new network
            get => m_IsNodeLabelsChecked;
            set
            {
                if (m_IsNodeLabelsChecked == value)
                    return;

                m_IsNodeLabelsChecked = value;
                NotifyPropertyChanged(IsNodeLabelsCheckedChanged, m_IsNodeLabelsChecked);
            }
        }

        public bool IsConnectionLabelsChecked
        {
            // Default IsConnectionLabelsChecked network visibility should be true irrespective of current/new network
            get => m_IsConnectionLabelsChecked;
            set
            {
                if (m_IsConnectionLabelsChecked == value)
                    return;

                m_IsConnectionLabelsChecked = value;
                NotifyPropertyChanged(IsConnectionLabelsCheckedChanged, m_IsConnectionLabelsChecked);
            }
        }

        /// <summary>
        /// Set from outside. ZoomToFit and ZoomArea pass it along as given, including when it is
        /// null.
        /// </summary>
        public IExtent CurrentExtent { get; set; }

        /// <summary>
        /// Adds a new basemap to the catalog.
        /// </summary>
        /// <param name="baseMap">The basemap to add.</param>
        public void AddBasemap(BaseMap baseMap)
        {
            // Built-in basemaps loaded by InitializeCatalogs are marked read-only. Maps added here
            // are not changed by this class.
            BaseMapCatalog.AddBaseMap(baseMap);
        }

        public void AddBookmark()
        {
            AddBookmarkEvent?.Invoke(this, EventArgs.Empty);
        }

        public void AddInternalNode()
        {
            AddInternalNodeEvent?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// This method is used to split the flowlines.
        /// </summary>
        public void SplitFlowline()
        {
            SplitFlowlineEvent?.Invoke(this, new EventArgs());
        }

        public void AddMapServiceLayer()
        {
            AddMapServiceLayerEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Deletes the given basemap from the catalog.
        /// </summary>
        /// <param name="baseMap">The basemap to delete.</param>
        public void DeleteBasemap(BaseMap baseMap)
        {
            BaseMapCatalog.RemoveBaseMap(baseMap);
        }

        public void DeleteBookmark(Bookmark bookmark)
        {
            DeleteBookmarkEvent?.Invoke(this, new EventArgs<Bookmark>(bookmark));
        }

        public void DeleteLayer(Layers.BaseLayerViewModel baseLayer)
        {
            DeleteLayerEvent?.Invoke(this, new EventArgs<Layers.BaseLayerViewModel>(baseLayer));
        }

        public void ChangeLayerVisibility(Layers.BaseLayerViewModel baseLayer)
        {
            ChangeLayerVisibilityEvent?.Invoke(this, new EventArgs<Layers.BaseLayerViewModel>(baseLayer));
        }

        /// <summary>
        /// This method is used to Delete internal node from edge
        /// </summary>
        public void DeleteInternalNode()
        {
            DeleteInternalNodeEvent?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        public void Dispose()
        {
            // Each registered object is disposed, and the list is cleared afterwards, so a second
            // Dispose call does nothing. Event subscriptions are not removed.
            lock (disposable)
            {
                disposable.ForEach(x => x.Dispose());
                disposable.Clear();
            }
        }

        public void CaptureElevation()
        {
            CaptureElevationEvent?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Without any subscriber the answer is true. All subscribers share one args object, so the
        /// result is whatever CanExecute holds after the last handler runs. If one sets false and a
        /// later one sets true, the result is true.
        /// </summary>
        public bool CanRelocateNetwork()
        {
            var canExecute = true;
            var handler = CanRelocateNetworkEvent;
            if (handler != null)
            {
                var args = new CanExecuteEventArgs();
                handler(this, args);
                canExecute = args.CanExecute;
            }
            return canExecute;
        }

        public void ImportNetworkFromShapeFile()
        {
            ImportNetworkFromShapeFileEvent?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Replaces the elevation view-models and the definition on every call, with no checks on
        /// the arguments.
        /// </summary>
        public void Initialize(ElevationIntervalViewModel elevationIntervalViewModel, ElevationMaxPointsViewModel elevationMaxPointsViewModel, ResultVariableDefinition resultVariableDefinition)
        {
            ElevationIntervalViewModel = elevationIntervalViewModel;
            ElevationMaxPointsViewModel = elevationMaxPointsViewModel;
            m_ResultVariableSettingsModel.ResultVariableDefinition = resultVariableDefinition;
        }

        /// <summary>
        /// Renames the given bookmark.
        /// </summary>
        /// <param name="bookmark">The bookmark to rename.</param>
        /// <param name="newBookmarkName"> The new bookmark name.</param>
        public void RenameBookmark(Bookmark bookmark, string newBookmarkName)
        {
            // The bookmark is taken out of the catalog before its name changes and added back
            // afterwards, so the catalog only ever holds it under a settled name.
            BookmarkCatalog.Remove(bookmark);
            bookmark.Name = newBookmarkName;
            BookmarkCatalog.Add(bookmark);
        }

        public void SelectBookmark(Bookmark bookmark)
        {
            // The bookmark becomes an extent, and MapUtilities derives a viewport centre from it.
            // That derived extent, not the raw bookmark extent, is what subscribers receive.
            var viewportCenter = MapUtilities.GetViewportCenter(bookmark.ToExtent());
            ExtentChanged?.Invoke(this, new EventArgs<IExtent>(viewportCenter));
        }

        public void ZoomIn()
        {
            // Sends the same factor as ZoomOut, as explained at the constant.
            ZoomInChanged?.Invoke(this, new EventArgs<double>(k_CriticalZoomFactor));
        }

        public void ZoomOut()
        {
            ZoomOutChanged?.Invoke(this, new EventArgs<double>(k_CriticalZoomFactor));
        }

        public void ZoomToFit()
        {
            // Passes CurrentExtent as it stands, so the caller must set it first for subscribers
            // to receive a meaningful extent.
            ZoomToFitEvent?.Invoke(this, new EventArgs<IExtent>(CurrentExtent));
        }

        public void InsertModelItemMode(ICreateNetworkItem itemFactory)
        {
            // The factory is passed through untouched. The subscriber decides how to enter insert
            // mode with it.
            InsertModelItemModeEvent?.Invoke(this, new EventArgs<ICreateNetworkItem>(itemFactory));
        }

        public void AddGISComment()
        {
            AddGISCommentEvent?.Invoke(this, EventArgs.Empty);
        }

        public void AddShapeFile(string fileName)
        {
            // The file name goes to subscribers as given, with no check that it exists or is
            // non-empty.
            AddShapeFileEvent?.Invoke(this, new EventArgs<string>(fileName));
        }

        public void ZoomArea()
        {
            // Same payload as ZoomToFit, but a separate event, so subscribers can treat an area
            // zoom differently.
            ZoomAreaEvent?.Invoke(this, new EventArgs<IExtent>(CurrentExtent));
        }

        public void RelocateNetwork()
        {
            RelocateNetworkEvent?.Invoke(this, new EventArgs());
        }

        public void SelectBaseMap(BaseMap baseMap)
        {
            BaseMapChanged?.Invoke(this, new EventArgs<BaseMap>(baseMap));
        }

        #endregion

        #region public methods

        /// <summary>
        /// Reset settingsContoller's default properties
        /// </summary>
        public void ResetModelToDefault()
        {
            // Toggles with an equality check raise events only if their value actually changes. On
            // a fresh instance every field is false, so GIS nodes raises nothing, while node
            // labels, connection labels, cluster and comments each raise. Elevation points and the
            // gradient flag raise every time. The sub-model is reset before
            // IsResultGradientChecked is assigned, so the gradient event fires after the sub-model
            // holds its defaults.
            IsGISNodesChecked = false;
            IsNodeLabelsChecked = true;
            IsConnectionLabelsChecked = true;
            IsClusterChecked = true;
            IsElevationPointsChecked = false;
            IsGISCommentsChecked = true;
            m_ResultVariableSettingsModel.ResetModelToDefault();
            IsResultGradientChecked = false;
        }

        #endregion

        #region private methods

        void InitializeCatalogs()
        {
            BaseMapCatalog = new BaseMapCatalog();
            // The built-in basemap path is resolved against the application's base directory, not
            // the working directory, and the loaded maps are filed under the built-in category.
            BaseMapCatalog.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LocalStrings.BasemapBuiltinLocation), CoreStrings.CategoryBuiltin);
            // At this point the catalog holds only the maps just loaded, so only built-in maps
            // become read-only. Maps added later through AddBasemap keep their own setting.
            foreach (var baseMap in BaseMapCatalog.BaseMaps)
                baseMap.IsReadOnly = true;
        }

        /// <summary>
        /// The IDisposable constraint lets Dispose call Dispose on every entry without casting.
        /// </summary>
        void RegisterContent<T>(T content) where T : IDisposable
        {
            lock (disposable)
            {
                disposable.Add(content);
            }
        }

        void NotifyPropertyChanged<T>(EventHandler<EventArgs<T>> handler, T args)
        {
            // A null handler means no subscribers, so nothing is raised and no args object is
            // built.
            if (handler != null)
                handler(this, new EventArgs<T>(args));
        }

        #endregion

        /// <summary>
        /// The three icon-size events carry no payload. Subscribers keep the current size and apply
        /// the step or the reset themselves.
        /// </summary>
        public void IconSizeDecrease()
        {
            IconSizeDecreaseEvent?.Invoke(this, EventArgs.Empty);
        }

        public void IconSizeReset()
        {
            IconSizeResetEvent?.Invoke(this, EventArgs.Empty);
        }

        public void IconSizeIncrease()
        {
            IconSizeIncreaseEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
