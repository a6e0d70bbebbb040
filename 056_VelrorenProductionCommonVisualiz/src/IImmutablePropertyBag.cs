/*
 * Read-only property bag that also enumerates its property-value pairs; Set and Overwrite return
 * the resulting bag instead of returning void.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal interface IImmutablePropertyBag
        : IReadOnlyPropertyBag
        , IEnumerable<KeyValuePair<IProperty, PropertyValue>>
    {
        IImmutablePropertyBag Set(IProperty property, PropertyValue value);
        IImmutablePropertyBag Overwrite(IReadOnlyPropertyBag immutablePropertyBag);
    }
}
