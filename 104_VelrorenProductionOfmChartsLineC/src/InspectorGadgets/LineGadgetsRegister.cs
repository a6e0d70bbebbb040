/*
 * Registers three inspector gadgets for LineGraphViewModel: chart area, a single line curve and
 * all curves. Each gadget comes from a GadgetManifest built from the gadget view model's type
 * name, a title, that view model's IsApplicable check, and factories for a new view model and a
 * GenericPropertyGadgetView. Register adds all three to OfmServices.SpectorService only on its
 * first call.
 */
using System.Windows.Controls;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.Views;

namespace Velroren.Production.Ofm.Charts.LineChart.InspectorGadgets
{
    /// <summary>
    /// Line Gadgets for InspectorService
    /// </summary>
    public static class LineGadgetsRegister
    {
        #region Fields

        /// <summary>
        /// Guards Register so the manifests are not handed to the service more than once.
        /// </summary>
        private static bool _registered;

        // ChartAreaGadget
        private static readonly GadgetManifest ChartAreaGadgetManifest = new GadgetManifest(typeof(Charts.CustomSeries.LineChartControl.InspectorGadgets.ChartAreaGadgetViewModel<
            Charts.LineChart.ViewModels.LineGraphViewModel>).FullName, "Chart Area",
            Charts.CustomSeries.LineChartControl.InspectorGadgets.ChartAreaGadgetViewModel<Charts.LineChart.ViewModels.LineGraphViewModel>.IsApplicable, () =>
                new Charts.CustomSeries.LineChartControl.InspectorGadgets.ChartAreaGadgetViewModel<Charts.LineChart.ViewModels.LineGraphViewModel>(),
                () => new GenericPropertyGadgetView(),
                "Chart Area");

        // LineChartCurveGadget
        private static readonly GadgetManifest LineChartCurveGadgetManifest = new GadgetManifest(typeof(Charts.CustomSeries.LineChartControl.InspectorGadgets.ChartCurveGadgetViewModel<
            Charts.LineChart.ViewModels.LineGraphViewModel>).FullName, "Line",
            Charts.CustomSeries.LineChartControl.InspectorGadgets.ChartCurveGadgetViewModel<Charts.LineChart.ViewModels.LineGraphViewModel>.IsApplicable, () =>
                new Charts.CustomSeries.LineChartControl.InspectorGadgets.ChartCurveGadgetViewModel<Charts.LineChart.ViewModels.LineGraphViewModel>(),
                () => new GenericPropertyGadgetView(),
                "Line");

        // LineChartAllCurvesGadget
        private static readonly GadgetManifest LineChartAllCurvesGadgetManifest = new GadgetManifest(typeof(Charts.CustomSeries.LineChartControl.InspectorGadgets.ChartAllCurvesGadgetViewModel<
            Charts.LineChart.ViewModels.LineGraphViewModel>).FullName, "Line",
            Charts.CustomSeries.LineChartControl.InspectorGadgets.ChartAllCurvesGadgetViewModel<Charts.LineChart.ViewModels.LineGraphViewModel>.IsApplicable, () =>
                new Charts.CustomSeries.LineChartControl.InspectorGadgets.ChartAllCurvesGadgetViewModel<Charts.LineChart.ViewModels.LineGraphViewModel>(),
                () => new GenericPropertyGadgetView(),
                "All Curves");

        #endregion Fields

        #region Public Methods

        public static void Register()
        {
            if (_registered)
            {
                return;
            }

            // Set before the service lookup, so if the service is null on the first call, later
            // calls also register nothing.
            _registered = true;

            ISpectorService ispector = OfmServices.SpectorService;
            // Without an inspector service the gadgets are not registered.
            if (ispector != null)
            {
                ispector.RegisterGadget(ChartAreaGadgetManifest);
                ispector.RegisterGadget(LineChartCurveGadgetManifest);
                ispector.RegisterGadget(LineChartAllCurvesGadgetManifest);
            }
        }
        #endregion Public Methods
    }
}
