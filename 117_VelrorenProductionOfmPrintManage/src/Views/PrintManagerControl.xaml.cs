/*
 * Code-behind for the main print manager view; it passes the tree's selected nodes to
 * PrintManagerViewModel.Print, clears the tree selection and copies the chosen navigation category
 * into the view model.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.PrintManager.ViewModels;
using Infragistics.Windows.Editors;


namespace Velroren.Production.Ofm.PrintManager.Views
{
    public partial class PrintManagerControl : UserControl
    {
        public PrintManagerControl()
        {
            InitializeComponent();
            this.DataContext = new PrintManagerViewModel();
        }

        public PrintManagerViewModel ViewModel => this.DataContext as PrintManagerViewModel;

        private void OnPrint(object sender, RoutedEventArgs e)
        {
            // The nodes are read from the tree's view model at click time, so the current
            // selection is what gets printed.
            List<AnalysisNode> analysisNodes = analysisTreeControl.ViewModel.GetSelectedAnalysisNodes();
            ViewModel.Print(analysisNodes);
        }

        private void OnClearSelection(object sender, RoutedEventArgs e)
        {
            analysisTreeControl.ViewModel.ClearSelectedNodes();
        }

        private void OnNavigationCategorySelected(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // NewValue is null when the selection is cleared; the current category is kept then.
            if (e.NewValue == null)
                return;
            ViewModel.SelectedNavigationCategory = e.NewValue.ToString();
        }
    }
}
