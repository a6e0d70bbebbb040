/*
 * Immutable carrier for the one item an add notification refers to.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure
{
	public class CollectionAddEvent<T> : ICollectionAddEvent<T>
	{
		readonly T item;

		public CollectionAddEvent(T item)
		{
			this.item = item;
		}

		public T Item
		{
			get { return item; }
		}
	}
}
