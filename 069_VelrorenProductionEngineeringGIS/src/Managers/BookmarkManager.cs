/*
 * Keeps the settings model's bookmark catalog and the model's GISBookmark entities in step. On
 * construction it subscribes to the add and delete bookmark events and copies every stored
 * GISBookmark into the catalog as a user-defined, editable bookmark. Adding shows a naming dialog,
 * takes the canvas view bounds, converts them with MapUtilities.GetViewportInDegrees, and writes
 * the bookmark to both the catalog and the model. Deleting asks for confirmation, then removes the
 * bookmark from the catalog and removes the first model entity whose name matches ignoring case.
 * Disposal detaches the subscriptions and clears the custom bookmarks from the catalog but leaves
 * the model entities in place.
 */
using System;
using System.Linq;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GISNetwork.Map;
using Velroren.Production.Engineering.GISNetwork.Shape;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.GISNetwork.ViewModels;
using Velroren.Production.Engineering.GISNetwork.Views;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    internal class BookmarkManager : DisposableBase
    {
        private readonly ISettingsModel m_settingsModel;
        private readonly IViewService m_viewService;
        private readonly ICanvas m_canvas;
        private readonly Velroren.Production.Engineering.Model.StandardDomain.Model m_model;

        public BookmarkManager(ISettingsModel settingsModel, IViewService viewService, ICanvas canvas, Velroren.Production.Engineering.Model.StandardDomain.Model model)
        {
            m_settingsModel = settingsModel;
            m_viewService = viewService;
            m_canvas = canvas;
            m_model = model;

            RegisterDisposable(new StandardEventSubscription<ISettingsModel, EventArgs>(m_settingsModel,
                OnAddBookmark, (x, y) => x.AddBookmarkEvent += y, (x, y) => x.AddBookmarkEvent -= y));

            RegisterDisposable(new StandardEventSubscription<ISettingsModel, EventArgs<Bookmark>>(m_settingsModel,
                OnDeleteBookmark, (x, y) => x.DeleteBookmarkEvent += y, (x, y) => x.DeleteBookmarkEvent -= y));

            PullBookmarksFromModel();
        }

        private void OnAddBookmark(object sender, EventArgs e)
        {
            // The dialog's view model receives a read-only view of the current catalog.
            AddBookmarkViewModel addBookmarkViewModel = new AddBookmarkViewModel(m_settingsModel.BookmarkCatalog.AsReadOnly());
            // Each view model is registered with the manager, so it is disposed when the manager
            // is disposed rather than when the dialog closes; repeated adds accumulate
            // registrations until then.
            RegisterDisposable(addBookmarkViewModel);

            // A false result, meaning the dialog was not confirmed, abandons the add with no
            // change to the catalog or the model.
            if (!m_viewService.ShowDialog<AddBookmarkView>(addBookmarkViewModel))
            {
                return;
            }

            var bounds = m_canvas.GetViewBounds();

            // The Extent arguments are ordered min X, min Y, max X, max Y, the same order used
            // when rebuilding extents from GISBookmark fields.
            var extent = new Extent(bounds.Min.X, bounds.Min.Y, bounds.Max.X, bounds.Max.Y);
            var modelExtent = MapUtilities.GetViewportInDegrees(extent);

            // No CRS is passed here, so the new bookmark keeps whatever default the Bookmark
            // constructor gives it, and that value is what gets copied into the model.
            var bookmark = CreateBookmark(addBookmarkViewModel.BookmarkText, modelExtent);
            m_settingsModel.BookmarkCatalog.Add(bookmark);

            PushBookmarkToModel(bookmark);
        }

        private void OnDeleteBookmark(object sender, EventArgs<Bookmark> e)
        {
            // Warn returns whether the user confirmed; on false both the catalog and the model are
            // left unchanged.
            var isDeleteConfirmed = m_viewService.Warn(CoreStrings.Delete,
                string.Format(CoreStrings.DeleteBookmark, e.Data.Name));

            if (!isDeleteConfirmed)
            {
                return;
            }

            // The catalog removal uses the bookmark instance from the event, while the model
            // deletion looks the entity up by name.
            m_settingsModel.BookmarkCatalog.Remove(e.Data);
            DeleteBookmarkFromModel(e.Data.Name);
        }

        /// <summary>
        /// After the base disposal detaches the registered subscriptions, the custom bookmarks are
        /// cleared from the catalog; the GISBookmark entities stay in the model and are pulled back
        /// in the next time a manager is constructed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            m_settingsModel.BookmarkCatalog.DeleteCustomBookmarks();
        }

        private void PushBookmarkToModel(Bookmark bookmark)
        {
            // A new GISBookmark entity is created in the model's data source and each bounding
            // value, the CRS and the name are copied inside one model transaction.
            m_model.InsideTransaction(transaction =>
            {
                var gisBookmark = FacadeAccessor.Create<GISBookmark>(m_model.DataSource);
                gisBookmark.Model = m_model;
                gisBookmark.Crs = bookmark.Crs;
                gisBookmark.Maxx = bookmark.Maxx;
                gisBookmark.Maxy = bookmark.Maxy;
                gisBookmark.Minx = bookmark.Minx;
                gisBookmark.Miny = bookmark.Miny;
                gisBookmark.Name = bookmark.Name;
            });
        }

        private void PullBookmarksFromModel()
        {
            // ToList takes a snapshot of the model's bookmarks before the loop adds each one to
            // the catalog.
            m_model.GISBookmarks.ToList().ForEach(PullBookmarkFromModel);
        }

        private Bookmark ProcessModelBookmark(GISBookmark bookmark)
        {
            var extent = new Extent(bookmark.Minx, bookmark.Miny, bookmark.Maxx, bookmark.Maxy);
            return CreateBookmark(bookmark.Name, extent, bookmark.Crs);
        }

        /// <summary>
        /// The CRS is assigned only when it is non-blank, so a blank stored CRS falls back to the
        /// Bookmark default; every bookmark built here is tagged as user-defined and made editable.
        /// </summary>
        private Bookmark CreateBookmark(string name, IExtent bounds, string crs = null)
        {
            Bookmark result = new Bookmark(name, bounds);

            if (!string.IsNullOrWhiteSpace(crs))
            {
                result.Crs = crs;
            }

            result.Category = CoreStrings.CategoryUserDefinedWorkspace;
            result.IsReadOnly = false;

            return result;
        }

        private void DeleteBookmarkFromModel(string name)
        {
            // The name comparison ignores case and culture, so "Site A" matches "site a"; if
            // several entities match, only the first one is deleted.
            var gisBookmark = m_model.GISBookmarks.FirstOrDefault(x => x.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));

            // A name with no matching entity is a no-op, which leaves a catalog-only bookmark
            // removed without error.
            if (gisBookmark == null)
            {
                return;
            }

            gisBookmark.InsideTransaction(transaction =>
            {
                FacadeAccessor.Delete(gisBookmark);
            });
        }

        private void PullBookmarkFromModel(GISBookmark x)
        {
            m_settingsModel.BookmarkCatalog.Add(ProcessModelBookmark(x));
        }
    }
}
