/*
 * Event arguments that carry a batch of result nodes to event handlers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reactive.Disposables;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public class NodesAddedEventArgs : EventArgs
    {
        private readonly ResultNode[] _nodes;

        public IEnumerable<ResultNode> Nodes => _nodes;

        public NodesAddedEventArgs(IEnumerable<ResultNode> nodes)
        {
            // ToArray enumerates the incoming sequence once and keeps the copy, so later changes
            // to the source, or a lazy source being evaluated again, do not change what handlers
            // see.
            _nodes = nodes.ToArray();
        }
    }
}
