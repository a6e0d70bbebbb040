/*
 * Groups visual edits into one host transaction context, created in the constructor, and commits
 * it on Dispose unless Abort was called. The id maps are the same instances VisualDictionary owns,
 * so the remove methods change them at once, regardless of commit or abort. Equipment visuals use
 * the durable-id/visual-id pair and annotations use the equipment-durable-id/annotation-id pair;
 * each public method picks which pair to work on.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork
{
    public partial class VisualTransaction : IVisualTransaction, IDisposable
    {
        private readonly bool _commitSynchronously;
        private readonly ITransactionContext _transactionContext;
        private readonly IDictionary<Id, DurableId> _idToDurableId;
        private readonly IDictionary<DurableId, Id> _durableToId;
        private readonly IDictionary<DurableId, Id> _equipmentDurableIdToAnnotationId;
        private readonly IDictionary<Id, DurableId> _annotationIdToEquipmentDurableId;
        /// <summary>
        /// Set only by Abort and read once, in Dispose.
        /// </summary>
        private bool _abort;

        public VisualTransaction(IVisualHost model, IDictionary<DurableId, Id> durableIdDictionary,
            IDictionary<Id, DurableId> vizIdDictionary,
            IDictionary<DurableId, Id> equipmentDurableIdAnnotationIdDictionary,
            IDictionary<Id, DurableId> annotationIdEquipmentDurableIdDictionary,
            bool commitSynchronously = false)
        {
            _durableToId = durableIdDictionary;
            _idToDurableId = vizIdDictionary;
            _equipmentDurableIdToAnnotationId = equipmentDurableIdAnnotationIdDictionary;
            _annotationIdToEquipmentDurableId = annotationIdEquipmentDurableIdDictionary;
            _transactionContext = model.CreateTransaction();
            _commitSynchronously = commitSynchronously;
        }

        public void Abort()
        {
            _abort = true;
        }

        public T AddOrCheckout<T>(DurableId durableId, IVisualCheckoutFactory<T> checkoutFactory, out bool wasAdded) where T : IVisual
        {
            return AddOrCheckoutImpl(durableId, checkoutFactory, _durableToId, _idToDurableId, out wasAdded);
        }

        /// <summary>
        /// Uses the same helper as AddOrCheckout but passes the annotation maps keyed by the
        /// equipment's durable id, so each equipment maps to at most one annotation id.
        /// </summary>
        public IAnnotation AddOrCheckoutAnnotation(DurableId equipmentDurableId, IVisualCheckoutFactory<IAnnotation> checkoutFactory, out bool wasAdded)
        {
            return AddOrCheckoutImpl(equipmentDurableId, checkoutFactory, _equipmentDurableIdToAnnotationId, _annotationIdToEquipmentDurableId, out wasAdded);
        }

        /// <summary>
        /// Without commitSynchronously the commit task is not awaited, so the context is disposed
        /// right after the commit starts. With it, Wait blocks and surfaces a failure as an
        /// AggregateException. The context is disposed after Abort too.
        /// </summary>
        public virtual void Dispose()
        {
            if (!_abort)
            {
                if(_commitSynchronously)
                    _transactionContext.CommitAsync().Wait();
                else
                    _transactionContext.CommitAsync();
            }
            ((IDisposable)_transactionContext).Dispose();
        }

        public Id GetOrDefault(DurableId durableId)
        {
            // A null durable id returns default(Id) before TryGetValue is reached.
            return durableId != null && _durableToId.TryGetValue(durableId, out var id) ? id : default(Id);
        }

        public DurableId GetOrDefault(Id id)
        {
            return _idToDurableId.TryGetValue(id, out var a) ? a : null;
        }

        /// <summary>
        /// An unmapped durable id does nothing. Otherwise both directions of the mapping are
        /// dropped, then the visual is checked out by id through the factory and deleted.
        /// </summary>
        public void Remove<T>(DurableId durableId, IVisualCheckoutFactory<T> checkoutFactory) where T : IVisual
        {
            if (!_durableToId.TryGetValue(durableId, out var id))
            {
                return;
            }
            _durableToId.Remove(durableId);
            _idToDurableId.Remove(id);
            checkoutFactory.Create(_transactionContext, id).Delete();
        }

        /// <summary>
        /// Works like Remove, but on the annotation maps, keyed by the equipment's durable id.
        /// </summary>
        public void RemoveAnnotation(DurableId equipmentDurableId, IVisualCheckoutFactory<IAnnotation> checkoutFactory)
        {
            if (!_equipmentDurableIdToAnnotationId.TryGetValue(equipmentDurableId, out var id))
            {
                return;
            }
            _equipmentDurableIdToAnnotationId.Remove(equipmentDurableId);
            _annotationIdToEquipmentDurableId.Remove(id);
            var vizAnnotation = checkoutFactory.Create(_transactionContext, id);
            vizAnnotation.Delete();
        }

        /// <summary>
        /// Finds the visual id through the equipment map, then resolves it from the context. An
        /// unmapped durable id returns false with a null instance.
        /// </summary>
        public bool TryCheckout<T>(DurableId durableId, IVisualCheckoutFactory<T> checkoutFactory, out T instance) where T : class, IVisual
        {
            if (!_durableToId.TryGetValue(durableId, out var id))
            {
                instance = null;
                return false;
            }
            return TryResolve(id, out instance);
        }

        /// <summary>
        /// Skips the durable-id maps entirely and asks the context directly.
        /// </summary>
        public bool TryResolve<T>(Id id, out T instance) where T : class, IVisual
        {
            return _transactionContext.TryResolve<T>(id, out instance);
        }
    }
}
