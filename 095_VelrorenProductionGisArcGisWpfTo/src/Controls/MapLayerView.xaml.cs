using System.ComponentModel;
using System.Windows.Media.Imaging;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    /// <summary>
    /// This UserControl supports changing the map visible layers.
    /// </summary>
    public partial class MapLayerView
    {
        /// <summary>
        /// Creates a map layer view.
        /// </summary>
        public MapLayerView()
        {
            // This constructor wires no handlers, so OK and Cancel do not close the panel.
            InitializeComponent();
        }

        /// <summary>
        /// Creates a map layer view.
        /// </summary>
        public MapLayerView(MapLayerViewModel viewModel, string title, BitmapFrame icon)
            :
            base(viewModel, title, icon)
        {
            InitializeComponent();

            // Closing is driven by this view model's OK and Cancel notifications, not by the
            // buttons directly.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            var mapOkCancelViewModel = new MapOkCancelViewModel(this.ViewModel.MapControl, null);
            MapOkCancelViewControl.DataContext = mapOkCancelViewModel;
            mapOkCancelViewModel.PropertyChanged += mapOkCancelViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == MapOkCancelView.OK)
            {
                Close();
                // Close comes before Dispose, so the view model is released only after the panel
                // has closed.
                ViewModel.Dispose();
            }
            else
            {
                if (e.PropertyName == MapOkCancelView.CANCEL)
                {
                    // The user selected Cancel: don't save anything and simply close the UserControl.
                    Close();
                    ViewModel.Dispose();
                }
            }
        }

        /// <summary>
        /// Handle Ok and Cancel button events
        /// </summary>
        private void mapOkCancelViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == MapOkCancelView.OK)
            {
                // Forwards the button's OK as a property change on the panel's view model, so
                // ViewModel_PropertyChanged closes the panel and any other listener sees it too.
                ViewModel.OnPropertyChanged(MapOkCancelView.OK);
            }
            else
            {
                if (e.PropertyName == MapOkCancelView.CANCEL)
                {
                    ViewModel.OnPropertyChanged(MapOkCancelView.CANCEL);
                }
            }
        }
    }
}
