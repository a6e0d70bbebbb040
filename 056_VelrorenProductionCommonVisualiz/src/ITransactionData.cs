/*
 * Transaction token that is also a chain link; Clear, Commit and Set return the ids of modified
 * entities, which the actor queues for host updates.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal interface ITransactionData
        : ITransactionSystemLink
        , ITransactionSystemToken
    {
        IEnumerable<Id> Clear();
        IEnumerable<Id> Commit();
        IEnumerable<Id> Set<T>(Id id, Property<T> property, T value);
    }
}
