/*
 * Builds one map point per completion in the workspace's current filter, placed where the analysis
 * data factory locates it. A missing data factory or workspace gives an empty list, as does a
 * workspace with no current filter.
 */
using System.Collections.Generic;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;

namespace Velroren.Production.Ofm.Charts.Mapping.Builder
{
    public class WellSpacingSeriesDataFactory : GeoSeriesDataFactory
    {
        public IList<GeoPoint> BuildSeriesData(GeoWellSpacingSeriesViewModel viewModel, AnalysisDataFactory dataFactory, Workspace workspace, IList<ContainerVariableViewModel> variables)
        {
            if (dataFactory == null)
            {
                return new List<GeoPoint>();
            }

            if (workspace == null)
            {
                return new List<GeoPoint>();
            }

            var geoPoints = new List<GeoPoint>();

            if (workspace.CurrentFilter != null)
            {
                foreach (var completion in workspace.CurrentFilter.Completions)
                {
                    var entity = completion.GetEntity();
                    string name = completion.DisplayName;

                    var point = dataFactory.GetGeoPointLocation(viewModel, completion);

                    double x = point.X;
                    double y = point.Y;

                    // Completions whose X or Y equals -99999, as MathUtility.IsEqual compares
                    // them, get no point.
                    if (MathUtility.IsEqual(x, -99999d) || MathUtility.IsEqual(y, -99999d)) continue;

                    var wp = new GeoPoint(name, x, y, NullDate, entity.Name, completion.GetEntity(), "Completion");
                    geoPoints.Add(wp);
                }
            }

            return geoPoints;
        }     
    }
}
