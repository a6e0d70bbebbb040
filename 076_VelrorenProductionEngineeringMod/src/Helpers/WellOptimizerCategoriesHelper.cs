/*
 * Sorts the default network's production well heads into lift-method categories and collects
 * flowlines and sinks, doing the queries on a background task. The constructor and Reset start
 * that task, and every category property first waits for it, then returns the fields the task
 * filled. Reset waits out any running load, clears the loaded flag and starts a fresh one, so
 * later reads see the new data. AllWellHeads is separate: it runs its own query on each read and
 * touches none of the cached state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.Infrastructure; // Network
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common; // QueryConstraint

namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers
{
    public class WellOptimizerCategoriesHelper
    {
        public IEnumerable<WellHead> AllWellHeads
        {
            get
            {
                // These criteria have no IsActive filter, unlike the background query, so this
                // result can differ from WellHeads.
                var model = WorkspaceDataRoot.Current.Model;
                var wellCriteria = new WellHeadAccessor.QueryCriteria
                {
                    Network = model.DefaultNetwork,
                    IsBuiltinTemplate = false,
                    WellType = WellType.Production,
                    Top = 1,
                };
                var wellHeads = FacadeAccessor.Query<WellHead>(model.DataSource, wellCriteria);
                return wellHeads;
            }
        }

        public IEnumerable<WellHead> WellHeads
        {
            get
            {
                // On the first read after a Reset this blocks until the background load finishes;
                // later reads return at once.
                CheckLazyLoaded();
                return this.m_allWellHeads;
            }
        }

        public IEnumerable<Flowline> Flowlines
        {
            get
            {
                CheckLazyLoaded();
                return this.m_validFlowlines;
            }
        }
        public IEnumerable<Sink> Sinks
        {
            get
            {
                CheckLazyLoaded();
                return this.m_sinks;
            }
        }
        public IEnumerable<WellHead> GasliftWells
        {
            get
            {
                CheckLazyLoaded();
                return this.m_gasliftWells;
            }
        }
        public IEnumerable<WellHead> EspWells
        {
            get
            {
                CheckLazyLoaded();
                return this.m_espWells;
            }
        }

        public IEnumerable<WellHead> PcpWells
        {
            get
            {
                CheckLazyLoaded();
                return this.m_pcpWells;
            }
        }

        public IEnumerable<WellHead> ChokeWells
        {
            get
            {
                CheckLazyLoaded();
                return this.m_chokeWells;
            }
        }

        public IEnumerable<WellHead> OtherWells
        {
            get
            {
                CheckLazyLoaded();
                // Holds the wells left after removing every gas lift, ESP, PCP and choke well.
                return this.m_pwrWells;
            }
        }
        public WellOptimizerCategoriesHelper()
        {
            // The load starts here, so a property read right after construction blocks until it
            // ends.
            this.Reset();
        }

        private IEnumerable<WellHead> m_allWellHeads;
        private IEnumerable<WellHead> m_gasliftWells;
        private IEnumerable<WellHead> m_espWells;
        private IEnumerable<WellHead> m_pcpWells;
        private IEnumerable<WellHead> m_chokeWells;
        private IEnumerable<WellHead> m_pwrWells;
        private IEnumerable<Flowline> m_validFlowlines;
        private IEnumerable<Sink> m_sinks;
        /// <summary>
        /// Null until the first load starts; IsOpProdLoading treats null as not loading.
        /// </summary>
        private Task m_loadOpProd;
        /// <summary>
        /// Set after one wait since the last Reset, so later property reads skip the spin loop.
        /// </summary>
        private bool m_lazyLoaded;

        private void CheckLazyLoaded()
        {
            if (m_lazyLoaded)
            {
                return;
            }

            this.WaitForOpProds();
            m_lazyLoaded = true;
        }

        private bool IsOpProdLoading()
        {
            // A faulted or cancelled task counts as completed, so waiters stop waiting and the
            // fields keep whatever that run assigned.
            return m_loadOpProd != null && (!m_loadOpProd.IsCompleted || m_loadOpProd.Status == TaskStatus.Running || m_loadOpProd.Status == TaskStatus.WaitingToRun || m_loadOpProd.Status == TaskStatus.WaitingForActivation);
        }

        private void LoadOpProdAsync()
        {
            // Ensure not loading currently
            if (IsOpProdLoading())
            {
                // A call made while a load is running starts no second task.
                return;
            }

            this.m_loadOpProd = Task.Factory.StartNew(() =>
            {
                var model = WorkspaceDataRoot.Current.Model;
                var wellCriteria = new WellHeadAccessor.QueryCriteria
                {
                    Network = model.DefaultNetwork,
                    IsActive = true,
                    IsBuiltinTemplate = false,
                    WellType = WellType.Production,
                    Top = 1,
                };
                // The Where and Except results below are deferred LINQ queries over this result,
                // so each category is evaluated when a caller enumerates it, not inside the task.
                this.m_allWellHeads = FacadeAccessor.Query<WellHead>(model.DataSource, wellCriteria);
                
                //Gas Lift
                this.m_gasliftWells = this.m_allWellHeads.Where(w => w.IsGasliftWell);

                //Esp
                this.m_espWells = this.m_allWellHeads.Where(w => w.IsEspWell);

                //PCP
                this.m_pcpWells = this.m_allWellHeads.Where(w => w.IsPcpWell);

                //Choke Wells
                this.m_chokeWells = this.m_allWellHeads.Where(w => w.IsChokeWell);

                //Other Types of Production Methods
                var identifiedProdMethods = this.m_gasliftWells.Concat(this.m_espWells).Concat(this.m_pcpWells).Concat(this.m_chokeWells);

                //PWR
                this.m_pwrWells = this.m_allWellHeads.Except(identifiedProdMethods);

                // GetValidStartingPoints is an iterator, so its connection and branch checks run
                // only when Flowlines is enumerated.
                this.m_validFlowlines = GetValidStartingPoints(model);

                var sinkCriteria = new SinkAccessor.QueryCriteria
                {
                    Network = model.DefaultNetwork,
                    IsActive = true,
                    Top = 1,
                };
                // Keeps only sinks with at least one connection.
                this.m_sinks = FacadeAccessor.Query<Sink>(model.DataSource, sinkCriteria).Where(s => s.GetConnections().Any());
            });
        }

        private IEnumerable<Flowline> GetValidStartingPoints(Model model)
        {
            var criteria = new FlowlineAccessor.QueryCriteria
            {
                Network = model.DefaultNetwork,
                Top = 1,
            };
            // Only flowlines with more than one connection are considered.
            var flowlines = FacadeAccessor.Query<Flowline>(model.DataSource, criteria)
                .Where(f => f.GetConnections().Count() > 1);

            foreach (var flowline in flowlines)
            {
                var upstreamSource = model.DefaultNetwork.FindActiveBranchEquipments(flowline, null).ToList();
                // A flowline is skipped if its branch search finds no equipment, or finds any well
                // head or source; only branches with other equipment are kept.
                if (upstreamSource.Count <= 0 || upstreamSource.Any(e => e is WellHead || e is Source))
                {
                    continue;
                }

                yield return flowline;
            }
        }

        private void WaitForOpProds()
        {
            while (IsOpProdLoading())
            {
                // Blocking wait on OP prod loading
                // Safe because waiting for a task to complete
                System.Threading.Thread.SpinWait(10);
            }
        }

        public void Reset()
        {
            // Freeze until opprods loaded
            WaitForOpProds();
            // Clearing the flag only after the wait makes the next property read block on the new
            // task, not the old one.
            this.m_lazyLoaded = false;
            LoadOpProdAsync();
        }
    }
}
