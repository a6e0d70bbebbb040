/*
 * Map scale layer that draws a coordinate grid of polylines over the map and carries its line
 * style and label settings. It has no data points and no legend, and it reports no variables, so
 * the data-related overrides do nothing. ReBuildScale receives the visible map rectangle, stores
 * it in GeoMap and either has ScaleSeriesDataFactory build the grid from this view model or clears
 * it when the scale grid is hidden. Line type, thickness and colour wrap values held on the
 * GeoScaleSeriesModel.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Builder;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    public sealed class GeoScaleSeriesViewModel : GeoSeriesViewModel
    {
        /// <summary>
        /// Set by ReBuildScale before the factory runs, so the factory reads the current map
        /// bounds.
        /// </summary>
        internal Rect GeoMap { get; set; }

        #region Properties

        /// <summary>
        /// Grid lines shown by the view; null after disposal.
        /// </summary>
        private List<GeoPolyLine> geoGridBackingField;

        private CompoundValueViewModel<string> lineTypeBackingField;

        private CompoundValueViewModel<int> lineThicknessBackingField;

        private CompoundColorViewModel lineBrushBackingField;

        /// <summary>
        /// Gets the model.
        /// </summary>
        public GeoScaleSeriesModel ScaleModel { get; }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the model.
        /// </summary>
        public override GeoLayer Layer => ScaleModel.Layer;

        /// <summary>
        /// Settable because Dispose releases and clears it.
        /// </summary>
        public ScaleSeriesDataFactory SeriesDataFactory { get; set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoScaleSeriesViewModel"/> class.
        /// </summary>
        /// <param name="factory">The OFM view model factory.</param>
        /// <param name="model">The model.</param>
        public GeoScaleSeriesViewModel(OfmViewModelFactory factory, GeoSeriesModel model)
            : this(model)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoScaleSeriesViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public GeoScaleSeriesViewModel(GeoSeriesModel model)
            : base(model)
        {
            // ScaleModel is null when the model is not a GeoScaleSeriesModel; the style properties
            // below then cannot be used.
            ScaleModel = Model as GeoScaleSeriesModel;
            IsDisposed = false;
            DataPropertyNames = new List<string>();
            SeriesDataFactory = new ScaleSeriesDataFactory();
            PointList = new List<GeoPoint>();
            // Starts with an empty grid so bindings see a list before the first ReBuildScale.
            GeoGrid = new List<GeoPolyLine>();
            Variables = new List<ContainerVariableViewModel>();
            if (ScaleModel != null)
            {
                // ScaleLabel is left null if the model is not a scale model.
                ScaleLabel = new TextBoxViewModel(ScaleModel.FontTextBox);
            }

            // Runs before the data property names are registered.
            RebuildSeriesData();

            DataPropertyNames.Add("IsSetupVisible");
            DataPropertyNames.Add("IsVisible");
        }

        public override void RebuildSeriesData()
        {
            LoadSeriesData();
        }

        protected override void ReBuildPointList()
        {
            LoadSeriesData();
        }

        /// <summary>
        /// Builds the series legend.
        /// </summary>
        /// <returns></returns>
        public override LegendTitle GenerateSeriesLegend()
        {
            return null;
        }

        /// <summary>
        /// Expects MappingViewModel to be set, since it is read without a null check.
        /// </summary>
        public void ReBuildScale(Rect geoMap)
        {
            GeoMap = geoMap;
            if (MappingViewModel.IsScaleGridVisible)
            {
                // The factory receives this view model and fills in the grid; GeoMap has to be
                // assigned first, as done above.
                SeriesDataFactory.BuildScaleData(this);
            }
            else
            {
                // A new empty list, rather than clearing the old one, so the GeoGrid setter raises
                // PropertyChanged and the view drops the lines.
                GeoGrid = new List<GeoPolyLine>();
            }
        }

        /// <summary>
        /// The name of the Series ViewModel
        /// </summary>
        public override string Name => "Scale Layer";

        /// <summary>
        /// Gets a value indicating whether this instance has setup options.
        /// </summary>
        public override bool HasSetupOptions => true;

        public List<GeoPolyLine> GeoGrid
        {
            get { return geoGridBackingField; }
            set
            {
                geoGridBackingField = value;
                OnPropertyChanged(nameof(GeoGrid));
            }
        }

        public bool IsDefaultGridStyle
        {
            get => ScaleModel.IsDefaultGridStyle;
            set
            {
                // Notifies only on a real change; LineThickness and LineType are also re-announced
                // so bindings re-read them when the default style is toggled.
                if (ScaleModel.IsDefaultGridStyle != value)
                {
                    ScaleModel.IsDefaultGridStyle = value;
                    OnPropertyChanged(nameof(IsDefaultGridStyle));
                    OnPropertyChanged(nameof(LineThickness));
                    OnPropertyChanged(nameof(LineType));
                }
            }
        }

        /// <summary>
        /// Each wrapper is created lazily on first access over the model's value and then reused.
        /// </summary>
        public CompoundValueViewModel<string> LineType => lineTypeBackingField ?? (lineTypeBackingField = new CompoundValueViewModel<string>(ScaleModel.LineType)); 

        public CompoundValueViewModel<int> LineThickness => lineThicknessBackingField ?? (lineThicknessBackingField = new CompoundValueViewModel<int>(ScaleModel.LineThickness));

        public CompoundColorViewModel LineColor => lineBrushBackingField ?? (lineBrushBackingField = new CompoundColorViewModel(ScaleModel.LineColor));

        public TextBoxViewModel ScaleLabel { get; }

        /// <summary>
        /// Gets the unique variables.
        /// </summary>
        public override IList<ContainerVariableViewModel> GetUniqueVariables()
        {
            return new List<ContainerVariableViewModel>();
        }

        /// <summary>
        /// Updates the selected points.
        /// </summary>
        public override void UpdateSelectedPoints()
        {
        }

        public override VariableEntityData GetUniqueVariablesAndEntities()
        {
            // Reports no variables and never a change, so this layer never triggers a variable
            // refresh.
            return new VariableEntityData { HasChanged = false };
        }

        /// <inheritdoc/>
        public override void LoadSeriesData()
        {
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

            if (TurnOffDispose)
            {
                return;
            }

            // The factory is disposed and cleared, and the grid set to null, before the base is
            // disposed; setting GeoGrid to null also raises PropertyChanged.
            SeriesDataFactory?.Dispose();
            SeriesDataFactory = null;
            GeoGrid = null;
            base.Dispose();
        }
    }
}
