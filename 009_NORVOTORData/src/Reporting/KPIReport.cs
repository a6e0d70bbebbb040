/*
 * Adds KPI report entry points as extension methods on PSEntities, each forwarding to a fuller
 * overload defined elsewhere in this partial class. GetKPIReport passes the default report type,
 * and the trend overloads call a four-argument overload whose out message they discard.
 */
using System.Collections.Generic;
using System.Data;
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Reporting
{
    public static partial class KPIReport
    {
        public static readonly string[] DQPColumnNames = { "DQP Value", "Value" };
        public static readonly string[] KPIColumnNames = { "KPI Value", "Value" };
        public static readonly string[] MPIColumnNames = { "Measured", "Simulator", "LP", "Simulator vs. Measured", "LP vs. Measured" };

        #region ***KPI Report***

        /// <summary>
        /// Return a KPI report based on a KPI Report utility or template.
        /// </summary>
        public static DataTable GetKPIReport(this PSEntities.PSEntities ctx, long objectId)
        {
            return ctx.GetKPIReport(objectId, KPIReportType.Default);
        }

        public static DataTable GetKPITrendReport(this PSEntities.PSEntities ctx, PetroSIM_Collections rootColl, PetroSIM_Objects templateUtility, KPIReportType reportType = KPIReportType.Default)
        {
            // Resolves the time-series collection ids under rootColl; the overload below takes ids
            // directly for callers that already have them.
            var ids = ctx.GetTimeSeriesCollectionIdsFor(rootColl);
            string message;
            // The out message is dropped, so callers see only the returned table.
            return ctx.GetKPITrendReport(templateUtility, ids, reportType, out message);
        }

        public static DataTable GetKPITrendReport(this PSEntities.PSEntities ctx, PetroSIM_Objects templateUtility, IList<long> collIds, KPIReportType reportType = KPIReportType.Default)
        {
            string message;
            return ctx.GetKPITrendReport(templateUtility, collIds, reportType, out message);
        }

        #endregion
    }
}
