/*
 * Grid map layer, parallel to the contour layer, that builds its points from the parent
 * collection's mapping data and grids them. It colours the legend entry by the single selected
 * variable. The constructor numbers the layer from its own class-wide counter, wires up the two
 * variable-selector commands and asks the parent collection, if set, to rebuild series data.
 * Compared with the contour layer, its legend passes the selected variable through
 * GetSerializedContainerVariableViewModel, and it exposes a bindable ColorScale. Changing the
 * display date only forwards a time-player message, and disposal can be suppressed through
 * TurnOffDispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Shape;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    public sealed class GeoGridSeriesViewModel : GeoAreaSeriesViewModel
    {
        #region Properties
        /// <summary>
        /// Counts GeoGridSeriesViewModel instances only; it is separate from the contour counter,
        /// so "Grid Layer1" and "Contour Layer1" can coexist. It is never decremented.
        /// </summary>
        private static int layerCounter = 0;

        /// <summary>
        /// Gets the model.
        /// </summary>
        public GeoGridSeriesModel GridModel { get; }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoGridSeriesViewModel"/> class.
        /// </summary>
        /// <param name="factory">The OFM view model factory.</param>
        /// <param name="model">The model.</param>
        public GeoGridSeriesViewModel(OfmViewModelFactory factory, GeoSeriesModel model)
            : this(model)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoGridSeriesViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public GeoGridSeriesViewModel(GeoSeriesModel model)
            : base(model)
        {
            // Pre-increment then copy gives the first grid layer the number 1.
            layerCounter++;
            LayerCount = layerCounter;
            // Null unless the model really is a GeoGridSeriesModel, in which case the dimensions
            // view model is not rebuilt here.
            GridModel = Model as GeoGridSeriesModel;
            if (GridModel != null)
            {
                DimensionsViewModel = new DimensionsViewModel(GridModel.Dimensions);
            }

            PrepareCommands();
            // Null-conditional because the series may not yet belong to a collection during
            // construction.
            ParentCollectionViewModel?.RebuildSeriesData();
        }

        /// <summary>
        /// Gets the add single variable to X series command.
        /// </summary>
        public ICommand AddSingleVariableToSeriesCommand { get; private set; }

        /// <summary>
        /// Gets the open single variable selector command.
        /// </summary>
        public ICommand OpenSingleVariableSelectorCommand { get; private set; }

        private void PrepareCommands()
        {
            #region OpenSingleVariableSelectorCommand Command

            // Clears the selector's previous choice before it is shown; ignores any parameter that
            // is not a VariableSelectorViewModel.
            OpenSingleVariableSelectorCommand = new RelayCommand(
                    delegate (object x)
                    {
                        var variableViewModel = x as VariableSelectorViewModel;
                        if (variableViewModel == null)
                        {
                            return;
                        }

                        variableViewModel.ClearSelectedVariables();
                    });

            AddSingleVariableToSeriesCommand = new RelayCommand(
                delegate (object x)
                {
                    var variableViewModel = x as VariableSelectorViewModel;
                    if (variableViewModel == null)
                    {
                        return;
                    }

                    // Only the first selected variable is taken, so the layer is driven by one
                    // variable at most.
                    var selectableItem = variableViewModel.SelectedVariables.FirstOrDefault();

                    if (selectableItem != null)
                    {
                        ContainerVariableViewModel cVar = new ContainerVariableViewModel(selectableItem);
                        // The whole variable list is replaced by a one-item list, dropping
                        // whatever variable was there before.
                        VariablesNoEvent = new List<ContainerVariableViewModel> { { cVar } };
                    }

                    // Runs even when no variable was selected, triggering a rebuild with the
                    // unchanged variables.
                    ParentCollectionViewModel?.RebuildSeriesData();
                });

            #endregion
        }

        /// <summary>
        /// The name of the Series ViewModel
        /// </summary>
        public override string Name => $"Grid Layer{LayerCount}";

        /// <summary>
        /// Builds the series legend.
        /// </summary>
        /// <returns></returns>
        public override LegendTitle GenerateSeriesLegend()
        {
            // Hidden layers yield no legend.
            if (!IsVisible)
            {
                return null;
            }
            var name = Name;
            // Name plus model id makes the legend key unique per layer, e.g. "Grid Layer1|<id>".
            LegendTitle seriesLegend = new LegendTitle(name, $"{name}|{Model.Id}");

            // The selected variable is passed through GetSerializedContainerVariableViewModel
            // before being used as the colour-by variable, unlike the name lookup below, which
            // uses SelectedVariable() directly.
            DimensionsViewModel.ColorByVariable = GetSerializedContainerVariableViewModel(SelectedVariable());
            DimensionsViewModel.ColorByValueRange = new RangeDouble { MinValue = ColorByMin, MaxValue = ColorByMax };
            LegendSubTitle layerLegendSubtitle = new LegendSubTitle("Grid", $"Grid|{Model.Id}");
            VariableNameType variableNameType = MappingViewModel?.LegendViewModel?.VariableTitleType ?? VariableNameType.DisplayName;
            ColorByVariableModel variableModel = new ColorByVariableModel(DimensionsViewModel, MappingViewModel?.AssociatedAnalysis, SelectedVariable().LegendName(variableNameType));
            layerLegendSubtitle.AddItem(variableModel);
            seriesLegend.AddItem(layerLegendSubtitle);
            // Statistics appear only when gridding is on and a grid result has been computed.
            if (GridType != GeoGridType.Off && GridResult != null)
            {
                seriesLegend.AddItem(BuidlGridStatisticsLegend());
            }

            // Returns null rather than an empty title so callers can skip this layer.
            return seriesLegend.ItemsCount != 0 ? seriesLegend : null;
        }

        /// <summary>
        /// Backing store for ColorScale; nothing else in this class writes it.
        /// </summary>
        private CustomPaletteColorScale colorScaleBackingField;

        public CustomPaletteColorScale ColorScale
        {
            get => this.colorScaleBackingField;

			set
			{
                // PropertyChanged is raised on every assignment, even when the same scale is set
                // again.
                this.colorScaleBackingField = value; 
                this.OnPropertyChanged("ColorScale");
			} 
        }

        /// <inheritdoc/>
        public override void LoadSeriesData()
        {
            if (ParentCollectionViewModel == null)
            {
                return;
            }

            // Builds the points from the parent's mapping data, the workspace's current filter,
            // the variables and geo points, passing this view model in two roles.
            PointList = SeriesDataFactory.BuildSeriesData(this, ParentCollectionViewModel.MappingData,
                WorkspaceService.GetCurrentFilter(), this, Variables, GeoPoints);
            // Gridding runs after PointList has been replaced.
            LoadContourGrid();
        }

        /// <inheritdoc/>
        public override void SetDisplayDate(DateTime date)
        {
            // This layer does not reload series data for the new date; it only forwards the date
            // to the time player, and not even that when messaging is suppressed.
            if (DoNotSendCurrentDataMessage)
            {
                return;
            }

            ViewPort.Messages.UpdateTimePlayerMessage message = new ViewPort.Messages.UpdateTimePlayerMessage(date, MappingViewModel);
            GetMultiViewPortControl()?.ExecuteMessage(message);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            // When TurnOffDispose is set, neither the base state nor the series data factory is
            // released.
            if (TurnOffDispose)
            {
                return;
            }

            base.Dispose();
            // The factory is disposed after the base.
            SeriesDataFactory?.Dispose();
        }
    }
}
