using System;
using System.Collections.Generic;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Common.Legend;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    /// <summary>
    /// Placeholder for an empty layer: it loads nothing, has no legend entry and keeps its own
    /// point list.
    /// </summary>
    public class GeoNoSeriesViewModel : GeoSeriesViewModel
    {
        #region Properties
        /// <summary>
        /// Static and never decremented, so "No Layer" numbers keep rising for the life of the
        /// process.
        /// </summary>
        private static int layerCounter = 0;


        /// <summary>
        /// Gets the model.
        /// </summary>
        public override GeoLayer Layer => Model.Layer;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoNoSeriesViewModel"/> class.
        /// </summary>
        /// <param name="factory">The OFM view model factory.</param>
        /// <param name="model">The model.</param>
        public GeoNoSeriesViewModel(OfmViewModelFactory factory, GeoSeriesModel model)
            : this(model)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoNoSeriesViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public GeoNoSeriesViewModel(GeoSeriesModel model)
            : base(model)
        {
            // Takes the next number for the name; unlike the data layers it does not ask the
            // collection to rebuild.
            layerCounter++;
            LayerCount = layerCounter;
            IsDisposed = false;
            DataPropertyNames = new List<string>();
            // Starts empty and stays empty, since nothing in this class ever fills it.
            PointList = new List<GeoPoint>();

            DataPropertyNames.Add("IsSetupVisible");
            DataPropertyNames.Add("IsVisible");
        }

        public override void RebuildSeriesData()
        {

        }

        protected override void ReBuildPointList()
        {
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
        /// The name of the Series ViewModel
        /// </summary>
        public override string Name => $"No Layer{LayerCount}";

        /// <summary>
        /// Gets the points.
        /// </summary>
        public IList<GeoPoint> PointList { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance has setup options.
        /// </summary>
        public override bool HasSetupOptions => false;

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
            return;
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
        /// Returns null, unlike the scale layer's HasChanged-false result, so callers must handle a
        /// missing result.
        /// </summary>
        public override VariableEntityData GetUniqueVariablesAndEntities()
        {
            return null;
        }
    }
}
