/*
 * Tracks one pooled engine, the event subscriptions attached to it, whether it is free to take
 * work and the sub-operation type it is set for. EngineInstancePool switches availability with
 * MarkAvailable and MarkUnavailable, and disposes the item when its configuration changes or the
 * pool is disposed.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    internal class EngineInstanceItem : IDisposable
    {
        private kv26l7i8wbmpsm engine;

        private List<System.IDisposable> subscriptions;

        private bool isAvailable;

        private ESPSubOperationType subOperationType;

        internal kv26l7i8wbmpsm Engine
        {
            get
            {
                return engine;
            }

            set
            {
                engine = value;
            }
        }

        internal List<System.IDisposable> Subscriptions
        {
            get
            {
                return subscriptions;
            }

            set
            {
                subscriptions = value;
            }
        }

        internal bool IsAvailable
        {
            get
            {
                return isAvailable;
            }

            set
            {
                isAvailable = value;
            }
        }

        internal ESPSubOperationType SubOperationType
        {
            get
            {
                return subOperationType;
            }

            set
            {
                subOperationType = value;
            }
        }

        public void MarkAvailable()
        {
            IsAvailable = true;
        }

        public void MarkUnavailable()
        {
            IsAvailable = false;
        }

        /// <summary>
        /// Subscriptions are released before the engine is disposed, and both references are nulled
        /// afterwards. A second call, or a call made before Subscriptions is set, therefore throws
        /// NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            Velroren.Production.Engineering.Model.Infrastructure.EnumerableExtensions.DisposeAll(Subscriptions);

            Subscriptions.Clear();
            Subscriptions = null;
            Engine.Dispose();
            Engine = null;
        }

        /// <summary>
        /// Only CalculatePumpPerformanceCurve needs a matching item. A request for that type fits
        /// only an item whose SubOperationType is the same, and any other request fits every item.
        /// For example, asking for that type on an item of another type gives false.
        /// </summary>
        public bool IsCapabilityCompatible(ESPSubOperationType type)
        {
            return type != ESPSubOperationType.CalculatePumpPerformanceCurve || SubOperationType == ESPSubOperationType.CalculatePumpPerformanceCurve;
        }
    }
}
