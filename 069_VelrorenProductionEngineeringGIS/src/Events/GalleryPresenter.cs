/*
 * Mirrors a collection's add and remove events onto a ribbon gallery. It subscribes itself in the
 * constructor, adds the item of each add event and removes the item of each remove event. Other
 * event kinds, errors and completion are ignored.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.UI.Ribbon;
namespace Velroren.Production.Engineering.GISNetwork.Events
{
    public class GalleryPresenter<T> : IObserver<ICollectionEvent<T>>, IDisposable
    {
        private readonly GalleryDefinition _gallery;

        public GalleryPresenter(IObservable<ICollectionEvent<T>> sourceCollection, GalleryDefinition gallery)
        {
            _gallery = gallery;
            sourceCollection.Subscribe(this);
        }

        public void OnNext(ICollectionEvent<T> value)
        {
            if (value is ICollectionAddEvent<T>)
            {
                _gallery.AddItem(value.Item);
            }
            else if (value is ICollectionRemoveEvent<T>)
            {
                _gallery.RemoveItem(value.Item);
            }
        }

        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
        }

        public void Dispose()
        {
        }
    }
}
