/*
 * Passes each string from an observable source to every registered filter, in registration order.
 * Errors and completion from the source are ignored, and a filter registered later sees only the
 * values that arrive after it.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    internal class Filter : IObserver<string>
    {
        private readonly List<IFilter> _filters = new List<IFilter>();

        public void RegisterFilter(IFilter filter)
        {
            _filters.Add(filter);
        }

        public void OnNext(string value)
        {
            foreach (var filter in _filters)
            {
                filter.Apply(value);
            }
        }

        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
        }
    }
}
