/*
 * Immutable carrier for the one item a removal notification refers to.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure
{
	public class CollectionRemoveEvent<T> : ICollectionRemoveEvent<T>
	{
		readonly T item;

		public CollectionRemoveEvent(T item)
		{
			this.item = item;
		}

		public T Item
		{
			get { return item; }
		}
	}
}
