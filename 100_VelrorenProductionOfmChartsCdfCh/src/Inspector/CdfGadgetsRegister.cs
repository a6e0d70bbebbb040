/*
 * Registers the CDF chart's inspector gadgets with the application's inspection service, at most
 * once. Each manifest pairs a gadget view model type's full name with a display name, an
 * applicability test, factories for the view model and a generic property view, and a caption.
 */
using Velroren.Production.Ofm.Charts.CdfChart.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.Views;

namespace Velroren.Production.Ofm.Charts.CdfChart.Inspector
{
	public static class CdfGadgetsRegister
	{
        static bool _registered;

        /// <summary>
        /// Registers the CDF chart gadgets once.
        /// </summary>
        public static void Register()
        {
            // The flag is set before the service is looked up. If the service is null on the first
            // call, later calls still return here without registering anything.
            if (_registered)
                return;

            _registered = true;

            var spectorService = OfmServices.SpectorService;
            if (spectorService != null)
            {
                spectorService.RegisterGadget(ChartAreaGadgetManifest);
                spectorService.RegisterGadget(CdfChartCurveGadgetManifest);
            }
        }

		/// <summary>
		/// The factories are lambdas, so each call creates a new view model or view instead of
		/// sharing one instance.
		/// </summary>
		private static readonly GadgetManifest ChartAreaGadgetManifest = new GadgetManifest(typeof(CdfChartAreaGadgetViewModel).FullName,
																							"Chart Area",
																							CdfChartAreaGadgetViewModel.IsApplicable,
																							() => new CdfChartAreaGadgetViewModel(),
																							()=> new GenericPropertyGadgetView(),
																							"Chart Area",
																							null);

		private static readonly GadgetManifest CdfChartCurveGadgetManifest = new GadgetManifest(typeof(CdfChartCurveGadgetViewModel).FullName,
																							"Cdf Line",
																							CdfChartCurveGadgetViewModel.IsApplicable,
																							() => new CdfChartCurveGadgetViewModel(),
																							() => new GenericPropertyGadgetView(),
																							"Cdf Line",
																							null);

		/// <summary>
		/// Uses its own applicability test and the caption "All Curves", but shares the "Cdf Line"
		/// display name with the curve manifest.
		/// </summary>
		private static readonly GadgetManifest LineChartAllCurvesGadgetManifest =  new GadgetManifest( typeof ( CdfChartAllCurvesGadgetViewModel ).FullName,
																									"Cdf Line",
																									CdfChartAllCurvesGadgetViewModel.IsApplicable,
																									() => new CdfChartAllCurvesGadgetViewModel(),
																									() => new GenericPropertyGadgetView(),
																									"All Curves",
																									null);
	}
}
