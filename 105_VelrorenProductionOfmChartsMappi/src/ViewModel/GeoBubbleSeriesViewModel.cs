// Written for this build: the first commit uses this view model of the map's bubble layer but no
// part holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Builder;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Shape;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    /// <summary>
    /// The bubble layer: a point per entity of the split category at its well location, sized by
    /// the size variable, coloured by the colour variable or category and shaped by the shape
    /// category at the map's current date, or drawn as a small chart (pie, bars, lines) of the
    /// layer's variables.
    /// </summary>
    public sealed class GeoBubbleSeriesViewModel : GeoSeriesViewModel, IGeoOffset
    {
        private static int layerCounter;

        private readonly Point nullOffset = new Point(0, 0);
        private readonly DelayedActionInvoker delayedSelectionInvoker;
        private DimensionsViewModel dimensionsViewModel;
        private CompoundColorViewModel fillColorBackingField;
        private double sizeByMinBackingField;
        private double sizeByMaxBackingField;
        private double colorByMinBackingField;
        private double colorByMaxBackingField;

        public GeoBubbleSeriesViewModel(OfmViewModelFactory factory, GeoSeriesModel model)
            : this(model)
        {
        }

        public GeoBubbleSeriesViewModel(GeoSeriesModel model)
            : base(model)
        {
            layerCounter++;
            LayerCount = layerCounter;
            BubbleModel = model as GeoBubbleSeriesModel;
            SeriesDataFactory = new BubbleSeriesDataFactory();
            DataPropertyNames = new List<string> { "DimensionsViewModel", "IsSetupVisible", "IsVisible" };
            if (BubbleModel != null)
            {
                DimensionsViewModel = new DimensionsViewModel(BubbleModel.Dimensions);
                Label = new TextBoxViewModel(BubbleModel.Label);
            }

            PointList = new List<GeoPoint>();
            GeoPoints = new List<GeoPoint>();
            delayedSelectionInvoker = new DelayedActionInvoker(() =>
            {
                if (!IsDisposed)
                {
                    UpdateSelectedPoints();
                }
            });
            ParentCollectionViewModel?.RebuildSeriesData();
        }

        public GeoBubbleSeriesModel BubbleModel { get; }

        public BubbleSeriesDataFactory SeriesDataFactory { get; private set; }

        public override GeoLayer Layer => BubbleModel.Layer;

        public override string Name => $"Bubble Layer{LayerCount}";

        public override bool HasSetupOptions => true;

        public TextBoxViewModel Label { get; }

        public GeoPointAction PointSizeAction
        {
            get => BubbleModel.PointSizeAction.ParseEnum(GeoPointAction.Global);
            set
            {
                BubbleModel.PointSizeAction = value.ToString();
                OnPropertyChanged(nameof(PointSizeAction));
            }
        }

        public GeoPointAction PointColorAction
        {
            get => BubbleModel.PointColorAction.ParseEnum(GeoPointAction.Global);
            set
            {
                BubbleModel.PointColorAction = value.ToString();
                OnPropertyChanged(nameof(PointColorAction));
            }
        }

        public GeoPointAction PointShapeAction
        {
            get => BubbleModel.PointShapeAction.ParseEnum(GeoPointAction.Global);
            set
            {
                BubbleModel.PointShapeAction = value.ToString();
                OnPropertyChanged(nameof(PointShapeAction));
            }
        }

        public GeoChartType ChartType
        {
            get => BubbleModel.ChartType.ParseEnum(GeoChartType.Point);
            set
            {
                if (BubbleModel.ChartType == value.ToString())
                {
                    return;
                }

                BubbleModel.ChartType = value.ToString();
                OnPropertyChanged(nameof(ChartType));
                ReBuildPointList();
            }
        }

        public GeoShape DefaultShape
        {
            get => Enumeration.FromDisplayName<GeoShape>(BubbleModel.DefaultShape);
            set
            {
                BubbleModel.DefaultShape = value.ToString();
                OnPropertyChanged(nameof(DefaultShape));
            }
        }

        public int DefaultRadius
        {
            get => BubbleModel.DefaultRadius;
            set
            {
                BubbleModel.DefaultRadius = value;
                OnPropertyChanged(nameof(DefaultRadius));
                OnPropertyChanged(nameof(EditRadius));
            }
        }

        /// <summary>The radius as the setup edits it.</summary>
        public int EditRadius
        {
            get => BubbleModel.DefaultRadius;
            set => DefaultRadius = value;
        }

        /// <summary>The smallest and largest radius of a sized bubble.</summary>
        public int MinSize => 3;

        public int MaxSize => 30;

        public CompoundColorViewModel FillColor => fillColorBackingField ?? (fillColorBackingField = new CompoundColorViewModel(BubbleModel.FillColor));

        public bool ShowLabels
        {
            get => BubbleModel.ShowLabels;
            set
            {
                BubbleModel.ShowLabels = value;
                OnPropertyChanged(nameof(ShowLabels));
            }
        }

        public bool SplitOverlaps
        {
            get => BubbleModel.SplitOverlaps;
            set
            {
                BubbleModel.SplitOverlaps = value;
                OnPropertyChanged(nameof(SplitOverlaps));
            }
        }

        public bool ShowEmptyPoints
        {
            get => BubbleModel.ShowEmptyPoints;
            set
            {
                BubbleModel.ShowEmptyPoints = value;
                OnPropertyChanged(nameof(ShowEmptyPoints));
            }
        }

        public bool ShowHollowPoints
        {
            get => BubbleModel.ShowHollowPoints;
            set
            {
                BubbleModel.ShowHollowPoints = value;
                OnPropertyChanged(nameof(ShowHollowPoints));
            }
        }

        public bool ShowZeroPoints
        {
            get => BubbleModel.ShowZeroPoints;
            set
            {
                BubbleModel.ShowZeroPoints = value;
                OnPropertyChanged(nameof(ShowZeroPoints));
            }
        }

        public bool ShowAllTooltips
        {
            get => BubbleModel.ShowAllTooltips;
            set
            {
                BubbleModel.ShowAllTooltips = value;
                OnPropertyChanged(nameof(ShowAllTooltips));
            }
        }

        public bool LockDefaultColor
        {
            get => BubbleModel.LockDefaultColor;
            set
            {
                BubbleModel.LockDefaultColor = value;
                OnPropertyChanged(nameof(LockDefaultColor));
            }
        }

        /// <summary>When set, all maps of the analysis share one size and colour range.</summary>
        public bool SynchronizeRange
        {
            get => BubbleModel.SynchronizeRange;
            set
            {
                BubbleModel.SynchronizeRange = value;
                OnPropertyChanged(nameof(SynchronizeRange));
                ParentCollectionViewModel?.ParentViewModel?.ResetSyncPropeties();
                ReBuildPointList();
            }
        }

        /// <summary>The size range of this layer (0 while no value was found).</summary>
        public double SizeByMin
        {
            get => sizeByMinBackingField;
            set
            {
                sizeByMinBackingField = value == double.MaxValue ? 0 : value;
                OnPropertyChanged(nameof(SizeByMin));
                OnPropertyChanged(nameof(SizeByMinValue));
            }
        }

        public double SizeByMax
        {
            get => sizeByMaxBackingField;
            set
            {
                sizeByMaxBackingField = value == double.MinValue ? 0 : value;
                OnPropertyChanged(nameof(SizeByMax));
                OnPropertyChanged(nameof(SizeByMaxValue));
            }
        }

        public double ColorByMin
        {
            get => colorByMinBackingField;
            set
            {
                colorByMinBackingField = value == double.MaxValue ? 0 : value;
                OnPropertyChanged(nameof(ColorByMin));
                OnPropertyChanged(nameof(ColorByMinValue));
            }
        }

        public double ColorByMax
        {
            get => colorByMaxBackingField;
            set
            {
                colorByMaxBackingField = value == double.MinValue ? 0 : value;
                OnPropertyChanged(nameof(ColorByMax));
                OnPropertyChanged(nameof(ColorByMaxValue));
            }
        }

        /// <summary>The ranges the bubbles are drawn with: the shared ones when synchronized.</summary>
        public double SizeByMinValue => DimensionsViewModel?.SizeByValueRange?.MinValue ?? SizeByMin;

        public double SizeByMaxValue => DimensionsViewModel?.SizeByValueRange?.MaxValue ?? SizeByMax;

        public double ColorByMinValue => DimensionsViewModel?.ColorByValueRange?.MinValue ?? ColorByMin;

        public double ColorByMaxValue => DimensionsViewModel?.ColorByValueRange?.MaxValue ?? ColorByMax;

        public OfmList<GeoPointOffset> Offsets
        {
            get => BubbleModel.Offsets;
            set
            {
                BubbleModel.Offsets = value;
                OnPropertyChanged(nameof(Offsets));
            }
        }

        public override DimensionsViewModel DimensionsViewModel
        {
            get => dimensionsViewModel;
            set
            {
                if (dimensionsViewModel != null)
                {
                    dimensionsViewModel.PropertyChanged -= DimensionsOnPropertyChanged;
                }

                dimensionsViewModel = value;
                if (dimensionsViewModel != null)
                {
                    dimensionsViewModel.PropertyChanged += DimensionsOnPropertyChanged;
                }

                OnPropertyChanged(nameof(DimensionsViewModel));
            }
        }

        public GeoPointOffset GetOrAddOffset(string name)
        {
            var offset = Offsets.FirstOrDefault(x => (x as GeoPointOffset)?.EntityName == name) as GeoPointOffset;
            if (offset == null)
            {
                offset = new GeoPointOffset(name);
                Offsets.Add(offset);
            }

            return offset;
        }

        public Point GetOffset(string name)
        {
            var offset = Offsets?.FirstOrDefault(x => (x as GeoPointOffset)?.EntityName == name) as GeoPointOffset;
            return offset?.Offset ?? nullOffset;
        }

        /// <summary>
        /// Loads the analysis data, makes a point per entity of the split (and explode) category
        /// and fills in their values.
        /// </summary>
        public override void RebuildSeriesData()
        {
            ParentCollectionViewModel?.ReBuildAnalysisData();
            GeoPoints = SeriesDataFactory.GeoPointsByCategory(this, ParentCollectionViewModel?.MappingData, WorkspaceService?.GetCurrentFilter(),
                SplitByCategory?.CategoryValueName, ExplodeByCategory?.CategoryValueName).ToList();
            ReBuildPointList();
        }

        protected override void ReBuildPointList()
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

        /// <summary>The points with their values at the map's current date.</summary>
        public override void LoadSeriesData()
        {
            var mappingData = ParentCollectionViewModel?.MappingData;
            if (mappingData == null)
            {
                return;
            }

            UpdateRanges(mappingData);
            PointList = SeriesDataFactory.BuildSeriesData(this, mappingData, WorkspaceService?.GetCurrentFilter(), Variables ?? new List<ContainerVariableViewModel>(),
                ChartType, mappingData.CurrentDate, GeoPoints ?? new List<GeoPoint>());
            OnPropertyChanged(nameof(SizeByMinValue));
            OnPropertyChanged(nameof(SizeByMaxValue));
            OnPropertyChanged(nameof(ColorByMinValue));
            OnPropertyChanged(nameof(ColorByMaxValue));
        }

        /// <summary>The bubbles show the values of the new date.</summary>
        public override void SetDisplayDate(DateTime date)
        {
            LoadSeriesData();
        }

        public override void UpdateSelectedPoints()
        {
            if (MappingViewModel == null)
            {
                return;
            }

            PointSelectorManager.Instance.UpdateSelectedPoints(PointList, MappingViewModel.IsLocked);
        }

        public override void PointListUpdate()
        {
            UpdateSelectedPoints();
        }

        /// <summary>The layer's title with the colour and size variables or categories it uses.</summary>
        public override LegendTitle GenerateSeriesLegend()
        {
            if (!IsVisible || DimensionsViewModel == null)
            {
                return null;
            }

            var legend = new LegendTitle(Name, $"{Name}|{Model.Id}");
            var dimensions = new LegendSubTitle("Dimensions", $"Dimensions|{Model.Id}");
            if (DimensionsViewModel.ColorByVariable.IsValid())
            {
                dimensions.AddItem(new ColorByVariableModel(DimensionsViewModel, MappingViewModel?.AssociatedAnalysis, TitleType));
            }

            if (DimensionsViewModel.SizeByVariable.IsValid())
            {
                dimensions.AddItem(new SizeByVariableModel(DimensionsViewModel, MappingViewModel?.AssociatedAnalysis, TitleType));
            }

            if (dimensions.ItemsCount > 0)
            {
                legend.AddItem(dimensions);
            }

            return legend.ItemsCount == 0 ? null : legend;
        }

        private VariableNameType TitleType => MappingViewModel?.LegendViewModel?.VariableTitleType ?? VariableNameType.DisplayName;

        /// <summary>The chart variables and the colour and size variables.</summary>
        public override IList<ContainerVariableViewModel> GetUniqueVariables()
        {
            CleanupUniqueVariableDictionary();
            var uniqueList = new List<ContainerVariableViewModel>();
            foreach (var variable in Variables ?? new List<ContainerVariableViewModel>())
            {
                AddOrGetContainerVariableViewModel(uniqueList, variable);
            }

            if (DimensionsViewModel?.ColorByVariable.IsValid() == true)
            {
                AddOrGetContainerVariableViewModel(uniqueList, DimensionsViewModel.ColorByVariable);
            }

            if (DimensionsViewModel?.SizeByVariable.IsValid() == true)
            {
                AddOrGetContainerVariableViewModel(uniqueList, DimensionsViewModel.SizeByVariable);
            }

            UpdateUniqueVariablesModel(uniqueList);
            return uniqueList;
        }

        public override VariableEntityData GetUniqueVariablesAndEntities()
        {
            var data = new VariableEntityData
            {
                UniqueVariables = GetUniqueVariables(),
                UniqueEntities = GetUniqueEntities()
            };
            data.HasChanged = !data.IsSame(LastVariableData);
            LastVariableData = data;
            return data;
        }

        /// <summary>The entities of the split category.</summary>
        public IList<Velroren.Production.Ofm.Charts.Common.DataCache.EntityPair> GetUniqueEntities()
        {
            return SplitByCategory == null
                ? new List<Velroren.Production.Ofm.Charts.Common.DataCache.EntityPair>()
                : EntityIdentifierViewModelsToEntityPairs(new[] { SplitByCategory });
        }

        public override void Dispose()
        {
            if (TurnOffDispose)
            {
                return;
            }

            SeriesDataFactory?.Dispose();
            SeriesDataFactory = null;
            DimensionsViewModel = null;
            base.Dispose();
        }

        /// <summary>The layer's own size and colour ranges, over all dates.</summary>
        private void UpdateRanges(AnalysisDataFactory mappingData)
        {
            if (DimensionsViewModel?.SizeByVariable.IsValid() == true)
            {
                var range = SeriesDataFactory.GetVariableDataMinMax(mappingData, DimensionsViewModel.SizeByVariable);
                SizeByMin = range.MinValue;
                SizeByMax = range.MaxValue;
            }

            if (DimensionsViewModel?.ColorByVariable.IsValid() == true)
            {
                var range = SeriesDataFactory.GetVariableDataMinMax(mappingData, DimensionsViewModel.ColorByVariable);
                ColorByMin = range.MinValue;
                ColorByMax = range.MaxValue;
            }
        }

        private void DimensionsOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "OfmColorScale")
            {
                LoadSeriesData();
                ParentCollectionViewModel?.GenerateLegend();
            }
        }
    }
}
