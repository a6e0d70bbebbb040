/*
 * A button bar that reports OK, Apply or Cancel by raising PropertyChanged on its view model, with
 * the matching constant as the property name. Listeners tell the buttons apart by these names.
 */
using System.Windows ;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    /// <summary>
    /// Interaction logic for MapOkApplyCancelView.xaml
    /// </summary>
    public partial class MapOkApplyCancelView : MapUserControl
    {
        public static string OK = "Ok";
        public static string APPLY = "Apply";
        public static string CANCEL = "Cancel";
        
        public MapOkApplyCancelView()
        {
            InitializeComponent();
            // Set after InitializeComponent, giving XAML-created instances a fixed element name.
            this.Name = "MapOkApplyCancelViewControl";
        }

        public MapOkApplyCancelView(MapOkCancelViewModel viewModel, string title, BitmapFrame icon)
            : base(viewModel, title, icon)
        {
            InitializeComponent();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // When created from XAML no view model is passed in, so it is taken from DataContext
            // on the first click. The ViewModel setter writes the same object back to DataContext.
            if (this.ViewModel == null)
            {
                this.ViewModel = this.DataContext as MapViewModel;
            }
            // If DataContext is not a MapViewModel, the click does nothing.
            if (this.ViewModel != null)
            {
                ViewModel.OnPropertyChanged(OK);
            }
        }

        private void Apply_Click(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel == null)
            {
                this.ViewModel = this.DataContext as MapViewModel;
            }
            if (this.ViewModel != null)
            {
                ViewModel.OnPropertyChanged(APPLY);
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel == null)
            {
                this.ViewModel = this.DataContext as MapViewModel;
            }
            if (this.ViewModel != null)
            {
                ViewModel.OnPropertyChanged(CANCEL);
            }
        }
    }
}
