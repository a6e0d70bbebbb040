using System.Windows;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    /// <summary>
    /// Interaction logic for MapOkCancelView.xaml: an OK/Cancel button bar that raises its button
    /// as a property name on the view model in its DataContext.
    /// </summary>
    public partial class MapOkCancelView : MapUserControl
    {
        /// <summary>
        /// The click handlers raise these strings as property names on the view model.
        /// </summary>
        public static string OK = "Ok";
        public static string CANCEL = "Cancel";

        public MapOkCancelView()
        {
            InitializeComponent();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            Raise(OK);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Raise(CANCEL);
        }

        private void Raise(string button)
        {
            if (this.ViewModel == null)
            {
                this.ViewModel = this.DataContext as MapViewModel;
            }
            if (this.ViewModel != null)
            {
                ViewModel.OnPropertyChanged(button);
            }
        }
    }
}
