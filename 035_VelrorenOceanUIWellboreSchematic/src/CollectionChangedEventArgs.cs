/*
 * Routed event arguments that carry a NotifyCollectionChangedEventArgs, so collection change
 * details can travel through WPF routed events. The three constructors mirror those of
 * RoutedEventArgs and only add the stored data, which Data can replace later.
 */
using System.Collections.Specialized;
using System.Windows;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class CollectionChangedEventArgs : RoutedEventArgs
	{
		private NotifyCollectionChangedEventArgs data;

		public CollectionChangedEventArgs(NotifyCollectionChangedEventArgs e)
			:base()
		{
			data = e;
		}

		public CollectionChangedEventArgs(NotifyCollectionChangedEventArgs e, RoutedEvent routedEvent)
			:base(routedEvent)
		{
			data = e;
		}

		public CollectionChangedEventArgs(NotifyCollectionChangedEventArgs e, RoutedEvent routedEvent, object source)
			:base(routedEvent, source)
		{
			data = e;
		}

		public NotifyCollectionChangedEventArgs Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}
