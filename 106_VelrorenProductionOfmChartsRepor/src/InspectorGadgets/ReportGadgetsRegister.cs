// Written for this build: the report analysis registers its inspector panels through this class
// (ReportAnalysis's static constructor), but no part of the first commit holds it.
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.Views;

namespace Velroren.Production.Ofm.Charts.Report.InspectorGadgets
{
    /// <summary>Registers the report area panel with the inspector once per process.</summary>
    public static class ReportGadgetsRegister
    {
        private static readonly GadgetManifest ReportAreaGadgetManifest =
            new GadgetManifest(typeof(ReportAreaGadgetViewModel).FullName,
                               "Report Area",
                               ReportAreaGadgetViewModel.IsApplicable,
                               () => new ReportAreaGadgetViewModel(),
                               () => new GenericPropertyGadgetView(),
                               "Report Area");

        private static bool registered;

        /// <summary>Later calls do nothing; with no inspector service nothing is registered.</summary>
        public static void Register()
        {
            if (registered)
            {
                return;
            }

            registered = true;
            OfmServices.SpectorService?.RegisterGadget(ReportAreaGadgetManifest);
        }
    }
}
