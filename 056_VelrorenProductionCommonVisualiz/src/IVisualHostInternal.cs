/*
 * Receives the ids of changed entities together with a property graph snapshot holding their
 * current data.
 */
using Velroren.Production.Common.Visualization.Primitives;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal interface IVisualHostInternal
    {
        Task UpdateAsync(IEnumerable<Id> modifiedEntityIds, IImmutablePropertyGraph data);
    }
}
