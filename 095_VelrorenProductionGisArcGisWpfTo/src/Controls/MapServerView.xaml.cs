/*
 * A server dialog that relays OK, Apply and Cancel from its embedded button panel to its own view
 * model, then acts on them. The panel's view model raises a button name.
 * mapOkCancelViewModel_PropertyChanged re-raises it on the dialog's view model, and
 * ViewModel_PropertyChanged applies, closes or disposes in response.
 */
using System.Windows;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using Velroren.Production.Gis;
using ESRI.ArcGIS.Client;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    public partial class MapServerView : MapUserControl
    {
        /// <summary>
        /// Stays null when the default constructor is used, so DoIt then does nothing.
        /// </summary>
        private MapServerViewModel _mapServerViewModel = null;
        public static int WMSTAB = 0;
        public static int GISSERVERTAB = 1;

        /// <summary>
        /// Default constructor for the Map Server Dialog
        /// </summary>
        public MapServerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model goes to the base and is also kept as its concrete type so DoIt can call
        /// Apply.
        /// </summary>
        public MapServerView(MapServerViewModel viewModel,
            string title, BitmapFrame icon) : base(viewModel, title, icon)
        {
            _mapServerViewModel = viewModel;
            // Runs before the wiring below because MapOkApplyCancelViewControl only exists once
            // the XAML is loaded.
            InitializeComponent();

            //-- Wire the Dialog to listen to its ViewModel ----
            this.ViewModel.PropertyChanged +=
                new PropertyChangedEventHandler(ViewModel_PropertyChanged);

            //-- Wire the Dialog ViewModel to listen to its view
            // MapOkApplyCancelView ------------------
            MapOkApplyCancelViewModel input = new MapOkApplyCancelViewModel(
                this.ViewModel.MapControl, null);
            // The button panel gets its own view model built from the same map control.
            MapOkApplyCancelViewControl.DataContext = input;
            input.PropertyChanged += new
                    PropertyChangedEventHandler(mapOkCancelViewModel_PropertyChanged);
        }

        // Act upon changes in MapServerView's viewModel:
        // apply and/or close the dialog
        void ViewModel_PropertyChanged(object sender,
            PropertyChangedEventArgs e)
        {
            // OK applies, closes, then disposes. Apply applies and disposes but leaves the dialog
            // open. Cancel closes and disposes without applying.
            if (e.PropertyName == MapOkApplyCancelView.OK)
            {
                DoIt();
                this.Close();
                this.ViewModel.Dispose();
            }
            if (e.PropertyName == MapOkApplyCancelView.APPLY)
            {
                DoIt();
                this.ViewModel.Dispose();
            }
            if (e.PropertyName == MapOkApplyCancelView.CANCEL)
            {
                this.Close();
                ViewModel.Dispose();
            }
        }

        // Event handler for subusercontrol MapOkApplyCancelViewModel
        private void mapOkCancelViewModel_PropertyChanged(object sender,
            PropertyChangedEventArgs e)
        {
            // Each button name from the panel is re-raised on the dialog's view model.
            if (e.PropertyName == MapOkApplyCancelView.OK)
            {
                this.ViewModel.OnPropertyChanged(MapOkCancelView.OK);
            }
            if (e.PropertyName == MapOkApplyCancelView.APPLY)
            {
                this.ViewModel.OnPropertyChanged(MapOkApplyCancelView.APPLY);
            }
            if (e.PropertyName == MapOkApplyCancelView.CANCEL)
            {
                this.ViewModel.OnPropertyChanged(MapOkCancelView.CANCEL);
            }
        }

        /// <summary>
        /// Applies only when the dialog was built with a view model.
        /// </summary>
        public void DoIt()
        {
            if (_mapServerViewModel != null)
                _mapServerViewModel.Apply();
        }
    }
}
