using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GISNetwork.Layers;
using Velroren.Production.Engineering.GISNetwork.Map;
using Velroren.Production.Engineering.GISNetwork.MapObject;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
    /// <summary>
    /// The commands of the map's ribbon tab and galleries. Each one hands on to the settings
    /// model, which raises the event that the open map view acts on.
    /// </summary>
    public class GISRibbonViewModel
    {
        private const string ShapeFileFilter = "Shape files (*.shp)|*.shp";
        private readonly ISettingsModel settings;
        private readonly BookmarkToBookmarkViewModelConverter bookmarkConverter = new BookmarkToBookmarkViewModelConverter();
        private readonly Dictionary<Bookmark, BookmarkViewModel> bookmarkViewModels = new Dictionary<Bookmark, BookmarkViewModel>();

        public GISRibbonViewModel(ISettingsModel settings)
        {
            this.settings = settings;
            Bookmarks = settings.BookmarkCatalog.Select(ToBookmarkViewModelEvent);

            InsertCommand = new GISInsertCommand(settings.InsertModelItemMode);
            ZoomInCommand = new GISNetworkCommand(settings.ZoomIn);
            ZoomOutCommand = new GISNetworkCommand(settings.ZoomOut);
            ZoomAreaCommand = new GISNetworkCommand(settings.ZoomArea);
            ZoomToFitCommand = new GISNetworkCommand(settings.ZoomToFit);
            AddBookmarkCommand = new GISNetworkCommand(settings.AddBookmark);
            AddMapServiceLayerCommand = new GISNetworkCommand(settings.AddMapServiceLayer);
            AddShapeFileLayerCommand = new GISNetworkCommand(AddShapeFileLayer);
            LineNodeAddCommand = new GISNetworkCommand(settings.AddInternalNode);
            LineNodeDeleteCommand = new GISNetworkCommand(settings.DeleteInternalNode);
            LineSplitCommand = new GISNetworkCommand(settings.SplitFlowline);
            GISCommentCommand = new GISNetworkCommand(settings.AddGISComment);
            ImportNetworkFromShapeFileCommand = new GISNetworkCommand(settings.ImportNetworkFromShapeFile);
            IconSizeDecreaseCommand = new GISNetworkCommand(settings.IconSizeDecrease);
            IconSizeResetCommand = new GISNetworkCommand(settings.IconSizeReset);
            IconSizeIncreaseCommand = new GISNetworkCommand(settings.IconSizeIncrease);
            CaptureElevationCommand = new GISNetworkCommand(settings.CaptureElevation);
            RelocateCommand = new GISNetworkCommand(settings.RelocateNetwork);
            EquipmentLocationCommand = new GISNetworkCommand(ShowEquipmentLocationManager);
            ClusterCheckCommand = new GISCheckBoxCommand(value => settings.IsClusterChecked = value);
            ElevationPointsCheckCommand = new GISCheckBoxCommand(value => settings.IsElevationPointsChecked = value);
            GISNodeCheckCommand = new GISCheckBoxCommand(value => settings.IsGISNodesChecked = value);
            GISCommentsCheckCommand = new GISCheckBoxCommand(value => settings.IsGISCommentsChecked = value);
            GISNodeLabelsCheckCommand = new GISCheckBoxCommand(value => settings.IsNodeLabelsChecked = value);
            GISConnectionLabelsCheckCommand = new GISCheckBoxCommand(value => settings.IsConnectionLabelsChecked = value);
            ResultGradientCheckCommand = new GISCheckBoxCommand(value => settings.IsResultGradientChecked = value);
            SelectBaseMapCommand = new RelayCommand(p => { if (p is BaseMap baseMap) settings.SelectBaseMap(baseMap); });
            SelectBookmarkCommand = new RelayCommand(p => { var bookmark = FindBookmark(p); if (bookmark != null) settings.SelectBookmark(bookmark); });
            DeleteBookmarkCommand = new RelayCommand(p => { var bookmark = FindBookmark(p); if (bookmark != null) settings.DeleteBookmark(bookmark); });
            DeleteLayerCommand = new RelayCommand(p => { if (p is BaseLayerViewModel layer) settings.DeleteLayer(layer); });
            ChangeLayerVisibilityCommand = new RelayCommand(p => { if (p is BaseLayerViewModel layer) settings.ChangeLayerVisibility(layer); });
        }

        /// <summary>The bookmark gallery's items, following the settings' bookmark catalog.</summary>
        public System.IObservable<ICollectionEvent<BookmarkViewModel>> Bookmarks { get; }

        public ICommand InsertCommand { get; }
        public ICommand ZoomInCommand { get; }
        public ICommand ZoomOutCommand { get; }
        public ICommand ZoomAreaCommand { get; }
        public ICommand ZoomToFitCommand { get; }
        public ICommand AddBookmarkCommand { get; }
        public ICommand SelectBookmarkCommand { get; }
        public ICommand DeleteBookmarkCommand { get; }
        public ICommand SelectBaseMapCommand { get; }
        public ICommand AddMapServiceLayerCommand { get; }
        public ICommand AddShapeFileLayerCommand { get; }
        public ICommand DeleteLayerCommand { get; }
        public ICommand ChangeLayerVisibilityCommand { get; }
        public ICommand LineNodeAddCommand { get; }
        public ICommand LineNodeDeleteCommand { get; }
        public ICommand LineSplitCommand { get; }
        public ICommand GISCommentCommand { get; }
        public ICommand ImportNetworkFromShapeFileCommand { get; }
        public ICommand IconSizeDecreaseCommand { get; }
        public ICommand IconSizeResetCommand { get; }
        public ICommand IconSizeIncreaseCommand { get; }
        public ICommand CaptureElevationCommand { get; }
        public ICommand RelocateCommand { get; }
        public ICommand EquipmentLocationCommand { get; }
        public ICommand ClusterCheckCommand { get; }
        public ICommand ElevationPointsCheckCommand { get; }
        public ICommand GISNodeCheckCommand { get; }
        public ICommand GISCommentsCheckCommand { get; }
        public ICommand GISNodeLabelsCheckCommand { get; }
        public ICommand GISConnectionLabelsCheckCommand { get; }
        public ICommand ResultGradientCheckCommand { get; }

        private ICollectionEvent<BookmarkViewModel> ToBookmarkViewModelEvent(ICollectionEvent<Bookmark> e)
        {
            lock (bookmarkViewModels)
            {
                if (e is ICollectionRemoveEvent<Bookmark>)
                {
                    bookmarkViewModels.TryGetValue(e.Item, out var removed);
                    bookmarkViewModels.Remove(e.Item);
                    return new CollectionRemoveEvent<BookmarkViewModel>(removed);
                }
                var added = bookmarkConverter.Convert(e.Item);
                bookmarkViewModels[e.Item] = added;
                return new CollectionAddEvent<BookmarkViewModel>(added);
            }
        }

        private Bookmark FindBookmark(object parameter)
        {
            if (parameter is Bookmark bookmark) return bookmark;
            var viewModel = parameter as BookmarkViewModel;
            return viewModel == null ? null : settings.BookmarkCatalog.AsReadOnly().FirstOrDefault(b => b.Id == viewModel.CatalogId);
        }

        private void AddShapeFileLayer()
        {
            ServiceDirectory.GetService<IViewService>()?.OpenFile(ShapeFileFilter, null, file => settings.AddShapeFile(file as string));
        }

        private static void ShowEquipmentLocationManager()
        {
            var viewService = ServiceDirectory.GetService<IViewService>();
            if (viewService != null && WorkspaceDataRoot.Current != null)
            {
                viewService.AddOrActivateView<UI.Infrastructure.ViewModelContexts.IModelContext, ViewModels.EquipmentLocationManagerViewModel>(new EquipmentLocationManagerModelContext(WorkspaceDataRoot.Current.Model.DefaultNetwork));
            }
        }
    }
}
