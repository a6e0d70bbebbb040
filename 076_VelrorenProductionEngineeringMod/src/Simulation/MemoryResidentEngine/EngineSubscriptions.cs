/*
 * Defines typed subscriptions that each attach a handler to one engine event: operation finished,
 * case finished or engine output message. Each passes an add lambda and a remove lambda for its
 * event to StandardEventSubscription, and useWeakDelegate defaults to true.
 */
using System;
using System.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    internal class OperationFinishedSubscription : StandardEventSubscription<kv26l7i8wbmpsm, OperationFinishedEventArgs>
    {
        /// <summary>
        /// The first lambda adds the handler to OperationFinished and the second removes it, and
        /// StandardEventSubscription decides when each one runs.
        /// </summary>
        public OperationFinishedSubscription(kv26l7i8wbmpsm eventPublisher, EventHandler<OperationFinishedEventArgs> del,
            bool useWeakDelegate = true)
            : base(eventPublisher, del, (x, y) => x.OperationFinished += y, (x, y) => x.OperationFinished -= y, useWeakDelegate)
        {
        }
    }

    internal class CaseFinishedSubscription : StandardEventSubscription<kv26l7i8wbmpsm, CaseFinishedEventArgs>
    {
        public CaseFinishedSubscription(kv26l7i8wbmpsm eventPublisher, EventHandler<CaseFinishedEventArgs> del,
            bool useWeakDelegate = true)
            : base(eventPublisher, del, (x, y) => x.CaseFinished += y, (x, y) => x.CaseFinished -= y, useWeakDelegate)
        {
        }
    }

    /// <summary>
    /// Output messages use the DataReceivedEventArgs type from System.Diagnostics, the same
    /// argument type that process output events use.
    /// </summary>
    internal class EngineOutputSubscription : StandardEventSubscription<kv26l7i8wbmpsm, DataReceivedEventArgs>
    {
        public EngineOutputSubscription(kv26l7i8wbmpsm eventPublisher, EventHandler<DataReceivedEventArgs> del,
            bool useWeakDelegate = true)
            : base(eventPublisher, del, (x, y) => x.EngineOutputMessageReceived += y, (x, y) => x.EngineOutputMessageReceived -= y, useWeakDelegate)
        {
        }
    }
}
