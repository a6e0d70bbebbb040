/*
 * A button bar that reports OK or Cancel by raising PropertyChanged on its view model, named by
 * the OK and CANCEL constants, whose strings equal those of MapOkApplyCancelView.
 */
using System.Windows ;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    /// <summary>
    /// Interaction logic for MapOkOnlyView.xaml
    /// </summary>
    public partial class MapOkOnlyView : MapUserControl
    {
        public static string OK = "Ok";
        public static string CANCEL = "Cancel";
        public MapOkOnlyView()
        {
            InitializeComponent();
            // Named in code after InitializeComponent, giving XAML-created instances the element
            // name MapOkCancelViewControl.
            this.Name = "MapOkCancelViewControl";
        }

        public MapOkOnlyView(MapOkCancelViewModel viewModel, string title, BitmapFrame icon)
            : base(viewModel, title, icon)
        {
            InitializeComponent();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Takes the view model from DataContext when none was passed in; if DataContext is not
            // a MapViewModel, the click is ignored.
            if (this.ViewModel == null)
            {
                this.ViewModel = this.DataContext as MapViewModel;
            }
            if (this.ViewModel != null)
            {
                ViewModel.OnPropertyChanged(OK);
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
