using System;
using System.Collections.Generic;

using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork
{
    /// <summary>
    /// default requirements for cloning an object application type into a visual and assigning to the model
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IVisualCheckoutFactory<out T>
    {
        /// <summary>
        /// Implementors should create an associated visual and make it available for adoption to the model
        /// </summary>
        T Create( ITransactionContext context, Id id );

        /// <summary>
        /// Implementors should create an associated visual and make it available for adoption to the model
        /// </summary>
        T Create( ITransactionContext context );
    }

    /// <summary>
    /// Describes read only access to bi-directional Id mapping for geographic locations in physical Drawing space
    /// </summary>
    public interface IVisualDictionary
    {
        /// <summary>
        /// Indicates if there are known mapping records in the dictionary
        /// </summary>
        bool HasItems { get; }
        
        /// <summary>
        /// Determines if a given visual identifier has an associated DurableId known to the dictionary
        /// </summary>
        bool TryGetDurableId( Id id, out DurableId durableId );

        /// <summary>
        /// Determines if a given DurableId has a visual identifier association in the maintained dictionary
        /// </summary>
        bool TryGetVizId( DurableId durableId, out Id id );

        /// <summary>
        /// Associates an equipment instance with its annotation Id
        /// </summary>
        bool TryGetEquipmentDurableIdByAnnotationId( Id id, out DurableId durableId );

        /// <summary>
        /// Returns the visual ids of all annotations known to the dictionary.
        /// </summary>
        IEnumerable<Id> GetAnnotationIds();

        /// <summary>
        /// Maps a batch of durable ids to visual ids; the Try prefix suggests ids without a mapping
        /// are left out rather than raising.
        /// </summary>
        IEnumerable<Id> TryGetVizIds(IEnumerable<DurableId> durableId);

        /// <summary>
        /// Create a transaction if a model update is required. Dispose will flush changes to the model.
        /// </summary>
        IVisualTransaction CreateVisualTransaction();

        /// <summary>
        /// Create a transaction if a model update is required. Dispose will flush changes to the model.
        /// </summary>
        IVisualTransaction CreateVisualTransaction(bool commitSynchronously);
    }

    /// <summary>
    /// Defines an object that can participate in model update transactions
    /// </summary>
    public interface IVisualTransaction : IDisposable
    {
        /// <summary>
        /// Hydrate an associated visual and register for commit before returning a new instance of type T for existing geographic marker id
        /// </summary>
        /// <typeparam name="T">Required model updatable visual type</typeparam>
        /// <param name="durableId">Unique system reference</param>
        /// <param name="checkoutFactory">provider for visual as type T</param>
        /// <param name="wasAdded">indicates if a new instance was added due to request</param>
        T AddOrCheckout<T>( DurableId durableId, IVisualCheckoutFactory<T> checkoutFactory, out bool wasAdded ) where T : IVisual;

        /// <summary>
        /// Requests for an existing annotation visual by the equipment durable id
        /// </summary>
        IAnnotation AddOrCheckoutAnnotation( DurableId equipmentDurableId, IVisualCheckoutFactory<IAnnotation> checkoutFactory, out bool wasAdded);
        
        /// <summary>
        /// Deletes a visual for the given visual marker id
        /// </summary>
        void Remove<T>( DurableId durableId, IVisualCheckoutFactory<T> checkoutFactory ) where T : IVisual;

        /// <summary>
        /// Requests deletion of an annotation by the equipment durable id
        /// </summary>
        void RemoveAnnotation( DurableId equipmentDurableId, IVisualCheckoutFactory<IAnnotation> checkoutFactory );

        /// <summary>
        /// Attempts to clone an instance of visual type T if the visual id is known to the transaction
        /// </summary>
        /// <returns>true when successful otherwise false</returns>
        bool TryCheckout<T>( DurableId durableId, IVisualCheckoutFactory<T> checkoutFactory, out T instance ) where T : class, IVisual;

        /// <summary>
        /// Attempts to retreive a model known instance of type visual T by the given id
        /// </summary>
        bool TryResolve<T>( Id id, out T instance ) where T : class, IVisual;

        /// <summary>
        /// Looks up the visual id for a durable id, yielding the default Id when no mapping exists,
        /// so callers must test for default.
        /// </summary>
        Id GetOrDefault(DurableId durableId);

        /// <summary>
        /// Reverse lookup of the overload above; yields the default DurableId when the visual id is
        /// unknown.
        /// </summary>
        DurableId GetOrDefault(Id id);

        /// <summary>
        /// cancels a transaction and disposes the underlying resource
        /// </summary>
        void Abort();
    }
}
