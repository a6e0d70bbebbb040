/*
 * Mutable counterpart of the immutable property graph: Set and Overwrite change it in place and
 * return void. AsImmutable produces the snapshot type; TransactionSystemTail keeps one of these as
 * its committed state and calls AsImmutable for its snapshots.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal interface IPropertyGraph
        : IReadOnlyDictionary<Id, IImmutablePropertyBag>
    {
        new IReadOnlyPropertyBag Get(Id id);
        bool Get<T>(Id id, Property<T> property, out T value);

        void Set<T>(Id id, Property<T> property, T value);

        IImmutablePropertyGraph AsImmutable();

        void Overwrite(IReadOnlyDictionary<Id, IImmutablePropertyBag> changes);
        void Overwrite(Id id, IEnumerable<KeyValuePair<IProperty, PropertyValue>> propertyValues);
    }
}
