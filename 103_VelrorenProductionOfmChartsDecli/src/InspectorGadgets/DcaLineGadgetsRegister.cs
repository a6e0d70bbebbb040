using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.InspectorGadgets;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.Views;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.InspectorGadgets
{
    /// <summary>
    /// Registers the decline-curve inspector panels with the inspector service once per process.
    /// The manifests are built by the static constructor, so they exist before Register can run.
    /// </summary>
    public static class DcaLineGadgetsRegister
    {
        private static readonly GadgetManifest DcaChartCurveGadgetManifest;
        private static readonly GadgetManifest DcaLineChartCurveGadgetManifest;
        private static readonly GadgetManifest ChartAreaGadgetManifest;
        private static readonly GadgetManifest DcaAllCurvesGadgetManifest;
        private static readonly GadgetManifest DcaLegendGadgetGadgetManifest;

        private static bool registered;

        public static void Register()
        {
            // Later calls return here, so no manifest is ever registered twice.
            if (registered)
            {
                return;
            }

            // The flag is set before the null check, so if the service is null on the first call,
            // later calls will still not register anything.
            registered = true;
            if (DeclineCurvesAnalysis.SpectorService != null)
            {
                DeclineCurvesAnalysis.SpectorService.RegisterGadget(DcaChartCurveGadgetManifest);
                DeclineCurvesAnalysis.SpectorService.RegisterGadget(DcaLineChartCurveGadgetManifest);
                DeclineCurvesAnalysis.SpectorService.RegisterGadget(DcaAllCurvesGadgetManifest);
                DeclineCurvesAnalysis.SpectorService.RegisterGadget(ChartAreaGadgetManifest);
                DeclineCurvesAnalysis.SpectorService.RegisterGadget(DcaLegendGadgetGadgetManifest);
            }
        }

        /// <summary>
        /// Every manifest gets the full type name of its view model as its gadget name, and every
        /// one uses the generic property view to show its panel.
        /// </summary>
        static DcaLineGadgetsRegister()
        {
            DcaChartCurveGadgetManifest = new GadgetManifest(
                GadgetName: typeof(DcaChartCurveGadgetViewModel).FullName,
                DisplayName: "Dca Curve",
                IsApplicableFn: DcaChartCurveGadgetViewModel.IsApplicable,
                CreateGadget: () => new DcaChartCurveGadgetViewModel(),
                CreateView: () => new GenericPropertyGadgetView(),
                InspectorDisplayName: "Dca Curve"
            );

            DcaLineChartCurveGadgetManifest = new GadgetManifest(
                GadgetName: typeof(ChartCurveGadgetViewModel<DcaViewModel>).FullName,
                DisplayName: "Line",
                IsApplicableFn: ChartCurveGadgetViewModel<DcaViewModel>.IsApplicable,
                CreateGadget: () => new ChartCurveGadgetViewModel<DcaViewModel>(),
                CreateView: () => new GenericPropertyGadgetView(),
                InspectorDisplayName: "Line"
            );

            ChartAreaGadgetManifest = new GadgetManifest(
                GadgetName: typeof(ChartAreaGadgetViewModel<DcaViewModel>).FullName,
                DisplayName: "Chart Area",
                IsApplicableFn: ChartAreaGadgetViewModel<DcaViewModel>.IsApplicable,
                CreateGadget: () => new ChartAreaGadgetViewModel<DcaViewModel>(),
                CreateView: () => new GenericPropertyGadgetView(),
                InspectorDisplayName: "Chart Area"
            );

            // This manifest shares the "Line" display name with the line manifest. Its gadget name
            // comes from a different type and its inspector title is "All Curves", which sets the
            // two apart.
            DcaAllCurvesGadgetManifest = new GadgetManifest(
                GadgetName: typeof(ChartAllCurvesGadgetViewModel<DcaViewModel>).FullName,
                DisplayName: "Line",
                IsApplicableFn: ChartAllCurvesGadgetViewModel<DcaViewModel>.IsApplicable,
                CreateGadget: () => new ChartAllCurvesGadgetViewModel<DcaViewModel>(),
                CreateView: () => new GenericPropertyGadgetView(),
                InspectorDisplayName: "All Curves"
            );

            DcaLegendGadgetGadgetManifest = new GadgetManifest(
                GadgetName: typeof(DcaLegendGadgetViewModel).FullName,
                DisplayName: "Legend",
                IsApplicableFn: DcaLegendGadgetViewModel.IsApplicable,
                CreateGadget: () => new DcaLegendGadgetViewModel(),
                CreateView: () => new GenericPropertyGadgetView(),
                InspectorDisplayName: "Forecast Legend"
            );
        }
    }
}
