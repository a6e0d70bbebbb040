/*
 * Contour map layer that builds its points from the parent collection's mapping data, grids them
 * into contours and builds a legend entry colouring by the single selected variable. The
 * constructor numbers the layer from a class-wide counter and wires up the two variable-selector
 * commands. It then asks the parent collection, if one is set, to rebuild series data.
 * LoadSeriesData is the shared reload path: it is called on display-date changes and runs before
 * LoadContourGrid. The legend is rebuilt from the current selected variable and colour range each
 * time GenerateSeriesLegend is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Shape;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    public sealed class GeoContourSeriesViewModel : GeoAreaSeriesViewModel
    {
        #region Properties
        /// <summary>
        /// Shared by every GeoContourSeriesViewModel and only ever incremented, so layer numbers
        /// keep rising for the life of the process. For example, the third contour layer created is
        /// named "Contour Layer3" even if the first two were removed.
        /// </summary>
        private static int layerCounter = 0;

        /// <summary>
        /// Gets the model.
        /// </summary>
        public GeoContourSeriesModel ContourModel { get; }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoContourSeriesViewModel"/> class.
        /// </summary>
        /// <param name="factory">The OFM view model factory.</param>
        /// <param name="model">The model.</param>
        public GeoContourSeriesViewModel(OfmViewModelFactory factory, GeoSeriesModel model)
            : this(model)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoContourSeriesViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public GeoContourSeriesViewModel(GeoSeriesModel model)
            : base(model)
        {
            // Increment happens before the copy, so numbering starts at 1, not 0.
            layerCounter++;
            LayerCount = layerCounter;
            // The cast yields null for any other model type; DimensionsViewModel is then left as
            // it is rather than built from contour dimensions.
            ContourModel = Model as GeoContourSeriesModel;
            if (ContourModel != null)
            {
                DimensionsViewModel = new DimensionsViewModel(ContourModel.Dimensions);
            }

            PrepareCommands();
            // Null-conditional because the series may not be attached to a collection yet while it
            // is being constructed.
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

            // Meant to run before the selector is shown: it clears any earlier selection so the
            // user starts empty. A parameter that is not a VariableSelectorViewModel makes it a
            // no-op.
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

                    // Only the first selected variable is used, so this series colours by one
                    // variable at most; any further selections are ignored.
                    var selectableItem = variableViewModel.SelectedVariables.FirstOrDefault();

                    if (selectableItem != null)
                    {
                        ContainerVariableViewModel cVar = new ContainerVariableViewModel(selectableItem);
                        // Replaces the whole variable list with a one-item list rather than
                        // appending, so the previous variable is dropped.
                        VariablesNoEvent = new List<ContainerVariableViewModel> { { cVar } };
                    }

                    // Runs even when nothing was selected, so the parent still rebuilds with the
                    // unchanged variables.
                    ParentCollectionViewModel?.RebuildSeriesData();
                });

            #endregion
        }

        /// <summary>
        /// Builds the series legend.
        /// </summary>
        /// <returns></returns>
        public override LegendTitle GenerateSeriesLegend()
        {
            // A hidden layer contributes nothing to the legend.
            if (!IsVisible)
            {
                return null;
            }
            var name = Name;
            // The key combines the display name with the model id, e.g. "Contour Layer2|<id>", so
            // two layers with equal names still get distinct legend entries.
            LegendTitle seriesLegend = new LegendTitle(name, $"{name}|{Model.Id}");

            // The dimensions are refreshed from the current selection and ColorByMin/ColorByMax
            // just before the legend item is built, so the legend reflects values at call time.
            DimensionsViewModel.ColorByVariable = SelectedVariable();
            DimensionsViewModel.ColorByValueRange = new RangeDouble { MinValue = ColorByMin, MaxValue = ColorByMax };
            LegendSubTitle layerLegendSubtitle = new LegendSubTitle("Contour", $"Contour|{Model.Id}");
            VariableNameType variableNameType = MappingViewModel?.LegendViewModel?.VariableTitleType ?? VariableNameType.DisplayName;
            ColorByVariableModel variableModel = new ColorByVariableModel(DimensionsViewModel, MappingViewModel?.AssociatedAnalysis, SelectedVariable().LegendName(variableNameType));
            layerLegendSubtitle.AddItem(variableModel);
            seriesLegend.AddItem(layerLegendSubtitle);
            // Grid statistics are listed only when gridding is switched on and a grid result
            // exists.
            if (GridType != GeoGridType.Off && GridResult != null)
            {
                seriesLegend.AddItem(BuidlGridStatisticsLegend());
            }

            // An empty title is reported as null so callers can skip it.
            return seriesLegend.ItemsCount != 0 ? seriesLegend : null;
        }

        /// <summary>
        /// The name of the Series ViewModel
        /// </summary>
        public override string Name => $"Contour Layer{LayerCount}";

        /// <inheritdoc/>
        public override void LoadSeriesData()
        {
            if (ParentCollectionViewModel == null)
            {
                return;
            }

            // The view model is passed twice, in two parameter roles, together with the parent's
            // mapping data, the workspace's current filter and this layer's variables and geo
            // points.
            PointList = SeriesDataFactory.BuildSeriesData(this, ParentCollectionViewModel.MappingData,
                WorkspaceService.GetCurrentFilter(), this, Variables, GeoPoints);
            // Called only after PointList has been replaced, so it runs on the freshly built
            // points.
            LoadContourGrid();
        }

        /// <inheritdoc/>
        public override void SetDisplayDate(DateTime date)
        {
            // Data is reloaded for the new date before the time-player message is considered, so
            // the reload happens even when messaging is suppressed.
            LoadSeriesData();
            if (DoNotSendCurrentDataMessage)
            {
                return;
            }

            ViewPort.Messages.UpdateTimePlayerMessage message = new ViewPort.Messages.UpdateTimePlayerMessage(date, MappingViewModel);
            // Skipped silently when no multi-viewport control is found.
            GetMultiViewPortControl()?.ExecuteMessage(message);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            // Base resources are released before the series data factory.
            base.Dispose();
            SeriesDataFactory?.Dispose();
        }
    }
}
