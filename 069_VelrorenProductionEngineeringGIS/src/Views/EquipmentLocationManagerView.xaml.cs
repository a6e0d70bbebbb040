/*
 * Code-behind for a WPF user control that forwards a routed command's Executed event to the view
 * model's SelectAll method. Its ViewBehavior attribute asks for a large float size.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.GISNetwork.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Velroren.Production.Engineering.GISNetwork.ViewModels;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Infrastructure;

    /// <summary>
    /// Interaction logic for EquipmentLocationManagerView.xaml
    /// </summary>
    [ViewBehavior(FloatSize = SizeDimension.Large)]
    [ExcludeFromCodeCoverage]
    public partial class EquipmentLocationManagerView : UserControl
    {
        public EquipmentLocationManagerView()
        {
            this.InitializeComponent();
        }

        private void SelectAll_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The pattern match both checks the DataContext type and binds it. A null or
            // differently typed context fails the match, so the command does nothing.
            if (!(this.DataContext is EquipmentLocationManagerViewModel viewModel))
            {
                return;
            }

            viewModel.SelectAll();
        }
    }
}
