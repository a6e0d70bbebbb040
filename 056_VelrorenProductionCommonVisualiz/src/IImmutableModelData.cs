using Velroren.Production.Common.Visualization.Primitives;
using System.Collections.Immutable;
using System.Collections.Generic;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    /// <summary>
    /// Immutable model data; each change yields a new instance rather than editing this one.
    /// </summary>
    internal interface IImmutableModelData
    {
        /// <summary>
        /// Gets a key-value collection of visual node or link ids
        /// to memberwise immutable property-value bag.
        /// </summary>
        IImmutablePropertyGraph ModelData { get; }

        /// <summary>
        /// Builds a read-only model, given the one that was built before.
        /// </summary>
        IReadOnlyModel GetSnapshot(IReadOnlyModel previousSnapshot);

        /// <summary>
        /// Create an updated model data out of existing model data
        /// and apply changes given in <paramref name="updates"/>.
        /// </summary>
        IImmutableModelData PushChanges(IEnumerable<IReadOnlyPropertyBag> updates);

        /// <summary>
        /// Create a compacted version of the changed 
        /// instance returned from <see cref="PushChanges(IEnumerable{IReadOnlyPropertyBag})"/>.
        /// </summary>
        IImmutableModelData GarbageCollect();
    }
}
