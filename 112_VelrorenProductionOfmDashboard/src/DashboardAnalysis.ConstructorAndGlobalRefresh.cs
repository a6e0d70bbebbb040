// Written for this build: the rest of the partial class DashboardAnalysis, which the first commit
// uses but no part holds: its constructor (the manager list its Initialize fills, and the new
// dashboard's empty values) and the global refresh its \Debug subscription calls.
using System.Collections.Generic;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Common.Dashboard;

namespace Velroren.Production.Ofm.Dashboard
{
    public partial class DashboardAnalysis
    {
        public DashboardAnalysis()
        {
            _dockControlManagers = new List<DockControlManager>();
            Initialize();
        }

        /// <summary>
        /// Drops the cached data and has every child analysis read it again, as after a filter
        /// change.
        /// </summary>
        private void GlobalChangeUpdate()
        {
            AnalysisDataCache.Instance.Clear();
            _viewModel?.HandleCurrentFilterChanged();
        }
    }
}
