/*
 * Hands out one PresentationFindService per network, keyed by the network's DurableId, so repeated
 * requests for the same network share one search state. The constructor subscribes to state
 * actions, and a "ContextSaveSuccessfulEventArgs" action disposes and drops every cached service,
 * so the next Create builds a fresh one.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services
{
    internal class FindServiceFactory : IFindServiceFactory
    {
        private Dictionary<DurableId, PresentationFindService> _findServices = new Dictionary<DurableId, PresentationFindService>();

        public FindServiceFactory()
        {
            var stateService = ServiceDirectory.GetService<IStateService>();
            // Without a state service there is no subscription, and the cache is never cleared.
            if (stateService != null)
                stateService.Subscribe<ActionEventArgs<string, object, object>>(OnStateAction);
        }

        public IFindService Create(Network network)
        {
            // A null network gives null instead of a service.
            if (network != null)
            {
                if (!_findServices.ContainsKey(network.DurableId))
                    _findServices.Add(network.DurableId, new PresentationFindService());

                return _findServices[network.DurableId];
            }

            return null;
        }

        private void OnStateAction(ActionEventArgs<string, object, object> args)
        {
            if (args.Key == "ContextSaveSuccessfulEventArgs")
            {
                // Each service is disposed before the cache is emptied, which ends its
                // presentation event subscription.
                foreach (var v in _findServices.Values)
                    v.Dispose();

                _findServices.Clear();
            }
        }
    }
}
