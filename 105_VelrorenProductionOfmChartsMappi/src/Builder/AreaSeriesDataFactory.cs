/*
 * Fills in an existing list of map points and builds a separate list of virtual points for an area
 * series. BuildSeriesData returns the caller's list, changed in place. It acts only when the first
 * analysis result has an index at the data factory's current date. Each valid point is then tagged
 * as a completion and given the data factory, and it gets a color when a color-by variable and
 * caller variables are present. GetVirtualGeoPoints turns the view model's virtual points into
 * points and widens the view model's color-by range to cover their values.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Ofm.Charts.Mapping.Builder
{
    public class AreaSeriesDataFactory : GeoSeriesDataFactory
    {


        #region Internal Methods
        public IList<GeoPoint> BuildSeriesData(GeoAreaSeriesViewModel seriesViewModel, AnalysisDataFactory dataFactory, Entity currentFilter, IGeoSeriesViewModel viewModel,
            IList<ContainerVariableViewModel> variables, List<GeoPoint> geoPoints)
        {
            // Both early exits return a new empty list rather than the caller's geoPoints, so
            // callers cannot rely on getting their own list back.
            if (dataFactory == null)
            {
                return new List<GeoPoint>();
            }
            if (currentFilter == null)
            {
                return new List<GeoPoint>();
            }

            ContainerVariableViewModel colorByVariable = null;
            // Only the first variable of the series view model drives coloring; any further
            // variables are ignored here.
            if (viewModel.Variables != null && viewModel.Variables.Count > 0)
            {
                colorByVariable = viewModel.Variables.First();
            }


            if (colorByVariable != null)
            {
                colorByVariable = seriesViewModel.GetSerializedContainerVariableViewModel(colorByVariable);
            }
            // True only when the caller passed at least one variable and a color-by variable was
            // found; beyond this count check, variables is not read here.
            var filterColors = variables != null && variables.Count > 0 && colorByVariable != null;


            // Only the first analysis result is used to find the index for the current date; a
            // negative index leaves every point untouched, but the list is still returned.
            var geoDataResults = dataFactory.AnalysisResults.Results().FirstOrDefault();
            var currentIndex = GetIndexAtTime(geoDataResults.Value, dataFactory.CurrentDate);
            if (currentIndex >= 0)
            {
                foreach (var geoPoint in geoPoints)
                {
                    // Points flagged as invalid are skipped and keep whatever category, factory
                    // and color they already had.
                    if (!geoPoint.IsNotValid())
                    {
                        geoPoint.CategoryValueName = "Completion";
                        geoPoint.DataFactory = dataFactory;

                        if (filterColors)
                        {
                            FillInGeoPointColorBy(dataFactory, colorByVariable, geoPoint, currentIndex);
                        }
                    }
                }
            }

            // Same instance as the geoPoints argument, now modified in place.
            return geoPoints;
        }

        /// <summary>
        /// Add all the Virtual Points in the Map Area.
        /// </summary>
        /// <param name="viewModel">The GeoAreaSeriesViewModel from which to get the relevant options</param>
        public static List<GeoPoint> GetVirtualGeoPoints(GeoAreaSeriesViewModel viewModel)
        {
            var geoPoints = new List<GeoPoint>();
            if (viewModel == null)
            {
                return geoPoints;
            }

            foreach (VirtualGeoPoint vp in viewModel.VirtualPoints)
            {
                var virtualPoint = new GeoPoint(vp.Name, vp.X, vp.Y, vp.Date, vp.Name, null, null);
                virtualPoint.ColorBy = vp.Value;

                // Make sure we are using the virtual point for custom colors.
                virtualPoint.IsVirtualPoint = true;

                // Add the virtaul point to the Area list.
                geoPoints.Add(virtualPoint);
                // The range is only ever widened, never reset, so extremes from earlier calls
                // persist; for example, an existing minimum of 5 and a virtual value of 2 gives a
                // minimum of 2.
                viewModel.ColorByMin = (Math.Min(viewModel.ColorByMin, vp.Value));
                viewModel.ColorByMax = (Math.Max(viewModel.ColorByMax, vp.Value));
            }

            return geoPoints;
        }

        #endregion

    }
}
