// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: a series' items as columns, one a member path, read once through reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Controls.Charts
{
    public enum FastItemsSourceEventAction
    {
        Reset,
        Insert,
        Remove,
        Replace,
        Change
    }

    public interface IFastItemColumn<T> : IEnumerable<T>
    {
        int Count { get; }

        T this[int index] { get; }
    }

    public interface IFastItemsSource
    {
        int Count { get; }

        object this[int index] { get; }

        int IndexOf(object item);

        IFastItemColumn<T> RegisterColumn<T>(string memberPath);

        void DeregisterColumn<T>(IFastItemColumn<T> column);
    }

    public partial class FastItemsSource : IFastItemsSource
    {
        private readonly List<object> items;

        public FastItemsSource(IEnumerable itemsSource)
        {
            items = itemsSource.Cast<object>().ToList();
        }

        public int Count => items.Count;

        public object this[int index] => items[index];

        public int IndexOf(object item) => items.IndexOf(item);

        /// <summary>
        /// The member's value of each item (default when the path is empty or the item lacks it;
        /// numbers are converted to T).
        /// </summary>
        public IFastItemColumn<T> RegisterColumn<T>(string memberPath)
        {
            return new FastItemColumn<T>(items.Select(item => Read<T>(item, memberPath)).ToList());
        }

        public void DeregisterColumn<T>(IFastItemColumn<T> column)
        {
        }

        private static T Read<T>(object item, string memberPath)
        {
            if (item == null || string.IsNullOrEmpty(memberPath))
            {
                return default(T);
            }

            object value = item;
            foreach (var name in memberPath.Split('.'))
            {
                var property = value?.GetType().GetProperty(name);
                value = property?.GetValue(value);
            }

            if (value is T typed)
            {
                return typed;
            }

            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(typeof(T)))
            {
                return (T)Convert.ChangeType(value, typeof(T));
            }

            return default(T);
        }

        private sealed class FastItemColumn<T> : IFastItemColumn<T>
        {
            private readonly List<T> values;

            public FastItemColumn(List<T> values)
            {
                this.values = values;
            }

            public int Count => values.Count;

            public T this[int index] => values[index];

            public IEnumerator<T> GetEnumerator() => values.GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => values.GetEnumerator();
        }
    }
}
