/*
 * Maps a Bookmark to a new BookmarkViewModel built from its Id, copying its name, category and
 * read-only flag.
 */
using Velroren.Production.Engineering.GISNetwork.Map;
using Velroren.Production.Engineering.GISNetwork.ViewModels;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.GISNetwork
{
    public class BookmarkToBookmarkViewModelConverter : IConverter<Bookmark, BookmarkViewModel>
    {
        public BookmarkViewModel Convert(Bookmark bookmark)
        {
            return new BookmarkViewModel(bookmark.Id)
            {
                Label = CoreStrings.Bookmarks,
                Name = bookmark.Name,
                Category = bookmark.Category,
                IsReadOnly = bookmark.IsReadOnly
            };
        }
    }
}
