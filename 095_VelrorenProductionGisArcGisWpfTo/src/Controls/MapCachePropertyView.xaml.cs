/*
 * Hosts a cache property form with an embedded OK/Cancel bar and closes itself when either button
 * fires. The bar gets its own MapOkCancelViewModel. Its OK or CANCEL notification is relayed onto
 * this view's view model, and the handler for those names hides the view and disposes the view
 * model. That close logic therefore runs whether the bar or other code raises the notification.
 */
using System.ComponentModel;
using System.Windows ;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Velroren.Production.Gis ;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    /// <summary>
    /// Interaction logic for MapCachePropertyView.xaml
    /// </summary>
    public partial class MapCachePropertyView : MapUserControl
    {
        public MapCachePropertyView()
        {
        }

        public MapCachePropertyView(MapCachePropertyViewModel viewModel, string title, BitmapFrame icon)
            : base(viewModel, title, icon)
        {
            // Must run before the bar is touched, because MapOkCancelViewControl is an element
            // created from the XAML.
            this.InitializeComponent();

            this.ViewModel.PropertyChanged += new PropertyChangedEventHandler(ViewModel_PropertyChanged);

            MapOkCancelViewModel mapOkCancelViewModel = new MapOkCancelViewModel(this.ViewModel.MapControl, null);
            this.MapOkCancelViewControl.DataContext = mapOkCancelViewModel;
            mapOkCancelViewModel.PropertyChanged += new PropertyChangedEventHandler(mapOkCancelViewModel_PropertyChanged);
        }

        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == MapOkCancelView.OK)
            {
                // Close only hides the hosting window, so in both branches the view model is
                // disposed after it.
                Close();
                ViewModel.Dispose();
            }
            else if (e.PropertyName == MapOkCancelView.CANCEL)
            {
                Close();
                ViewModel.Dispose();
            }
        }

        private void mapOkCancelViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == MapOkCancelView.OK)
            {
                ViewModel.OnPropertyChanged(MapOkCancelView.OK);
            }
            else if (e.PropertyName == MapOkCancelView.CANCEL)
            {
                ViewModel.OnPropertyChanged(MapOkCancelView.CANCEL);
            }
        }
    }
}
