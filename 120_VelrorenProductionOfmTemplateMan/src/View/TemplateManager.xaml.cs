/*
 * Hosts the template manager view, linking the control to a TemplateManagerViewModel and handling
 * the UI events that act on it. The parameterless constructor marks the control global and takes
 * its view model from DataContext, while the other constructor is handed one directly. Template
 * reordering takes two steps: a drop moves the dragged template within the view model's Templates
 * collection, then drag end renumbers every template and sends the new order to the plugin
 * service. Other handlers commit text on Enter, filter numeric input and size a grid column to fit
 * template names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.DragDrop;
using Infragistics.Windows.Editors;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.TemplateManager.ViewModel;

namespace Velroren.Production.Ofm.TemplateManager.View
{
    public partial class TemplateManager : System.Windows.Controls.UserControl
    {
        public TemplateManager()
        {
            // A control built this way gets its view model only through DataContextChanged, and it
            // saves the current template when unloaded.
            IsGlobal = true;
            InitializeComponent();
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            DataContextChanged += OnDataContextChanged;
        }

        public TemplateManager(TemplateManagerViewModel viewModel)
        {
            // Only this constructor sets ViewModel directly, so it does not subscribe to
            // DataContextChanged.
            IsGlobal = false;
            InitializeComponent();
            ViewModel = viewModel;
            DataContext = ViewModel;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        public bool IsGlobal { get; }

        public TemplateManagerViewModel ViewModel { get; set; }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ViewModel = DataContext as TemplateManagerViewModel;
            // A view model that comes after the control has loaded is given the view here.
            if (ViewModel != null) ViewModel.View = this;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Only the global control saves on unload; the control built with a view model leaves
            // saving to its owner.
            if (IsGlobal) ViewModel?.SaveCurrentTemplate(false);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null) ViewModel.View = this;
            if (ViewModel?.SelectedTemplate?.SelectedPlan?.Schedules == null)
            {
                return;
            }

            // Schedules that are not ForecastScheduleViewModel are skipped, so only those get the
            // end-based-on-phase change notification.
            foreach (var plan in ViewModel.SelectedTemplate.SelectedPlan.Schedules)
            {
                (plan as ForecastScheduleViewModel)?.TriggerEndBasedOnPhasePropertyChanged();
            }
        }

        private void TextBoxOnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }

            var sendingTextBox = sender as TextBox;
            if (sendingTextBox == null)
            {
                return;
            }

            // Enter pushes the typed text to the source at once, and a multi-binding is tried when
            // there is no single binding.
            var bindingExpression = sendingTextBox.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression == null)
                // For Multipule bindings
                BindingOperations.GetMultiBindingExpression(sendingTextBox, TextBox.TextProperty)?.UpdateSource();
            else
                bindingExpression.UpdateSource();

            // Marking Enter handled keeps the key from being processed further.
            e.Handled = true;
        }

        private void CompoundValueItemTemplateDoubleOnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var chkTxt = new Regex(@"[^0-9.-]+");
            // Input is rejected if the typed text holds any character other than digits, '.' or
            // '-'; it checks only each new piece of text, not the whole value.
            e.Handled = chkTxt.IsMatch(e.Text);
        }

        private void DragSource_OnDragEnd(object sender, DragDropEventArgs e)
        {
            var index = 0;
            var templateOrders = new List<TemplateOrder>();
            foreach (var template in ViewModel.Templates)
            {
                // Indexes follow the current collection order, which the drop handler has already
                // rearranged, starting at 0.
                template.OrderIndex = index;
                templateOrders.Add(new TemplateOrder { TemplateName = template.TemplateName, OrderIndex = index });
                index++;
            }

            // An error dialog is shown when UpdateTemplatesOrder returns true.
            if (TemplateManagerAnalysis.PluginService.UpdateTemplatesOrder(templateOrders))
            {
                TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog(
                    "Unable to update template order, Press OK to continue.", "Api Error");
            }
        }

        private void DragSource_OnDrop(object sender, DropEventArgs e)
        {
            var dragSourceChart = WPFUtility.FindVisualAncestor<Grid>(e.DragSource).DataContext as ForecastTemplateViewModel;
            if (dragSourceChart == null)
                return;

            var dropTargetChart = WPFUtility.FindVisualAncestor<Grid>(e.DropTarget).DataContext as ForecastTemplateViewModel;
            if (dropTargetChart == null)
                return;

            var listBox = WPFUtility.FindVisualAncestor<ListBox>(e.DragSource);
            // Both positions are read from the list box items before the collection is changed.
            var sourceIndex = listBox.Items.IndexOf(dragSourceChart);
            var targetIndex = listBox.Items.IndexOf(dropTargetChart);

            if (sourceIndex == targetIndex)
                return;

            var tempalteViewModel = listBox.DataContext as TemplateManagerViewModel;
            if (tempalteViewModel == null)
                return;

            if (sourceIndex < targetIndex)
            {
                // Inserting past the target before removing keeps sourceIndex valid, so the item
                // lands after the target: with A,B,C,D,E, moving B (1) onto D (3) inserts at 4
                // giving A,B,C,D,B,E, then removes at 1 giving A,C,D,B,E.
                tempalteViewModel.Templates.Insert(targetIndex + 1, dragSourceChart);
                tempalteViewModel.Templates.RemoveAt(sourceIndex);
            }
            else
            {
                // The insert at the target shifts the original item one place right: moving D (3)
                // onto B (1) inserts at 1 giving A,D,B,C,D,E, then removes at 4 giving A,D,B,C,E.
                int removeIndex = sourceIndex + 1;
                if (tempalteViewModel.Templates.Count + 1 > removeIndex)
                {
                    tempalteViewModel.Templates.Insert(targetIndex, dragSourceChart);
                    tempalteViewModel.Templates.RemoveAt(removeIndex);
                }
            }
        }

        private void XamComboEditor_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var comboEditor = e.Source as XamComboEditor;
            if (comboEditor?.FontFamily == null)
            {
                return;
            }

            var maxTextWidth = (double)0;
            // Each template name is measured with the editor's first typeface, font size and brush
            // to find the widest name.
            foreach (var itm in comboEditor.ItemsSource.OfType<ForecastTemplateViewModel>())
            {
                var ss = new FormattedText(itm.TemplateName, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                    comboEditor.FontFamily.GetTypefaces().FirstOrDefault(),
                    comboEditor.FontSize, comboEditor.Foreground);
                if (ss.Width > maxTextWidth)
                {
                    maxTextWidth = ss.Width;
                }
            }

            // The second field of the grid's first layout gets a minimum width of the widest name
            // plus 45, and just 45 when there are no templates.
            CaseTemplateGrid.FieldLayouts.First().Fields[1].Settings.CellMinWidth = maxTextWidth + 45;
        }
    }
}
