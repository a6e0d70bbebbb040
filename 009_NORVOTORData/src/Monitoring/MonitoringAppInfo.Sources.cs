using System;
using System.Linq;

namespace NORVOTOR.Data.Monitoring
{
    public partial class MonitoringAppInfo
    {
        long _summarySourcesRootId = -1;

        /// <summary>
        /// Loads the choices that data set summaries are built from: the data reconciliation
        /// objects of the base case (DataRecUtilities), the application's history report views
        /// (StatusSources) and the rows of the chosen status view (StatusVarInfos: row number and
        /// display name). They are loaded once for each application root, and again when forced.
        /// </summary>
        void UpdateSummarySources(bool force)
        {
            var rootId = ApplicationRootID;
            if (!force && _summarySourcesRootId == rootId)
                return;
            _summarySourcesRootId = rootId;

            string[] dataRecUtilities = new string[0];
            string[] statusSources = new string[0];
            Tuple<long, string>[] statusVarInfos = new Tuple<long, string>[0];
            if (null != Connection && rootId > 0)
            {
                var baseCase = BaseCase;
                statusSources = ActiveReports;
                var statusSource = _statusSource.Value;
                lock (_queryLock)
                {
                    if (null != baseCase)
                    {
                        var baseCaseId = baseCase.CollectionID;
                        dataRecUtilities = (from o in Context.PetroSIM_Objects
                                            where o.CollectionID == baseCaseId && o.Type == "DataReconObject"
                                            orderby o.ObjectName
                                            select o.ObjectName).ToArray();
                    }
                    if (statusSources.Contains(statusSource))
                    {
                        var rows = (from v in Context.PetroSIM_Views
                                    join vd in Context.PetroSIM_ViewData on v.ViewID equals vd.ViewID
                                    where v.ViewName == statusSource
                                    orderby vd.RowNumber
                                    select new { vd.RowNumber, vd.DisplayName, vd.ObjectName, vd.Attribute }).ToArray();
                        statusVarInfos = rows.Select(r => Tuple.Create(r.RowNumber,
                            !string.IsNullOrEmpty(r.DisplayName) ? r.DisplayName : r.ObjectName + " " + r.Attribute)).ToArray();
                    }
                }
            }

            DataRecUtilities = dataRecUtilities;
            StatusSources = statusSources;
            StatusVarInfos = statusVarInfos;
        }
    }
}
