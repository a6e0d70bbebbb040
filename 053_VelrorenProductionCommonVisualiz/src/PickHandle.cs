/*
 * Pairs a pickable item with the pick information recorded for it; the class constraint keeps the
 * item a reference type, and it is exposed only as object.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal class PickHandle<T> : IPickHandle where T: class
    {
        private readonly T _pickableItem;
        private readonly IPickedItem _pickedInfo;

	    public PickHandle(T pickableItem, IPickedItem pickedInfo)
        {
            _pickableItem = pickableItem;
            _pickedInfo = pickedInfo;
        }

        public object PickableItem => _pickableItem;

	    public IPickedItem GetPickedInfo()
        {
            return _pickedInfo;
        }
    }
}
