/*
 * Id-keyed dictionary of property bags whose Set, Overwrite and Remove return the resulting graph
 * instead of void. Get<T> returns false when no value is found. Link snapshots of this type are
 * what Collapse receives and what the visual host gets in UpdateAsync.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal interface IImmutablePropertyGraph
        : IReadOnlyDictionary<Id, IImmutablePropertyBag>
    {
        bool Get<T>(Id id, Property<T> property, out T value);
        new IImmutablePropertyBag Get(Id id);
        IImmutablePropertyGraph Set<T>(Id id, Property<T> property, T value);
        IImmutablePropertyGraph Set(Id id, IEnumerable<KeyValuePair<IProperty, PropertyValue>> properties);
        IImmutablePropertyGraph Overwrite(IReadOnlyDictionary<Id, IImmutablePropertyBag> graph);
        IImmutablePropertyGraph Overwrite(Id id, IEnumerable<KeyValuePair<IProperty, PropertyValue>> properties);
        IImmutablePropertyGraph Remove(Id id);
    }
}
