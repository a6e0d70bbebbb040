using Velroren.Production.Engineering.GISNetwork.Map;
using Velroren.Production.Engineering.GISNetwork.ViewModels;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.UI;
using System;
using System.Windows.Threading;
using Velroren.Production.Engineering.GeographicalNetwork.Views;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.GISNetwork.MapObject
{
    /// <summary>
    /// A synchronized collection of persisted bookmarks.
    /// </summary>
    /// <seealso cref="Velroren.Production.Engineering.UI.SynchronizedCollection{Velroren.Production.Engineering.GISNetwork.Map.Bookmark, Velroren.Production.Engineering.GISNetwork.ViewModels.BookmarkViewModel}" />
    public class Bookmarks : SynchronizedCollection<Bookmark, BookmarkViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Bookmarks"/> class.
        /// </summary>
        /// <param name="observable">The bookmark collection observable.</param>
        /// <param name="dispatcher">The WPF dispatcher.</param>
        public Bookmarks(IObservable<ICollectionEvent<Bookmark>> observable, Dispatcher dispatcher)
            : base(
            new ThreadLockedScheduler(dispatcher, DispatcherPriority.Normal), 
            observable,
                   x => new BookmarkToBookmarkViewModelConverter().Convert(x))
        {
        }
    }
}
