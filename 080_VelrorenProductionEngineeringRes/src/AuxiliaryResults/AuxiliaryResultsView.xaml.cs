/*
 * Code-behind for a user control that exposes a ChartViewHeight dependency property. The property
 * is kept equal to the control's height minus the height of the checkbox row. When the profile
 * grid loads, the control asks a network auxiliary results view model to refresh its selected
 * profiles.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    [ExcludeFromCodeCoverage]
    public partial class AuxiliaryResultsView : UserControl
    {
        public static readonly DependencyProperty ChartViewHeightProperty = DependencyProperty.Register(
            "ChartViewHeight", typeof(double), typeof(AuxiliaryResultsView), new PropertyMetadata(0.0));

        public double ChartViewHeight
        {
            get { return (double)GetValue(ChartViewHeightProperty); }
            set { SetValue(ChartViewHeightProperty, value); }
        }
        public AuxiliaryResultsView()
        {
            InitializeComponent();
            SizeChanged += (sender,  args) =>
            {
                // The height is recomputed on every resize, so the chart gets whatever height the
                // checkbox row leaves.
                ChartViewHeight = ActualHeight - CheckBoxRow.ActualHeight;
            };
        }

        private void ProfileResultGrid_OnLoaded(object sender, RoutedEventArgs e)
        {
            // A missing DataContext, or one of any other type, makes the handler do nothing.
            var viewModel = DataContext as NetworkAuxiliaryResultsViewModel;
            if (viewModel == null)
            {
                return;
            }

            viewModel.RefreshSelectedProfiles();
        }
    }
}
