/*
 * Shows the map's layers in a grid with buttons to reorder, zoom to, delete and edit the symbols
 * of the selected layer, plus an OK/Cancel bar. Each button handler shows a wait cursor, calls the
 * matching method on the MapLayerTreeViewModel found in DataContext, discards any exception and
 * restores the cursor. OK or CANCEL from the bar's own view model is relayed onto this view's view
 * model, whose handler hides the window and disposes the tree view model.
 */
using System;
using System.ComponentModel;
using System.Windows ;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Velroren.Production.Gis;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    /// <summary>
    /// Interaction logic for MapLayerTreeView.xaml
    /// </summary>
    public partial class MapLayerTreeView : MapUserControl
    {
        
        public MapLayerTreeView()
        {
            // Only the XAML is built here; without a view model the button handlers' DataContext
            // cast yields null and their calls fail inside the discarding catch.
            this.InitializeComponent();
        }

        public MapLayerTreeView(MapLayerTreeViewModel viewModel, string title, BitmapFrame icon)
            : base(viewModel, title, icon)
        {
            this.InitializeComponent();

            this.ViewModel.PropertyChanged += new PropertyChangedEventHandler(ViewModel_PropertyChanged);

            // The bar's view model shares this view's map control and has null related properties;
            // its OK and CANCEL notifications are relayed below.
            MapOkCancelViewModel mapOkCancelViewModel = new MapOkCancelViewModel(this.ViewModel.MapControl, null);
            this.MapOkCancelViewControl.DataContext = mapOkCancelViewModel;
            mapOkCancelViewModel.PropertyChanged += new PropertyChangedEventHandler(mapOkCancelViewModel_PropertyChanged);
        }

        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == MapOkCancelView.OK)
            {
                // Close only hides the window; the view model is then disposed through a cast to
                // MapLayerTreeViewModel.
                Close();
                (this.ViewModel as MapLayerTreeViewModel).Dispose ();
            }
            else if (e.PropertyName == MapOkCancelView.CANCEL)
            {
                Close();
                (this.ViewModel as MapLayerTreeViewModel).Dispose();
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

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // Every added item is cast to TocLayer, so a grid holding items of any other type
            // throws here.
            foreach (Velroren.Production.Gis.ArcGisWpf.Toolkit.Toc.TocLayer lay in e.AddedItems)
            {
                // A layer with a null Custom value cannot stay selected. Clearing SelectedItem
                // raises a new selection change with no added items, so this loop does not
                // recurse.
                if (lay.Custom == null)
                {
                    (sender as Microsoft.Windows.Controls.DataGrid).SelectedItem = null;
                }
            }
        }
        
        private void Up_Click(object sender, RoutedEventArgs e)
        {
            // The wait cursor is shown for the whole call; setting Cursor to null in the finally
            // lets the control inherit its parent's cursor again.
            this.Cursor = Cursors.Wait ;
            try
            {
                // Any exception from the view model, including one from a DataContext that is not
                // a MapLayerTreeViewModel, is discarded. A failed move therefore shows no message.
                try
                {
                    (this.DataContext as MapLayerTreeViewModel).LayerRaise();
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                this.Cursor = null;
            }
        }

        private void Down_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            try
            {
                try
                {
                    (this.DataContext as MapLayerTreeViewModel).LayerLower();
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                this.Cursor = null;
            }
        }

        private void Top_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            try
            {
                try
                {
                    (this.DataContext as MapLayerTreeViewModel).LayerRaiseToTop();
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                this.Cursor = null;
            }
        }

        private void Bottom_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            try
            {
                try
                {
                    (this.DataContext as MapLayerTreeViewModel).LayerLowerToBottom();
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                this.Cursor = null;
            }
        }

        private void Zoom_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            try
            {
                try
                {
                    (this.DataContext as MapLayerTreeViewModel).Zoom();
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                this.Cursor = null;
            }
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            try
            {
                try
                {
                    (this.DataContext as MapLayerTreeViewModel).Delete();
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                this.Cursor = null;
            }

        }


       
        private void SymbolProperties_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            try
            {
                try
                {
                    (this.DataContext as MapLayerTreeViewModel).SymbolProperties();
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                this.Cursor = null;
            }
        }
         
    }
}
