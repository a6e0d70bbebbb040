/*
 * Chooses the cell display template for a grid column. A double value below the column view
 * model's ColorValueThreshold gets the "displayTemplateRed" resource, looked up from the cell's
 * template editor. Every other value, and a missing resource, falls back to the base selector.
 * With a threshold of 10, 7.5 is shown red and 12 is not.
 */
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Ofm.Charts.Report.ViewModel;
using Infragistics.Windows.Editors;

namespace Velroren.Production.Ofm.Charts.Report.Utility
{
    public class CustomDisplayTemplateSelector : DataTemplateSelector
    {
        private readonly GridColumnBaseViewModel _viewModelBackingField;

        public CustomDisplayTemplateSelector(GridColumnBaseViewModel viewModel)
        {
            _viewModelBackingField = viewModel;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate dt = null;
            var tEditor = TemplateEditor.GetEditor(container);
            // The editor's Tag is cleared on every selection, whatever template is chosen.
            tEditor.Tag = null;
            var val = item as double?;
            if (val < _viewModelBackingField.ColorValueThreshold && val != null)
            {
                dt = tEditor.FindResource("displayTemplateRed") as DataTemplate;
            }

            return dt ?? base.SelectTemplate(item, container);
        }
    }
}
