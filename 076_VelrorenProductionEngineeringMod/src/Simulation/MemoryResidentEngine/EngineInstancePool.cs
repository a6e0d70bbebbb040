/*
 * Keeps a lock-guarded list of reusable engine items, tied to a configuration key that
 * EngineKeyFactory builds from the design operation and engine settings. GetIdleEngineInstance
 * hands out a free, compatible item and marks it busy, and that item becomes idle again only when
 * MarkAvailable is called on it. CreateEngineInstanceItem builds a new busy item but does not add
 * it to the list; AddToPool does that. A changed configuration key removes every pooled item,
 * disposes them on a background task and stores the new key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    internal class EngineInstancePool : IDisposable
    {
        /// <summary>
        /// Holds the key of the setup the pooled engines were built for. Each request compares it
        /// by Equals against a freshly built key.
        /// </summary>
        private dup14ecsgtgk9di86ae7 currentConfiguration;

        /// <summary>
        /// Guards engineInstances and currentConfiguration. Monitor locks are re-entrant, which
        /// DisposeAllInstances relies on when it locks again from inside GetIdleEngineInstance.
        /// </summary>
        private readonly object syncRoot = new object();

        private List<EngineInstanceItem> engineInstances = new List<EngineInstanceItem>();

        public EngineInstancePool(ESPDesignOperation espDesignOperation, EngineSettings engineSettings)
        {
            Velroren.Production.Engineering.Model.Infrastructure.System.ArgumentValidation.CheckForNullReference(espDesignOperation, "espDesignOperation");
            UpdateConfiguration(espDesignOperation, engineSettings);
        }

        public EngineInstanceItem GetIdleEngineInstance(ESPDesignOperation espDesignOperation, ESPSubOperationType type, Action<System.Threading.Tasks.Task> taskRegistrator, EngineSettings engineSettings)
        {
            lock (syncRoot)
            {
                // A changed configuration empties the pool and stores the new key, then returns
                // null without handing anything out. The caller must then create a new engine for
                // this request.
                if (HasConfigurationChanged(espDesignOperation, engineSettings))
                {
                    DisposeAllInstances(taskRegistrator);
                    UpdateConfiguration(espDesignOperation, engineSettings);
                    return null;
                }

                var engineInstanceItem = FindIdleInstance(type);
                if (engineInstanceItem == null)
                {
                    return null;
                }

                // The item is marked busy inside the lock, so two concurrent callers cannot
                // receive the same instance.
                engineInstanceItem.MarkUnavailable();
                return engineInstanceItem;
            }
        }

        public EngineInstanceItem CreateEngineInstanceItem(ESPDesignOperation espDesignOperation, EngineSettings engineSettings, IESPDesignOperationService espDesignOperationService)
        {
            kv26l7i8wbmpsm engine;
            try
            {
                engine = new kv26l7i8wbmpsm(engineSettings, true, Infrastructure.System.NuSystem.GetService<Infrastructure.Engine.IEnginePathProviderService>());
            }
            catch (Exception ex)
            {
                // Construction failures are logged and turned into a null return instead of being
                // rethrown.
                Infrastructure.System.NuLogger.Error(ex.Message, ex);
                engine = null;
            }

            if (engine == null)
            {
                return null;
            }

            var engineInstanceItem = new EngineInstanceItem
            {
                Engine = engine
            };
            // The new item starts busy and is not in the list. It becomes findable only after
            // AddToPool and MarkAvailable.
            engineInstanceItem.MarkUnavailable();
            SubscribeToEngineEvents(espDesignOperationService, engineInstanceItem);
            return engineInstanceItem;
        }

        /// <summary>
        /// After Dispose the list is null, so any later call on the pool throws
        /// NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            lock (syncRoot)
            {
                Velroren.Production.Engineering.Model.Infrastructure.EnumerableExtensions.DisposeAll(engineInstances);
                engineInstances.Clear();
                engineInstances = null;
            }
        }

        public void AddToPool(EngineInstanceItem engineInstanceItem)
        {
            lock (syncRoot)
            {
                // Duplicates are detected by reference, so adding the same item twice leaves a
                // single entry.
                var engineInstanceExists = engineInstances.SingleOrDefault(x => x == engineInstanceItem) != null;
                if (!engineInstanceExists)
                {
                    engineInstances.Add(engineInstanceItem);
                }
            }
        }

        /// <summary>
        /// Wraps each of the three subscriptions in a DisposableToken that calls DisposeSafely. The
        /// tokens become the item's Subscriptions list, which EngineInstanceItem.Dispose releases.
        /// </summary>
        private static void SubscribeToEngineEvents(IESPDesignOperationService espDesignOperationService, EngineInstanceItem engineInstanceItem)
        {
            List<System.IDisposable> list = new List<System.IDisposable>();

            OperationFinishedSubscription operationFinishedSubscription = new OperationFinishedSubscription(engineInstanceItem.Engine, espDesignOperationService.OnOperationFinished);
            list.Add(new Velroren.Production.Engineering.Model.Infrastructure.DisposableToken(operationFinishedSubscription.DisposeSafely));

            CaseFinishedSubscription caseFinishedSubscription = new CaseFinishedSubscription(engineInstanceItem.Engine, espDesignOperationService.OnCaseFinished);
            list.Add(new Velroren.Production.Engineering.Model.Infrastructure.DisposableToken(caseFinishedSubscription.DisposeSafely));

            EngineOutputSubscription engineOutputSubscription = new EngineOutputSubscription(engineInstanceItem.Engine, espDesignOperationService.OnOutputReceived);
            list.Add(new Velroren.Production.Engineering.Model.Infrastructure.DisposableToken(engineOutputSubscription.DisposeSafely));

            engineInstanceItem.Subscriptions = list;
        }

        private void UpdateConfiguration(ESPDesignOperation espDesignOperation, EngineSettings engineSettings)
        {
            currentConfiguration = EngineKeyFactory.Create(espDesignOperation, engineSettings);
        }

        private bool HasConfigurationChanged(ESPDesignOperation espDesignOperation, EngineSettings engineSettings)
        {
            var engineConcepterConfiguration = EngineKeyFactory.Create(espDesignOperation, engineSettings);
            return !engineConcepterConfiguration.Equals(currentConfiguration);
        }

        private EngineInstanceItem FindIdleInstance(ESPSubOperationType requestedType)
        {
            ESPSubOperationType type = requestedType;
            // Returns the first available and compatible item in insertion order, or null when
            // none fits.
            return engineInstances.FirstOrDefault(x => x.IsAvailable && x.IsCapabilityCompatible(type));
        }

        private void DisposeAllInstances(Action<System.Threading.Tasks.Task> taskRegistrator)
        {
            // The list is copied and cleared under the lock, so disposal happens outside it and
            // the pool is empty at once for new instances.
            List<EngineInstanceItem> copy = new List<EngineInstanceItem>();
            lock (syncRoot)
            {
                copy.AddRange(engineInstances);
                engineInstances.Clear();
            }

            // Each item is disposed and then removed from the copy. The loop repeats with a 100 ms
            // pause while any item remains.
            var del = System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                while (copy.Count > 0)
                {
                    foreach (var engineInstance in copy.ToList())
                    {
                        engineInstance.Dispose();
                        copy.Remove(engineInstance);
                    }

                    System.Threading.Thread.Sleep(100);
                }
            });

            // The task goes to taskRegistrator and is not awaited here, so GetIdleEngineInstance
            // returns before the old engines are disposed.
            taskRegistrator(del);
        }
    }
}
