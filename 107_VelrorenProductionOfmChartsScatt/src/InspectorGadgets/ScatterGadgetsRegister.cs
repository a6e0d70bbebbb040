/*
 * Registers three scatter chart inspector gadgets with the shared inspector service: chart area,
 * scatter curve and regression. Each manifest pairs a gadget type's full name and title with its
 * IsApplicable test and with factories for its view model and a generic property view. The flag is
 * set before the service is checked. After the first call, later calls return at once, even if the
 * service was null on that first call and nothing was registered.
 */
using System.Windows.Controls;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.Views;

namespace Velroren.Production.Ofm.Charts.ScatterChart.InspectorGadgets
{
    public class ScatterGadgetsRegister
    {
        private static bool _registered;

        /// <summary>
        /// The manifests are static and built once. Their factory lambdas create a new view model
        /// and a new view on each invocation.
        /// </summary>
        private static readonly GadgetManifest ChartAreaGadgetManifest = new GadgetManifest(
            typeof(ScatterChartAreaGadgetViewModel).FullName, "Chart Area",
            ScatterChartAreaGadgetViewModel.IsApplicable, () => new ScatterChartAreaGadgetViewModel(),
            () => new GenericPropertyGadgetView(), "Chart Area");

        private static readonly GadgetManifest ScatterChartCurveGadgetManifest = new GadgetManifest(
            typeof(ScatterChartCurveGadgetViewModel).FullName, "Scatter",
            ScatterChartCurveGadgetViewModel.IsApplicable, () => new ScatterChartCurveGadgetViewModel(),
            () => new GenericPropertyGadgetView(), "Scatter");

        private static readonly GadgetManifest ScatterChartFitCurveGadgetManifest = new GadgetManifest(
            typeof(ScatterChartFitCurveGadgetViewModel).FullName, "Regression",
            ScatterChartFitCurveGadgetViewModel.IsApplicable, () => new ScatterChartFitCurveGadgetViewModel(),
            () => new GenericPropertyGadgetView(), "Regression");

        public static void Register()
        {
            if (_registered)
            {
                return;
            }
            _registered = true;
            // The service may be null, and in that case no gadget is registered.
            var spectorService = Velroren.Production.Ofm.Common.OfmServices.SpectorService;
            if (spectorService != null)
            {
                spectorService.RegisterGadget(ChartAreaGadgetManifest);
                spectorService.RegisterGadget(ScatterChartCurveGadgetManifest);
                spectorService.RegisterGadget(ScatterChartFitCurveGadgetManifest);
            }
        }
    }
}
