// Written for this build: the first commit uses this class of the Ofm common inspector but no part
// holds it. Only the members that its callers use.
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    /// <summary>
    /// A read-only list of name/value pairs (e.g. the statistics of a curve).
    /// </summary>
    public class ValueItemWithReadonlyKeyValueList<TKey, TValue> : BaseItem
    {
        public ValueItemWithReadonlyKeyValueList(string propertyName, IEnumerable<KeyValuePair<TKey, TValue>> items)
            : base(propertyName)
        {
            Items = (items ?? Enumerable.Empty<KeyValuePair<TKey, TValue>>()).ToList();
        }

        public IList<KeyValuePair<TKey, TValue>> Items { get; }
    }
}
