// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: pools of visual elements that a view reuses from one rendering to the next. Setting Count
// activates or deactivates elements; the pool calls its Create/Activate/Disactivate/Destroy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Controls.Charts
{
    public partial class Pool<T>
    {
        private readonly List<T> active = new List<T>();
        private readonly Stack<T> inactive = new Stack<T>();

        public Func<T> Create { get; set; }

        public Action<T> Activate { get; set; }

        public Action<T> Disactivate { get; set; }

        public Action<T> Destroy { get; set; }

        public T this[int index]
        {
            get
            {
                while (active.Count <= index)
                {
                    var element = inactive.Count > 0 ? inactive.Pop() : Create();
                    Activate?.Invoke(element);
                    active.Add(element);
                }

                return active[index];
            }
        }

        public int Count
        {
            get { return active.Count; }
            set
            {
                while (active.Count > value)
                {
                    var element = active[active.Count - 1];
                    active.RemoveAt(active.Count - 1);
                    Disactivate?.Invoke(element);
                    inactive.Push(element);
                }
            }
        }
    }

    /// <summary>A pool whose active elements are kept by key.</summary>
    public partial class HashPool<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> active = new Dictionary<TKey, TValue>();
        private readonly Stack<TValue> inactive = new Stack<TValue>();

        public Func<TValue> Create { get; set; }

        public Action<TValue> Activate { get; set; }

        public Action<TValue> Disactivate { get; set; }

        public Action<TValue> Destroy { get; set; }

        public int ActiveCount => active.Count;

        public IEnumerable<TKey> ActiveKeys => active.Keys.ToList();

        public TValue this[TKey key]
        {
            get
            {
                if (!active.TryGetValue(key, out var value))
                {
                    value = inactive.Count > 0 ? inactive.Pop() : Create();
                    Activate?.Invoke(value);
                    active[key] = value;
                }

                return value;
            }
        }

        public void Remove(TKey key)
        {
            if (active.TryGetValue(key, out var value))
            {
                active.Remove(key);
                Disactivate?.Invoke(value);
                inactive.Push(value);
            }
        }

        public void Clear()
        {
            foreach (var key in ActiveKeys)
            {
                Remove(key);
            }
        }

        public void DoToAll(Action<TValue> action)
        {
            foreach (var value in active.Values.Concat(inactive))
            {
                action(value);
            }
        }
    }
}
