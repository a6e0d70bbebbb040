/*
 * Builds well symbol points from the completions of the workspace's current filter, one per
 * completion with a valid location. BuildSeriesData first fills the colour-by and shape-by
 * dictionaries from the view model's dimension settings, then gathers the points through
 * SymbolPointsByCategory, which hands off to GetSymbolPointsFromCompletions, and locks each
 * point's colour. A missing data factory or workspace gives an empty list before the dictionaries
 * are touched.
 */
using System.Collections.Generic;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Model;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;

namespace Velroren.Production.Ofm.Charts.Mapping.Builder
{
    public class WellSymbolSeriesDataFactory : GeoSeriesDataFactory
    {
        public IList<GeoPoint> BuildSeriesData(GeoWellSymbolSeriesViewModel viewModel, AnalysisDataFactory dataFactory, Workspace workspace, IList<ContainerVariableViewModel> variables, GeoChartType chartType)
        {
            if (dataFactory == null)
            {
                return new List<GeoPoint>();
            }

            if (workspace == null)
            {
                return new List<GeoPoint>();
            }

            var dimensionViewModel = viewModel.DimensionsViewModel;
            PopulateColorByAndShapeByDictionaries(dimensionViewModel);


            var geoPoints = SymbolPointsByCategory(viewModel, dataFactory, workspace);
            // Points only exist when a filter is set, so this check never leaves a built point
            // unlocked.
            if (workspace.CurrentFilter != null)
            {
                foreach (var point in geoPoints)
                {
                    point.LockColor = true;
                }
            }

            return geoPoints;
        }

     

        private List<GeoPoint> SymbolPointsByCategory(GeoWellSymbolSeriesViewModel viewModel, AnalysisDataFactory dataFactory, Workspace workspace)
        {
            return GetSymbolPointsFromCompletions(viewModel, dataFactory, workspace);


        }

        private List<GeoPoint> GetSymbolPointsFromCompletions(GeoWellSymbolSeriesViewModel viewModel, AnalysisDataFactory dataFactory, Workspace workspace)
        {
            var vm = viewModel;
            var result = new List<GeoPoint>();
            // A missing workspace, filter or completion list yields an empty list rather than an
            // exception.
            if (workspace?.CurrentFilter?.Completions == null)
            {
                return result;
            }
            foreach (var completion in workspace.CurrentFilter.Completions)
            {
                var entity = completion.GetEntity();

                var point = dataFactory.GetGeoPointLocation(vm, completion);

                string name = completion.DisplayName;
                if (point.IsNotValid()) continue;

                // The completion's symbol label is carried onto the point; completions with
                // invalid locations were skipped above.
                var wp = new GeoPoint(name, point.X, point.Y, NullDate, entity.Name, entity, "Completion") { SymbolLabel = completion.SymbolLabel };

                result.Add(wp);
            }

            return result;
        }
    }
}
