/*
 * Heat map layer that builds its points with its own HeatSeriesDataFactory from the parent
 * collection's mapping data and the current workspace. It keeps point selection in step with the
 * map through a DelayedActionInvoker. Each rebuild reloads the points, hands a selection refresh
 * to the invoker and then asks the parent to regenerate the legend. The layer listens to its
 * DimensionsViewModel, so a colour-scale change triggers the same reload. Display options are
 * stored straight on the GeoHeatSeriesModel. The legend always colours by a "none" variable across
 * the colour scale's step range, because heat intensity is not tied to any data variable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Builder;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Shape;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    public sealed class GeoHeatSeriesViewModel : GeoSeriesViewModel
    {
        #region Properties

        /// <summary>
        /// Class-wide and only incremented, so heat layers are numbered 1, 2, 3 and so on across
        /// the process regardless of removals.
        /// </summary>
        private static int layerCounter = 0;

        /// <summary>
        /// Shared by the constructor and both rebuild paths; every action handed to it checks
        /// IsDisposed when it runs, so a layer disposed in the meantime does not touch the
        /// selection.
        /// </summary>
        private readonly DelayedActionInvoker delayedSelectionInvoker;

        /// <summary>
        /// Gets the model.
        /// </summary>
        public GeoHeatSeriesModel HeatModel { get; }

        /// <summary>
        /// Gets the model.
        /// </summary>
        public override GeoLayer Layer => HeatModel.Layer;

        /// <summary>
        /// Created once per instance and disposed with the layer.
        /// </summary>
        public HeatSeriesDataFactory SeriesDataFactory { get; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoHeatSeriesViewModel"/> class.
        /// </summary>
        /// <param name="factory">The OFM view model factory.</param>
        /// <param name="model">The model.</param>
        public GeoHeatSeriesViewModel(OfmViewModelFactory factory, GeoSeriesModel model)
            : this(model)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoHeatSeriesViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public GeoHeatSeriesViewModel(GeoSeriesModel model)
            : base(model)
        {
            // Numbering starts at 1 because the counter is incremented before it is copied.
            layerCounter++;
            LayerCount = layerCounter;
            // Null when the model is not a GeoHeatSeriesModel; the option properties below
            // dereference HeatModel without checks and so require a heat model.
            HeatModel = Model as GeoHeatSeriesModel;
            IsDisposed = false;
            SeriesDataFactory = new HeatSeriesDataFactory();
            DataPropertyNames = new List<string>();
            PointList = new List<GeoPoint>();
            Label = new TextBoxViewModel(HeatModel?.Label);
            if (HeatModel != null)
            {
                // Assigning through the property setter also subscribes to the dimensions'
                // PropertyChanged.
                DimensionsViewModel = new DimensionsViewModel(HeatModel.Dimensions);
                Label = new TextBoxViewModel(HeatModel.Label);
            }

            PointList = new List<GeoPoint>();

            // Registered names of properties whose changes matter to data handling.
            DataPropertyNames.Add("IsSetupVisible");
            DataPropertyNames.Add("IsVisible");

            delayedSelectionInvoker = new DelayedActionInvoker(() =>
            {
                if (!IsDisposed)
                {
                    UpdateSelectedPoints();
                }
            });
            // Null-conditional because the series may not be attached to a collection yet during
            // construction.
            ParentCollectionViewModel?.RebuildSeriesData();
        }

        /// <summary>
        /// Updates the selected points.
        /// </summary>
        public override void UpdateSelectedPoints()
        {
            // Without a mapping view model there is no lock state to pass, so nothing is updated.
            if (MappingViewModel == null)
            {
                return;
            }

            // Selection is delegated to the PointSelectorManager singleton with the map's lock
            // flag.
            PointSelectorManager.Instance.UpdateSelectedPoints(PointList, MappingViewModel.IsLocked);
        }

        public override void RebuildSeriesData()
        {
            // Points are reloaded first so the delayed selection update and the legend work on the
            // new PointList.
            LoadSeriesData();
            delayedSelectionInvoker.InvokeDelayed(() =>
            {
                if (!IsDisposed)
                {
                    UpdateSelectedPoints();
                }
            });
            // The legend is regenerated only after the reload, so it reflects the new data.
            ParentCollectionViewModel?.GenerateLegend();
        }

        protected override void ReBuildPointList()
        {
            // Same sequence as RebuildSeriesData: reload, hand off the selection refresh,
            // regenerate the legend.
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
        /// Builds the series legend.
        /// </summary>
        /// <returns></returns>
        public override LegendTitle GenerateSeriesLegend()
        {
            if (!IsVisible)
            {
                return null;
            }

            var name = Name;
            LegendTitle seriesLegend = new LegendTitle(name, $"{name}|{Model.Id}");

            // Without a workspace service the title is returned without a subtitle, because the
            // "none" variable cannot be obtained.
            if (WorkspaceService == null)
            {
                return seriesLegend;
            }

            DimensionsViewModel.ColorByVariable =
                new ContainerVariableViewModel(WorkspaceService.GetNoneVariable());
            // The range runs from 1 to the colour scale's step count; with 5 steps the legend
            // spans 1 to 5.
            DimensionsViewModel.ColorByValueRange = new RangeDouble { MinValue = 1, MaxValue = DimensionsViewModel.ColorScale.Steps };
            LegendSubTitle layerLegendSubtitle = new LegendSubTitle("Heat Series", $"Heat Series|{Model.Id}");
            ColorByVariableModel variableModel = new ColorByVariableModel(DimensionsViewModel, MappingViewModel?.AssociatedAnalysis, "Heat");
            layerLegendSubtitle.AddItem(variableModel);
            seriesLegend.AddItem(layerLegendSubtitle);

            return seriesLegend.ItemsCount != 0 ? seriesLegend : null;
        }

        /// <summary>
        /// The name of the Series ViewModel
        /// </summary>
        public override string Name => $"Heat Layer{LayerCount}";

        /// <summary>
        /// Gets a value indicating whether this instance has setup options.
        /// </summary>
        public override bool HasSetupOptions => false;

        public bool ShowLabels
        {
            // These options read and write HeatModel directly, so the view model holds no copy
            // that could go stale.
            get => HeatModel.ShowLabels;
            set
            {
                HeatModel.ShowLabels = value;
                OnPropertyChanged("ShowLabels");
            }
        }

        public bool SplitOverlaps
        {
            get => HeatModel.SplitOverlaps;
            set
            {
                HeatModel.SplitOverlaps = value;
                OnPropertyChanged("SplitOverlaps");
            }
        }

        public int DefaultRadius
        {
            get => HeatModel.DefaultRadius;
            set
            {
                HeatModel.DefaultRadius = value;
                OnPropertyChanged("DefaultRadius");
            }
        }

        public GeoShape DefaultShape
        {
            // Stored as text via ToString and read back with FromDisplayName, so the stored string
            // must be a display name GeoShape recognises.
            get => Enumeration.FromDisplayName<GeoShape>(HeatModel.DefaultShape);
            set
            {
                HeatModel.DefaultShape = value.ToString();
                OnPropertyChanged("DefaultShape");
            }
        }

        public GeoChartType ChartType
        {
            // Parses the stored string, passing GeoChartType.Point as the default.
            get => HeatModel.ChartType.ParseEnum(GeoChartType.Point);
            set
            {
                HeatModel.ChartType = value.ToString();
                OnPropertyChanged("ChartType");
            }
        }

        public TextBoxViewModel Label { get; }

        private DimensionsViewModel _dimensionsViewModel;

        public override DimensionsViewModel DimensionsViewModel
        {
            get { return _dimensionsViewModel; }
            set
            {
                // Unsubscribing the old instance keeps a replaced dimensions object from still
                // triggering reloads on this layer.
                if (_dimensionsViewModel != null)
                {
                    _dimensionsViewModel.PropertyChanged -= DimensionsOnPropertyChanged;
                }

                _dimensionsViewModel = value;

                if (_dimensionsViewModel != null)
                {
                    _dimensionsViewModel.PropertyChanged += DimensionsOnPropertyChanged;
                }

                base.OnPropertyChanged("DimensionsViewModel");
            }
        }

        private void DimensionsOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of OfmColorScale matters; it reloads the points and refreshes the
            // legend so both use the new scale.
            if (e.PropertyName == "OfmColorScale")
            {
                LoadSeriesData();
                ParentCollectionViewModel?.GenerateLegend();
            }
        }

        /// <summary>
        /// Gets the unique variables.
        /// </summary>
        public override IList<ContainerVariableViewModel> GetUniqueVariables()
        {
            // A heat layer reports no variables, so it adds none to the shared variable set.
            return new List<ContainerVariableViewModel>();
        }

        /// <inheritdoc/>
        public override void LoadSeriesData()
        {
            // No parent means no mapping data to build from.
            if (ParentCollectionViewModel == null)
            {
                return;
            }

            // Unlike the contour and grid layers, this passes the current workspace rather than
            // the current filter.
            PointList = SeriesDataFactory.BuildSeriesData(this, ParentCollectionViewModel.MappingData,
                WorkspaceService.GetCurrentWorkspace());
        }

        /// <inheritdoc/>
        public override void SetDisplayDate(DateTime date)
        {
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            // When TurnOffDispose is set, neither the base state nor the factory is released.
            if (TurnOffDispose)
            {
                return;
            }

            base.Dispose();
            SeriesDataFactory?.Dispose();
        }

        /// <summary>
        /// Gets the unique variables and entities.
        /// </summary>
        /// <returns></returns>
        public override VariableEntityData GetUniqueVariablesAndEntities()
        {
            // Bundles the empty variable list with the split-by entity, if any.
            VariableEntityData eData = new VariableEntityData
            {
                UniqueVariables = GetUniqueVariables(),
                UniqueEntities = GetUniqueEntities()
            };
            // Compared against the previous call's result and then stored, so a second call with
            // unchanged data reports HasChanged as false; the order of these two lines matters.
            eData.HasChanged = !eData.IsSame(LastVariableData);
            LastVariableData = eData;
            return eData;
        }

        public IList<EntityPair> GetUniqueEntities()
        {
            // The dictionary is created empty on each call, so it holds at most the single
            // SplitByCategory entry.
            Dictionary<string, EntityIdentifierViewModel> uniqueEntities = new Dictionary<string, EntityIdentifierViewModel>();

            // No split category means no entities.
            if (SplitByCategory == null)
            {
                return new List<EntityPair>();
            }

            if (!uniqueEntities.ContainsKey(SplitByCategory.CategoryValueName))
            {
                var value = SplitByCategory;
                uniqueEntities.Add(SplitByCategory.CategoryValueName, value);
            }

            return EntityIdentifierViewModelsToEntityPairs(uniqueEntities.Values);
        }
    }
}
