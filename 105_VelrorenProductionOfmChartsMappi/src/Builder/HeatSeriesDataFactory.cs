/*
 * Builds one heat-map point per completion in the workspace's current filter. It uses the data
 * factory to resolve each completion's map location and drops completions whose X or Y equals
 * -99999. It returns null, not an empty list, when the data factory, workspace or filter is
 * missing, so callers must check for null.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Utilities;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Charts.Mapping.Builder
{

    public class HeatSeriesDataFactory : GeoSeriesDataFactory
    {

        #region Internal Methods
        public IList<GeoPoint> BuildSeriesData(GeoHeatSeriesViewModel viewModel, AnalysisDataFactory dataFactory, Workspace workspace)
        {
            if (dataFactory == null)
            {
                return null;
            }
            if ((workspace == null) || (workspace.CurrentFilter == null))
            {
                return null;
            }

            List<GeoPoint> geoPoints = new List<GeoPoint>();



            // get all completions on the map
            foreach (var completion in workspace.CurrentFilter.Completions)
            {
                string name = completion.DisplayName;

                // gets and adjusts lat/long values using the appropriate CRS
                var point = dataFactory.GetGeoPointLocation(viewModel, completion);
                var longitude = point.X;
                var latitude = point.Y;
                if (!MathUtility.IsEqual(longitude, -99999) && !MathUtility.IsEqual(latitude, -99999))
                {
                    // Each point carries the completion entity, its name, NullDate and the
                    // "Completion" category; no data values are attached here.
                    GeoPoint point2 = new GeoPoint(name, longitude, latitude,  NullDate, completion.GetEntity().Name, completion.GetEntity(), "Completion");
                    geoPoints.Add(point2);
                }
            }


            return geoPoints;
        }


        #endregion


    }
}
