/*
 * Holds at most one category value per category, keyed by category name, ignoring case under the
 * current culture. Each value is stored as a name reference and resolved to a CategoryValue only
 * when it is read or enumerated.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    [DataContract]
    public sealed class CategoryValueSet : IEnumerable<CategoryValue>
    {
        [DataMember(Order = 0)]
        private ushort _workspaceId;

        [DataMember(Order = 1)]
        private Dictionary<string, WorkspaceItemNameReference<CategoryValue>> _values
            = new Dictionary<string, WorkspaceItemNameReference<CategoryValue>>(System.StringComparer.CurrentCultureIgnoreCase);
           
        internal CategoryValueSet()
        { }

        internal CategoryValueSet(ushort workspaceId)
        {
            _workspaceId = workspaceId;
        }

        /// <summary>
        /// Both indexers throw KeyNotFoundException when no value was added for that category name.
        /// </summary>
        public CategoryValue this[Category category]
        {
            get { return _values[category.Name].Reference; }
        }

        public CategoryValue this[string categoryName]
        {
            get { return _values[categoryName].Reference; }
        }

        IEnumerator<CategoryValue> IEnumerable<CategoryValue>.GetEnumerator()
        {
			return _values.Values.Select(r => r.Reference).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
			return _values.Values.Select(r => r.Reference).GetEnumerator();
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if a value was already added for this category
        /// name, and that includes a name differing only in case, such as "Zone" after "zone".
        /// </summary>
        internal void AddCategoryValue(string categoryName, string categoryValueName)
        {
            _values.Add(categoryName, new WorkspaceItemNameReference<CategoryValue>(_workspaceId, WorkspaceItemType.CategoryValue,
                CategoryValue.MakeUniqueName(categoryName, categoryValueName)));
        }
    }
}
