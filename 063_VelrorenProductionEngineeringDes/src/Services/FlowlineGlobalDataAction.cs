/*
 * A domain action that, when run inside a transaction, refreshes each listed flowline that is a
 * detailed subsea model set to use global settings. Each such flowline is locked in the
 * transaction, updated from the global data and logged by name, and the action returns no
 * follow-up rules.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Desktop.Services.Presentation;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services
{
    internal class FlowlineGlobalDataAction : IDomainAction
    {
        /// <summary>
        /// Only the reference is stored, so a lazy sequence is enumerated when Execute runs, not at
        /// construction.
        /// </summary>
        private readonly IEnumerable<Flowline> _flowlines;

        public FlowlineGlobalDataAction(IEnumerable<Flowline> flowlineList)
        {
            _flowlines = flowlineList;
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            UpdateFlowlines(t);
            return Enumerable.Empty<IDomainRule>();
        }

        /// <summary>
        /// All three flags must be true; a flowline lacking any one of them is left untouched.
        /// </summary>
        private static bool UsesGlobalSettings(Flowline flowline) => flowline.DetailedModel && flowline.IsSubseaFlowline && flowline.UseGlobalSettings;

        private void UpdateFlowlines(INuTransaction transaction)
        {
            foreach (var flowline in _flowlines)
            {
                if (UsesGlobalSettings(flowline))
                {
                    // The flowline is locked in the transaction before it is changed.
                    transaction.Lock(flowline);

                    flowline.UpdateFromGlobalData(default);

                    NuLogger.Info("Updated '" + flowline.Name + "' from global settings");
                }
            }
        }
    }
}
