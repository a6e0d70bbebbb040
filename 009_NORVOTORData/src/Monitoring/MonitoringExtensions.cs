/*
 * Extension methods over the entity context and collection rows find a data set's owning
 * application and pick its data reconciliation object. FindApplicationWithChild builds a
 * MonitoringAppInfo from the ID that FindApplicationIDWithChild returns, but only when that ID is
 * positive. The app-info overload of GetDataRecObject reads the preferred object name from the app
 * info and passes it to the string overload, which works through a fixed order of fallbacks. The
 * remaining methods reject a null row, then hand it to the matching static MonitoringAppInfo
 * helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

using NORVOTOR.Data.Display;
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Data.Storage;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Monitoring
{
    /// <summary>
    /// <see cref="MonitoringAppInfo"/> extensions that work with the underlying Entity model.
    /// </summary>
    public static class MonitoringExtensions
    {
        public static MonitoringAppInfo FindApplicationWithChild(this PSEntities.PSEntities ctx, long collId)
        {
            // The ID lookup yields zero when no row matches, so a missing application gives null
            // here rather than an app info.
            long appCollId = FindApplicationIDWithChild(ctx, collId);
            if (appCollId > 0)
                return new MonitoringAppInfo(ctx.Database, appCollId);
            return null;
        }

        public static long FindApplicationIDWithChild(this PSEntities.PSEntities ctx, long collId)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendLine("SELECT o.CollectionID FROM PetroSIM_Hierarchy h");
            sql.AppendLine("INNER JOIN PetroSIM_Collections o");
            // The join keeps only owners whose CollectionType is the application type, so only
            // hierarchy rows that link the collection to an application count.
            sql.AppendFormatLine("   ON (h.OwnerCollectionID = o.CollectionID AND o.CollectionType = '{0}')", "Petro-SIM Application");
            sql.Append("WHERE h.CollectionID = ");
            sql.Append(collId);
            string querySQL = sql.ToString();

            DataTable dt = ctx.Database.ThreadSafeExecute(querySQL).GetDataTable();
            // The first column of each row is read as a long, defaulting to 0; with no rows
            // FirstOrDefault also gives 0, which callers treat as not found.
            return dt.AsEnumerable().Select(r => r.GetLongValueOrDefault(0, 0L)).FirstOrDefault();
        }
        public static PetroSIM_Objects GetDataRecObject(this PSEntities.PSEntities ctx, long collId, MonitoringAppInfo appInfo)
        {
            string preferredDruName = null;
            if (appInfo != null)
                preferredDruName = appInfo.DataReconObject;
            return GetDataRecObject(ctx, collId, preferredDruName);
        }

        public static PetroSIM_Objects GetDataRecObject(this PSEntities.PSEntities ctx, long collId, string preferredDru = null)
        {
            // Candidates are sorted by ObjectName so the fallbacks below are stable; for example,
            // with objects "A" and "B" that both have an AssociatedName, "A" is returned.
            List<PetroSIM_Objects> druCands = ctx.PetroSIM_Objects.Where(o => o.CollectionID == collId && o.Type == "DataReconObject").OrderBy(o => o.ObjectName).ToList();

            if (druCands.Count > 0)
            {
                // A null or empty preference becomes "Data Reconciliation", so an exact match on
                // that name is tried first.
                if (string.IsNullOrEmpty(preferredDru))
                    preferredDru = "Data Reconciliation";

                if (!string.IsNullOrEmpty(preferredDru))
                {
                    // first try to find object that exactly matches the DRU name preference.
                    PetroSIM_Objects dru = druCands.Where(a => a.ObjectName == preferredDru).FirstOrDefault();

                    if (dru != null)
                        return dru;
                }

                // collect the DRUs that have a non-empty AssociatedName.
                long[] objectIds = (from a in druCands select a.ObjectID).ToArray();

                // This query runs against the database and returns the IDs of candidates whose
                // AssociatedName attribute holds non-empty text.
                IQueryable<long> hasAssocName = from od in ctx.PetroSIM_ObjectData
                                                where objectIds.Contains(od.ObjectID)
                                                   && od.Attribute == "AssociatedName"
                                                   && !string.IsNullOrEmpty(od.AttributeTextValue)
                                                select od.ObjectID;
                long[] drusWithAssocNames = hasAssocName.ToArray();

                //search for the first DRU that does not have an AssociatedName.
                PetroSIM_Objects mdf = druCands.Where(a => !drusWithAssocNames.Contains(a.ObjectID)).FirstOrDefault();
                if (mdf != null)
                    return mdf;

                // take the first DRU, if none found that fits the criteria above.
                return druCands[0];
            }
            // A collection with no DataReconObject rows yields null.
            return null;
        }

        public static bool IsBaseCase(this PetroSIM_Collections coll)
        {
            if (coll == null)
                throw new ArgumentNullException("coll");

            // The base-case check passes the fixed text "Basecase" to the shared MonitoringAppInfo
            // test.
            return MonitoringAppInfo.IsBaseCase(coll, "Basecase");
        }

        public static bool IsApproved(this PetroSIM_Collections dataSet)
        {
            if (dataSet == null)
                throw new ArgumentNullException("dataSet");

            return MonitoringAppInfo.IsApproved(dataSet);
        }

        public static bool IsInProgress(this PetroSIM_Collections dataSet)
        {
            if (dataSet == null)
                throw new ArgumentNullException("dataSet");

            return MonitoringAppInfo.IsInProgress(dataSet);
        }

        public static string GetApprovedDataSetName(this PetroSIM_Collections dataSet)
        {
            if (dataSet == null)
                throw new ArgumentNullException("dataSet");

            return MonitoringAppInfo.GetApprovedDataSetName(dataSet);
        }

        public static string GetInProgressDataSetName(this PetroSIM_Collections dataSet)
        {
            if (dataSet == null)
                throw new ArgumentNullException("dataSet");

            return MonitoringAppInfo.GetInProgressDataSetName(dataSet);
        }
    }
}
