/*
 * Unordered collection of distinct values, stored as the keys of a Dictionary whose byte values go
 * unused, so membership tests and removals take constant time on average and equality follows the
 * key type's default comparer. ToString caches its rendered text in ValuesAsString, and each
 * mutator that can change membership resets that cache to null so the next call rebuilds it.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Text;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    using global::System.Collections.Generic;

    [DebuggerDisplay("Count = {Count}")]
    sealed class Set<T> : ICollection<T>
    {
        // Public Constructors
        public Set() : this(null) { }

        public Set(int capacity)
        {
            Values = new Dictionary<T, byte>(capacity);
        }

        public Set(ICollection<T> items)
        {
            // A null collection gives an empty set; duplicates in items collapse to one entry
            // instead of throwing.
            if (items != null)
            {
                Values = new Dictionary<T, byte>(items.Count);
                foreach (T item in items)
                {
                    Add(item);
                }
            }
            else
            {
                Values = new Dictionary<T, byte>();
            }
        }

        // Public Methods
        public void AddRange(IEnumerable<T> items)
        {
            // Null input is ignored; existing members are skipped, so overlapping ranges add only
            // the new values.
            if (items != null)
            {
                foreach (T item in items)
                {
                    if (!this.Values.ContainsKey(item))
                    {
                        this.Values.Add(item, 0);
                    }
                }

                // Reset even when nothing was added, which only costs one extra rebuild on the
                // next ToString.
                this.ValuesAsString = null;
            }
        }

        public void RemoveRange(IEnumerable<T> items)
        {
            if (items != null)
            {
                foreach (T item in items)
                {
                    if (this.Values.ContainsKey(item))
                    {
                        this.Values.Remove(item);
                    }
                }

                this.ValuesAsString = null;
            }
        }

        /// <summary>
        /// Element order matches the enumeration order of the underlying dictionary.
        /// </summary>
        public T[] ToArray()
        {
            T[] items = new T[this.Values.Count];
            CopyTo(items, 0);
            return items;
        }

        // ICollection<T> Implementation
        public void Add(T item)
        {
            // Adding an existing member does nothing and keeps the cached string.
            if (!this.Values.ContainsKey(item))
            {
                this.Values.Add(item, 0);
                this.ValuesAsString = null;
            }
        }

        public void Clear()
        {
            this.Values.Clear();
            this.ValuesAsString = null;
        }

        public bool Contains(T item)
        {
            return this.Values.ContainsKey(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            this.Values.Keys.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get
            {
                return this.Values.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public bool Remove(T item)
        {
            // The cache is reset only when something was actually removed.
            bool result = this.Values.Remove(item);
            if (result)
            {
                this.ValuesAsString = null;
            }

            return result;
        }

        // IEnumerable<T> Implementation
        public IEnumerator<T> GetEnumerator()
        {
            return this.Values.Keys.GetEnumerator();
        }

        // IEnumerable Implementation
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.Values.Keys.GetEnumerator();
        }

        // Object Overrides.
        public override string ToString()
        {
            // Rebuilt lazily: members 1, 2 and 3 render as {1, 2, 3}, and an empty set renders as
            // {}.
            if (this.ValuesAsString == null)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("{");

                bool firstTime = true;
                foreach (T item in this.Values.Keys)
                {
                    if (firstTime)
                    {
                        firstTime = false;
                        sb.Append(item);
                    }
                    else
                    {
                        sb.AppendFormat(", {0}", item);
                    }
                }
                sb.Append("}");
                this.ValuesAsString = sb.ToString();
            }

            return this.ValuesAsString;
        }

        // Private Data Members
        string ValuesAsString;
        /// <summary>
        /// Member storage; every byte value is 0 and only the keys matter.
        /// </summary>
        Dictionary<T, byte> Values;
    }
}
