/*
 * Shows a MapGridTocModel's layer grid in a modeless, fixed-size window, with Up and Down buttons
 * forwarding to the model's MoveUp and MoveDown.
 */
using Microsoft.Windows.Controls;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.ArcGisWpf.Toolkit.Toc;
using System.Windows.Controls;
using System.Windows;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    /// <summary>
    /// Interaction logic for MapGridToc.xaml
    /// </summary>
    public partial class MapGridToc : UserControl
    {
        private Window _window;

        public MapGridToc(MapGridTocModel mapTocModel)
        {
            InitializeComponent();
            // The button handlers reach the model through DataContext, so replacing it changes
            // what Up and Down act on.
            this.DataContext = mapTocModel;
        }

        public void Show()
        {
            // A WPF element can have only one logical parent, so this control is detached from any
            // earlier window before it becomes the new window's content; that earlier window is
            // closed if it is still visible.
            if (_window != null)
            {
                _window.Content = null;
                if (_window.IsVisible)
                {
                    _window.Close();
                }
            }
            _window = new Window { Title = "Map Toc", Content = this };
            _window.SizeToContent = SizeToContent.WidthAndHeight;
            _window.ResizeMode = ResizeMode.NoResize;           

            // Lets the modeless window receive keyboard input when it is opened from a Windows
            // Forms host.
            System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(_window);
                        
            _window.Show();  
        }

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (TocLayer tocLayer in e.AddedItems)
            {
                // A newly selected layer whose Custom is null clears the grid's selection, so such
                // rows cannot stay selected.
                if (tocLayer.Custom == null)
                {                        
                    (sender as Microsoft.Windows.Controls.DataGrid).SelectedItem = null;
                }
            }          
        }
        

        private void Up_Click(object sender, RoutedEventArgs e)
        {            
            (this.DataContext as MapGridTocModel).MoveUp();
        }

        private void Down_Click(object sender, RoutedEventArgs e)
        {            
            (this.DataContext as MapGridTocModel).MoveDown();
        }        
    }
}
