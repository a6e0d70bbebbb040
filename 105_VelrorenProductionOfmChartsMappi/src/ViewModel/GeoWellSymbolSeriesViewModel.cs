/*
 * Presents one well-symbol map layer by wrapping a GeoWellSymbolSeriesModel, storing most settings
 * back on that model as text or numbers and raising a change notification after each write. Point
 * data comes from WellSymbolSeriesDataFactory, which reads the parent collection's mapping data
 * and the current workspace. After a rebuild, selection is refreshed through a delayed invoker and
 * the parent regenerates its legend. The legend groups the current filter's completions by symbol
 * label and id. Per-entity offsets live in the model's Offsets list and are found by entity name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Styles;
using Velroren.Production.Ofm.Charts.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Builder;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Shape;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    public sealed class GeoWellSymbolSeriesViewModel : GeoSeriesViewModel, IGeoOffset
    {
        #region fields

        /// <summary>
        /// Zero offset that GetOffset returns when there is no offsets list or no entry for the
        /// requested entity.
        /// </summary>
        private readonly Point nullOffset = new Point(0, 0);
        /// <summary>
        /// Runs UpdateSelectedPoints later instead of inline. Each queued action checks IsDisposed
        /// because the series can be disposed before the action runs.
        /// </summary>
        private readonly DelayedActionInvoker delayedSelectionInvoker;

        /// <summary>
        /// Shared by every instance of this class. It is only incremented, in the constructor, and
        /// Dispose never lowers it, so layer numbers are not reused.
        /// </summary>
        private static  int layerCounter;

        private DimensionsViewModel dimensionsViewModel;

        #endregion

        #region properties

        /// <summary>
        /// Null when the constructor was given a model of another type. Most members below read it
        /// without a check, so they need a GeoWellSymbolSeriesModel.
        /// </summary>
        public GeoWellSymbolSeriesModel WellSymbolModel { get; }

        public WellSymbolSeriesDataFactory SeriesDataFactory { get; set; }

        public override GeoLayer Layer
        {
            get
            {
                return WellSymbolModel.Layer;
            }
        }

        #endregion

        #region constructor methods

        public GeoWellSymbolSeriesViewModel(OfmViewModelFactory factory,
            GeoSeriesModel model):this(model)
        {
        }
        public GeoWellSymbolSeriesViewModel(GeoSeriesModel model):base(model)
        {
            // Each new instance takes the next counter value. For example, the third series
            // constructed gets LayerCount 3, so its Name is "WellSymbol Layer3".
            layerCounter++;
            LayerCount = layerCounter;

            WellSymbolModel = model as GeoWellSymbolSeriesModel;
            SeriesDataFactory = new WellSymbolSeriesDataFactory();
            DataPropertyNames = new List<string>(new[] { "DimensionsViewModel", "IsSetupVisible", "IsVisible" });

            // DimensionsViewModel and Label are created only for a well symbol model; otherwise
            // both stay null. Label has only a getter, so this is the one place it can be set.
            if (WellSymbolModel != null)
            {
                DimensionsViewModel = new DimensionsViewModel(WellSymbolModel.Dimensions);
                Label = new TextBoxViewModel(WellSymbolModel.Label);
            }

            PointList = new List<GeoPoint>();
            delayedSelectionInvoker = new DelayedActionInvoker(() =>
            {
                if (!IsDisposed)
                {
                    UpdateSelectedPoints();
                }
            });

            // The null-conditional call means no rebuild happens while no parent collection is
            // attached.
            ParentCollectionViewModel?.RebuildSeriesData(false);
        }

        /// <summary>
        /// The update selected point select the points in the current selecte list
        /// </summary>
        public override void UpdateSelectedPoints()
        {
            if (MappingViewModel == null)
            {
                return;
            }
            // Passes the whole current PointList and the map's IsLocked flag to the shared
            // PointSelectorManager singleton.
            PointSelectorManager.Instance.UpdateSelectedPoints(PointList, MappingViewModel.IsLocked);
        }

        /// <summary>
        /// LoadSeriesData runs first so PointList is already rebuilt when the delayed selection
        /// update uses it; the parent legend is regenerated last.
        /// </summary>
        public override void RebuildSeriesData()
        {
            LoadSeriesData();
            delayedSelectionInvoker.InvokeDelayed(() =>
            {
                if (!IsDisposed)
                {
                    UpdateSelectedPoints();
                }
            });

            ParentCollectionViewModel?.GenerateLegend();
        }

        /// <summary>
        /// Generate Series Legend
        /// </summary>
        /// <returns></returns>
        public override LegendTitle GenerateSeriesLegend()
        {
            //Only add the legend when the series is visible
            if (!IsVisible)
            {
                return null;
            }

            //Generate legend title
            string title = Name;
            // The key joins the title and the model id, for example "WellSymbol Layer2|" followed
            // by the id, so layers stay distinct.
            LegendTitle seriesLegendTitle = new LegendTitle(title, $"{title}|{Model.Id}");

            //Generate legend sub title
            if (Equals(DefaultShape, GeoShape.WellSymbol))
            {
                seriesLegendTitle.AddItem(WellSymbolLegendItems());
            }

            // A title with no items, for example when the shape is not WellSymbol, is returned as
            // null, just like an invisible series.
            if (seriesLegendTitle.ItemsCount > 0)
            {
                return seriesLegendTitle;
            }
            else
            {
                return null;
            }
        }

        private LegendSubTitle WellSymbolLegendItems()
        {
            //Display Symbol Type
            LegendSubTitle symbolLegendSubTitle = new LegendSubTitle("Well Symbols", $"Well Symbols|{Model.Id}");
            Dictionary<string, WellSymbolData> uniqueWellSymbol = new Dictionary<string,WellSymbolData>();
            // Without a workspace service the subtitle is returned with no items.
            if (WorkspaceService == null)
            {
                return symbolLegendSubTitle;
            }
            foreach (Completion completion in WorkspaceService.GetCurrentFilter().Completions)
            {
                // Completions that share both label and id become one legend row, and the first
                // one met supplies the path and color. Two completions labelled "Oil" with id 3
                // give one row.
                string key = completion.SymbolLabel + "|" + completion.SymbolId;
                if (!uniqueWellSymbol.ContainsKey(key))
                {
                    uniqueWellSymbol.Add(key, new WellSymbolData(completion.SymbolId, completion.SymbolLabel, completion.SymbolPath, completion.SymbolColor));
                }
            }

            // Rows are ordered by label with the default string comparer.
            foreach (WellSymbolData wellsymbol in uniqueWellSymbol.Values.OrderBy(x => x.Label))
            {
                // Draws the symbol file as a canvas of size 15 in the symbol's own color.
                Canvas wellSymbolCanvas = HandlerWellAnnotation.ConvertWellAnnotationFile(wellsymbol.Path, 15, wellsymbol.Color.ToColor());
                // When coloring by entity or by variable is on, the legend brush is black instead
                // of the symbol's color. DimensionsViewModel must be set here.
                SolidColorBrush solidColor = (DimensionsViewModel.IsColorByEntityEnabled || DimensionsViewModel.IsColorByVariableEnabled) ?Brushes.Black: new SolidColorBrush(wellsymbol.Color.ToColor());
                WellSymbolViewModel wellSymbolViewModel = new WellSymbolViewModel(wellSymbolCanvas, solidColor,
                    wellsymbol.Label);
                symbolLegendSubTitle.AddItem(wellSymbolViewModel);
            }

            return symbolLegendSubTitle;
        }

        protected override void ReBuildPointList()
        {
            // Unlike LoadSeriesData, this has no null check on ParentCollectionViewModel and also
            // regenerates the parent legend.
            PointList = SeriesDataFactory.BuildSeriesData(this, ParentCollectionViewModel.MappingData, WorkspaceService.GetCurrentWorkspace(), Variables, ChartType);
            ParentCollectionViewModel.GenerateLegend();
        }

        /// <summary>
        /// Gets or sets a name of series
        /// </summary>
        public override string Name
        {
            get
            {
                return $"WellSymbol Layer{LayerCount}";
            }
        }

        #region IContextDesignable Implementation

        /// <summary>
        /// Gets a value that indicates whether the setup option is enabled
        /// </summary>
        public override bool HasSetupOptions
        {
            get { return true; }
        }
        #endregion IContextDesignable Implementation


        #endregion

        #region Properties

        public GeoPointAction PointSizeAction
        {
            // The model keeps the action as a string; it is read back with ParseEnum, with Point
            // given as the default.
            get { return WellSymbolModel.PointSizeAction.ParseEnum<GeoPointAction>(GeoPointAction.Point); }
            set
            {
                WellSymbolModel.PointSizeAction = value.ToString();
                OnPropertyChanged("PointSizeAction");
            }
        }

        public GeoPointAction PointColorAction
        {
            get { return WellSymbolModel.PointColorAction.ParseEnum<GeoPointAction>(GeoPointAction.Point); }
            set
            {
                WellSymbolModel.PointColorAction = value.ToString();
                OnPropertyChanged("PointColorAction");
            }
        }

        public GeoPointAction PointShapeAction
        {
            get { return WellSymbolModel.PointShapeAction.ParseEnum<GeoPointAction>(GeoPointAction.Point); }
            set
            {
                WellSymbolModel.PointShapeAction = value.ToString();
                OnPropertyChanged("PointShapeAction");
            }
        }

        /// <summary>
        /// Gets or sets whether labels are shown
        /// </summary>
        public bool ShowLabels
        {
            get { return WellSymbolModel.ShowLabels; }
            set
            {
                WellSymbolModel.ShowLabels = value;
                OnPropertyChanged("ShowLabels");
            }
        }

        public bool SplitOverlaps
        {
            get { return WellSymbolModel.SplitOverlaps; }
            set
            {
                WellSymbolModel.SplitOverlaps = value;
                OnPropertyChanged("SplitOverlaps");
            }
        }
        /// <summary>
        /// Gets or sets a default radiul
        /// </summary>
        public int DefaultRadius
        {
            get
            {
                // The stored radius is doubled for the WellSymbol shape. A stored 5 reads as 10,
                // and setting 10 here while the shape is WellSymbol stores 10, which then reads as
                // 20. EditRadius exposes the stored value without doubling.
                return Equals(DefaultShape, GeoShape.WellSymbol) ? WellSymbolModel.DefaultRadius * 2 : WellSymbolModel.DefaultRadius;
            }
            set
            {
                WellSymbolModel.DefaultRadius = value;
                OnPropertyChanged("DefaultRadius");
            }
        }

        /// <summary>
        /// Gets or sets a default radiul
        /// </summary>
        public int EditRadius
        {
            get
            {
                return WellSymbolModel.DefaultRadius;
            }
            set
            {
                WellSymbolModel.DefaultRadius = value;
                // Both notifications fire because DefaultRadius is computed from the same stored
                // value.
                OnPropertyChanged("EditRadius");
                OnPropertyChanged("DefaultRadius");
            }
        }


        /// <summary>
        /// Gets or sets a default shape
        /// </summary>
        public GeoShape DefaultShape
        {
            // The model holds the shape as text and it is read back by display name. The setter
            // also notifies DefaultRadius because the doubling depends on the shape.
            get { return Enumeration.FromDisplayName<GeoShape>(WellSymbolModel.DefaultShape); }
            set
            {
                WellSymbolModel.DefaultShape = value.ToString();
                OnPropertyChanged("DefaultShape");
                OnPropertyChanged("DefaultRadius");
            }
        }

        public GeoChartType ChartType
        {
            get { return WellSymbolModel.ChartType.ParseEnum<GeoChartType>(GeoChartType.Point); }
            set
            {
                // Returns early when the stored text is unchanged, so resetting the same type does
                // not redo the shape, action and point rebuild below.
                if (WellSymbolModel.ChartType == value.ToString())
                {
                    return;
                }

                WellSymbolModel.ChartType = value.ToString();
                // Only switching to Point resets the shape and actions and rebuilds points; any
                // other chart type is just stored and notified.
                if (WellSymbolModel.ChartType == GeoChartType.Point.ToString())
                {
                    DefaultShape = GeoShape.WellSymbol;
                    const GeoPointAction pointAction = GeoPointAction.Global;

                    //Force a value change notification by changing the shape action to global
                    // If we don't force the change notification, the default shape might end up as null from the data binding engine
                    // By force the change we make sure that the value is set correctly
                    PointShapeAction = pointAction;
                    PointShapeAction = pointAction;


                    // Size action becomes Range when a size-by variable is chosen and is not
                    // "none"; otherwise it is Global.
                    if(DimensionsViewModel.SizeByVariable == null || VariableHelper.IsNone(DimensionsViewModel.SizeByVariable.VariableName))
                    {
                        PointSizeAction = GeoPointAction.Global;
                    }
                    else
                    {
                        PointSizeAction = GeoPointAction.Range;
                    }
                    // Needs ParentCollectionViewModel and WorkspaceService to be non-null, since
                    // ReBuildPointList dereferences both.
                    ReBuildPointList();
                }
                OnPropertyChanged("ChartType");
                OnPropertyChanged("DefaultRadius");
                OnPropertyChanged("DefaultShape");
            }
        }

        public TextBoxViewModel Label { get; }

        #endregion

        #region IGeoOffset Implementation


        public OfmList<GeoPointOffset> Offsets
        {
            get { return WellSymbolModel.Offsets; }
            set
            {
                WellSymbolModel.Offsets = value;
                OnPropertyChanged("Offsets");
            }
        }

        public override  DimensionsViewModel DimensionsViewModel
        {
            get { return dimensionsViewModel; }
            set
            {
                dimensionsViewModel = value;
                OnPropertyChanged("DimensionsViewModel");
            }
        }

        /// <summary>
        /// Do not override the well symbol color when in color by mode
        /// </summary>
        public bool LockDefaultColor
        {
            get { return WellSymbolModel.LockDefaultColor; }
            set
            {
                WellSymbolModel.LockDefaultColor = value;
                OnPropertyChanged("LockDefaultColor");
            }
        }

        /// <summary>
        /// Requires Offsets to be non-null. When no entry matches the name, a new one is created
        /// and appended, so repeated calls with the same name return the same object.
        /// </summary>
        public GeoPointOffset GetOrAddOffset(string name)
        {
            GeoPointOffset offsetData = Offsets.FirstOrDefault(x => (x as GeoPointOffset)?.EntityName == name) as GeoPointOffset;
            if (offsetData == null)
            {
                offsetData = new GeoPointOffset(name);
                Offsets.Add(offsetData);
            }

            return offsetData;
        }

        public Point GetOffset(string name)
        {
            // Unlike GetOrAddOffset this tolerates a null list, which is the state after Dispose
            // sets Offsets to null.
            if (Offsets == null)
            {
                return nullOffset;
            }

            GeoPointOffset offsetData = Offsets.FirstOrDefault(x => (x as GeoPointOffset)?.EntityName == name) as GeoPointOffset;
            return offsetData != null ? offsetData.Offset : nullOffset;
        }

          #endregion

        #region

        /// <summary>
        /// Updates selection immediately, without the delayed invoker.
        /// </summary>
        public override void PointListUpdate()
        {
            UpdateSelectedPoints();
        }

        #endregion 
        public override IList<ContainerVariableViewModel> GetUniqueVariables()
        {
            // Returns a new empty list on every call.
            return new List<ContainerVariableViewModel>();
        }

        public override void LoadSeriesData()
        {
            if (ParentCollectionViewModel == null)
            {
                return;
            }

            // Same build as ReBuildPointList, but guarded against a missing parent and without
            // regenerating the legend.
            PointList = SeriesDataFactory.BuildSeriesData(this, ParentCollectionViewModel.MappingData, WorkspaceService.GetCurrentWorkspace(), Variables,ChartType);
        }

        public override void SetDisplayDate(DateTime date)
        {
            //IGNORE for well symbol Layer
        }

        public override VariableEntityData GetUniqueVariablesAndEntities()
        {
            // Returns empty data with HasChanged set to true.
            return new VariableEntityData { HasChanged = true };
        }

        #region IDisposable Support

        public override void Dispose()
        {
            // When TurnOffDispose is set, nothing is released, including the base class.
            if (TurnOffDispose)
            {
                return;
            }

            SeriesDataFactory?.Dispose();
            SeriesDataFactory = null;
            // Goes through the Offsets setter, so the model's list is cleared and a change
            // notification is raised.
            Offsets = null;

            DimensionsViewModel?.Dispose();
            DimensionsViewModel = null;

            // Runs last so the members above are released while the base state is still intact.
            base.Dispose();
        }


        #endregion IDisposable Support


    }
}
