/*
 * WPF code-behind that shares a grid's vertical space between a components expander and a BIC
 * expander. Row heights are recomputed whenever either expander opens or closes, the BIC section's
 * visibility changes, the user-BIC option is toggled, or a view model arrives. It also hands the
 * view model a callback that commits the view's binding group.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>
    /// Interaction logic for ComponentModelDefinitionView.xaml
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class ComponentModelDefinitionView : UserControl
    {
        public ComponentModelDefinitionView()
        {
            InitializeComponent();
            // Every handler subscribed here ends in CalculateGridRowHeights, so the row split
            // follows each change in expander, checkbox or visibility state.
            this.DataContextChanged += ComponentModelDefinitionView_DataContextChanged;
            bics.Expanded += Bics_OnExpanded;
            components.Expanded += ExpanderExpandedOrCollapsed;
            components.Collapsed += ExpanderExpandedOrCollapsed;
            bics.Collapsed += ExpanderExpandedOrCollapsed;
            bics.IsVisibleChanged += Bics_OnIsVisibleChanged;
            useUserBIC.IsCheckedChanged += ExpanderExpandedOrCollapsed;
        }

        private void Bics_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Runs only when the BIC section becomes visible and its grid has a source, so hiding
            // it or an unbound grid does nothing.
            if (bics.IsVisible && BicGrid.ItemsSource != null)
            {
                CalculateGridRowHeights();
                System.Windows.Data.CollectionViewSource.GetDefaultView(BicGrid.ItemsSource).Refresh();
                BicGrid.UpdateLayout();
            }
        }

        private void ComponentModelDefinitionView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Other DataContext values are ignored and keep any callback set earlier.
            if (e.NewValue is ComponentModelDefinitionViewModel)
            {
                var cmdvm = (ComponentModelDefinitionViewModel)DataContext;
                // Lets the view model commit pending edits in mclBindingGroup, which runs that
                // group's validation, without referencing the view.
                cmdvm.TriggerValidation = TriggerValidation;
                CalculateGridRowHeights();
            }  
        }

        private void TriggerValidation()
        {
            mclBindingGroup.CommitEdit();
        }

        private void ExpanderExpandedOrCollapsed(object sender, RoutedEventArgs e)
        {
            CalculateGridRowHeights();
        }

        private void Bics_OnExpanded(object sender, RoutedEventArgs e)
        {
            BicGrid.UpdateLayout();
            // Selects the first row only when items exist; an empty grid keeps no selection.
            if (BicGrid.Items.Count > 0)
                BicGrid.SelectedIndex = 0;

            CalculateGridRowHeights();
        }
        private void CalculateGridRowHeights()
        {
            // An unset (null) checkbox counts as unchecked, so the components row then takes all
            // the star space.
            if (useUserBIC.IsChecked != true || bics.Visibility == Visibility.Collapsed)
            {
                ComponentsRow.Height = new System.Windows.GridLength(1.0, GridUnitType.Star);
                BicRow.Height = new System.Windows.GridLength(0.0, GridUnitType.Auto);
            }
            else if (components.IsExpanded && bics.IsExpanded)
            {   
                // With both sections open, components get 0.7 of the star space and BICs 0.3; for
                // 500 pixels left, that is 350 and 150.
                ComponentsRow.Height = new System.Windows.GridLength(0.7, GridUnitType.Star);
                BicRow.Height = new System.Windows.GridLength(.3, GridUnitType.Star);
            }
            else if (components.IsExpanded)
            {
                ComponentsRow.Height = new System.Windows.GridLength(1.0, GridUnitType.Star);
                BicRow.Height = new System.Windows.GridLength(0.0, GridUnitType.Auto);
            }
            else if (bics.IsExpanded)
            {
                ComponentsRow.Height = new System.Windows.GridLength(0.0, GridUnitType.Auto);
                BicRow.Height = new System.Windows.GridLength(1.0, GridUnitType.Star);
            }
            else
            {
                // With both closed, each row shrinks to its content.
                ComponentsRow.Height = new System.Windows.GridLength(0.0, GridUnitType.Auto);
                BicRow.Height = new System.Windows.GridLength(0.0, GridUnitType.Auto);
            }
        }
    }
}
