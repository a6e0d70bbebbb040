// Written for this build: the first commit uses this class of the Ofm common utilities but no
// part holds it. Only the members that its callers use.
using System.Collections;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Common.Utilities
{
    /// <summary>
    /// A chart data item whose values are named at run time (series bind to Property[name]).
    /// </summary>
    public class PropertyBag
    {
        public PropertyValues Property { get; } = new PropertyValues();
    }

    /// <summary>
    /// The named values of a PropertyBag in the order they were first set; enumerating gives the
    /// values in that order (the bar chart reads them by place). A name never set reads as null.
    /// </summary>
    public class PropertyValues : IEnumerable<object>
    {
        private readonly List<string> names = new List<string>();
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public int Count => names.Count;

        public object this[string name]
        {
            get { return values.TryGetValue(name, out var value) ? value : null; }
            set
            {
                if (!values.ContainsKey(name))
                {
                    names.Add(name);
                }

                values[name] = value;
            }
        }

        /// <summary>The name of the value at this place.</summary>
        public string KeyAt(int index)
        {
            return names[index];
        }

        public IEnumerator<object> GetEnumerator()
        {
            foreach (var name in names)
            {
                yield return values[name];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
