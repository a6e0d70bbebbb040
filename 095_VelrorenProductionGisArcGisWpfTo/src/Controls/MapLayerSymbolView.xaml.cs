/*
 * Hosts a layer symbol form with an embedded OK/Cancel bar. The bar has its own
 * MapOkCancelViewModel built on the same map control. Its OK or CANCEL notification is relayed to
 * this view's view model, whose handler then hides the view. The view model is not disposed on
 * close.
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
    /// Interaction logic for MapLayerSymbolView.xaml
    /// </summary>
    public partial class MapLayerSymbolView : MapUserControl
    {
        public MapLayerSymbolView()
        {
            // The parameterless path only builds the XAML: no view model, title, icon, style
            // loading or OK/Cancel relay is set up.
            this.InitializeComponent();
        }

        public MapLayerSymbolView(MapLayerSymbolViewModel mapLayerSymbolViewModel, string title, BitmapFrame icon)
            : base(mapLayerSymbolViewModel, title, icon)
        {
            this.InitializeComponent();

            this.ViewModel.PropertyChanged += new PropertyChangedEventHandler(ViewModel_PropertyChanged);
           
            // Related properties are passed as null; the bar's view model shares only the map
            // control.
            MapOkCancelViewModel mapOkCancelViewModel = new MapOkCancelViewModel(this.ViewModel.MapControl, null);
            this.MapOkCancelViewControl.DataContext = mapOkCancelViewModel;

            mapOkCancelViewModel.PropertyChanged += new PropertyChangedEventHandler(mapOkCancelViewModel_PropertyChanged);
        }

        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == MapOkCancelView.OK)
            {
                // Close hides the window and keeps it, so a later Show reuses that same window.
                Close();
            }
            else if (e.PropertyName == MapOkCancelView.CANCEL)
            {
                Close();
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
