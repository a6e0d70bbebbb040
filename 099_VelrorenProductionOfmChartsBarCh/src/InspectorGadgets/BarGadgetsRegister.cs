/*
 * Makes the bar chart's three inspector gadgets, for the category axis, the chart area and the bar
 * curve, known to the shared inspection service. Each manifest is built once, keyed by its view
 * model's full type name, and pairs that view model's applicability test and factory with a
 * generic property view. Register adds all three at most once.
 */
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.Views;

namespace Velroren.Production.Ofm.Charts.BarChart.InspectorGadgets
{
    public class BarGadgetsRegister
    {
        /// <summary>
        /// The factories are lambdas, so each call creates a fresh view model and view instead of
        /// sharing one instance.
        /// </summary>
        private static readonly GadgetManifest CategoryAxisGadgetManifest = new GadgetManifest(
            typeof(CategoryAxisGadgetViewModel).FullName,
            "CategoryAxis",
            CategoryAxisGadgetViewModel.IsApplicable,
            () => new CategoryAxisGadgetViewModel(),
            () => new GenericPropertyGadgetView(), "CategoryAxis", null);

        private static readonly GadgetManifest ChartAreaGadgetManifest = new GadgetManifest(
            typeof(BarChartAreaGadgetViewModel).FullName,
            "Chart Area",
            BarChartAreaGadgetViewModel.IsApplicable,
            () => new BarChartAreaGadgetViewModel(),
            () => new GenericPropertyGadgetView(), "Chart Area", null);

        private static readonly GadgetManifest BarChartCurveGadgetManifest = new GadgetManifest(
            typeof(BarChartCurveGadgetViewModel).FullName,
            "Bar",
            BarChartCurveGadgetViewModel.IsApplicable,
            () => new BarChartCurveGadgetViewModel(),
            () => new GenericPropertyGadgetView(), "Bar", null);

        private static bool _registered;

        public static void Register()
        {
            if (_registered)
            {
                return;
            }

            // The flag is set before the service check, so a call made while no service exists
            // still counts, and later calls return early without registering anything.
            _registered = true;
            var spectorService = OfmServices.SpectorService;
            if (spectorService != null)
            {
                spectorService.RegisterGadget(CategoryAxisGadgetManifest);
                spectorService.RegisterGadget(ChartAreaGadgetManifest);
                spectorService.RegisterGadget(BarChartCurveGadgetManifest);
            }
        }
    }
}
