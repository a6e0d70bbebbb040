/*
 * Four subscription types each tie a caller's handler to one event of an operation service: engine
 * log lines, progress, completion and messages. Each one hands its base class a pair of lambdas
 * that add the handler to the event and remove it again, so the base class decides when the
 * handler is attached and detached. All four default to weak delegates, unlike the results and
 * validation subscriptions.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class OperationLogReceivedSubscription : StandardEventSubscription<IOperationService, OperationLogDataEventArgs>
    {
        /// <summary>
        /// This wraps EngineLogReceived, an event whose name differs from the class name.
        /// </summary>
        public OperationLogReceivedSubscription(IOperationService eventPublisher, EventHandler<OperationLogDataEventArgs> del, bool useWeakDelegate = true)
            : base(eventPublisher, del, (x, y) => x.EngineLogReceived += y, (x, y) => x.EngineLogReceived -= y, useWeakDelegate)
        {
        }
    }

    public class OperationProgressSubscription : StandardEventSubscription<IOperationService, OperationProgressEventArgs>
    {
        public OperationProgressSubscription(IOperationService eventPublisher, EventHandler<OperationProgressEventArgs> del, bool useWeakDelegate = true)
            : base(eventPublisher, del, (x, y) => x.OperationProgress += y, (x, y) => x.OperationProgress -= y, useWeakDelegate)
        {
        }
    }

    public class OperationFinishedSubscription : StandardEventSubscription<IOperationService, OperationStatusEventArgs>
    {
        public OperationFinishedSubscription(IOperationService eventPublisher, EventHandler<OperationStatusEventArgs> del, bool useWeakDelegate = true)
            : base(eventPublisher, del, (x, y) => x.OperationFinished += y, (x, y) => x.OperationFinished -= y, useWeakDelegate)
        {
        }
    }

    public class OperationMessageReceivedSubscription : StandardEventSubscription<IOperationService, OperationMessagesEventArgs>
    {
        public OperationMessageReceivedSubscription(IOperationService eventPublisher, EventHandler<OperationMessagesEventArgs> del, bool useWeakDelegate = true)
            : base(eventPublisher, del, (x, y) => x.OperationMessageReceived += y, (x, y) => x.OperationMessageReceived -= y, useWeakDelegate)
        {
        }
    }
}
