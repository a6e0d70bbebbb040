/*
 * Code-behind that creates its own AnalysisTreeViewModel as DataContext; ViewModel returns null if
 * the DataContext is replaced with another type.
 */
using System.Windows;
using System.Windows.Controls;

using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.PrintManager.ViewModels;


namespace Velroren.Production.Ofm.PrintManager.Views
{
    public partial class AnalysisTreeControl : UserControl
    {
        public AnalysisTreeControl()
        {
            InitializeComponent();
            this.DataContext = new AnalysisTreeViewModel();
        }

        public AnalysisTreeViewModel ViewModel => this.DataContext as AnalysisTreeViewModel;
    }
}
