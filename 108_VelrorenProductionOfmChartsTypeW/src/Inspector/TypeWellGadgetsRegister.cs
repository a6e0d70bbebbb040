/*
 * Registers the two type-well inspector gadgets, chart area and type curve, with the inspector
 * service at most once. Each manifest pairs the view model's full type name as its identifier with
 * a title and the view model's static IsApplicable check. It also supplies factories for a fresh
 * view model and a GenericPropertyGadgetView, with no icon.
 */
using System.Windows.Controls;
using System.Windows.Media;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.Views;

namespace Velroren.Production.Ofm.Charts.TypeWell.Inspector
{
    public static class TypeWellGadgetsRegister
    {
        private static bool _registered;
        private static readonly GadgetManifest ChartAreaGadgetManifest =
            new GadgetManifest(
                typeof(TypeWellAreaGadgetViewModel).FullName,
                "Chart Area",
                TypeWellAreaGadgetViewModel.IsApplicable,
                () => new TypeWellAreaGadgetViewModel(),
                () => new GenericPropertyGadgetView(),
                 "Chart Area",
                default(ImageSource));

        private static readonly GadgetManifest TypeWellCurveGadgetManifest =
                    new GadgetManifest(
                        typeof(TypeWellCurveGadgetViewModel).FullName,
                        "Type Curve",
                        TypeWellCurveGadgetViewModel.IsApplicable,
                        () => new TypeWellCurveGadgetViewModel(),
                        () => new GenericPropertyGadgetView(),
                        "Type Curve",
                        default(ImageSource));

        public static void Register()
        {
            if (_registered)
            {
                return;
            }
            // The flag is set before the service is fetched. If SpectorService is null, this call
            // registers nothing, and later calls still return early.
            _registered = true;
            var spectorService = OfmServices.SpectorService;
            spectorService?.RegisterGadget(ChartAreaGadgetManifest);
            spectorService?.RegisterGadget(TypeWellCurveGadgetManifest);
        }
    }
}
