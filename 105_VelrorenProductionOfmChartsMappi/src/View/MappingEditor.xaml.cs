/*
 * Code-behind for a mapping editor view. It handles drag-and-drop of series models between map
 * layer lists, swaps a series' layer from a combo box, and filters and commits text box input.
 * OnDataContextChanged keeps a single PropertyChanged subscription on the current
 * MappingViewModel, so a raised ShowOptions change is reset to false when the editor's ShowOptions
 * is true. A drop moves the model from one map's Layers to another's on the dispatcher, then
 * queues RebuildSeriesData. Text box handlers cap the well spacing area and push bound text to the
 * source on Return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Infragistics.DragDrop;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Controls;

namespace Velroren.Production.Ofm.Charts.Mapping.View
{
    /// <summary>
    /// Interaction logic for MappingEditor.xaml
    /// </summary>
    public partial class MappingEditor
    {
        /// <summary>
        /// The view model this view is subscribed to. It is replaced on each DataContext change and
        /// is null when the new context is not a MappingViewModel.
        /// </summary>
        MappingViewModel viewModel;

        public MappingEditor()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The handler is detached from the old view model first, so a replaced view model no
            // longer calls into this view.
            if (viewModel != null)
            {
                viewModel.PropertyChanged -= ViewModelPropertyChanged;
            }
            viewModel = e.NewValue as MappingViewModel;
            if (viewModel != null)
            {
                viewModel.PropertyChanged += ViewModelPropertyChanged;
            }
        }

        private void ViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ShowOptions")
            {
                if (viewModel.EditorViewModel.ShowOptions)
                {
                    viewModel.EditorViewModel.ShowOptions = false;
                }
            }
        }

        private void DragSourceOnDrop(object sender, DropEventArgs e)
        {
            // Any failed cast or lookup below ends the drop silently and leaves both maps
            // unchanged.
            var sourceElement = e.DragSource as FrameworkElement;
            if (sourceElement == null) return;

            var geoSeriesViewModel = sourceElement?.DataContext as IGeoSeriesViewModel;

            if (geoSeriesViewModel == null) return;

            var sourceListBox = Infragistics.Windows.Utilities.GetAncestorFromType(sourceElement, typeof(ListBox), false) as ListBox;
            // The dragged element must sit inside a ListBox whose ItemsSource is an
            // OfmListViewModel; drags from other lists are ignored.
            if (!(sourceListBox?.ItemsSource is Common.ViewModels.OfmListViewModel)) return;

            var targetElement = e.DropTarget as FrameworkElement;

            if (targetElement == null) return;

            var dropGeoSeriesViewModel = targetElement.DataContext as IGeoSeriesViewModel;

            // Dropping onto a GeoNoSeriesViewModel entry is refused.
            if (dropGeoSeriesViewModel is GeoNoSeriesViewModel) return;

            var targetListBox = Infragistics.Windows.Utilities.GetAncestorFromType(targetElement, typeof(ListBox), false) as ListBox;
            var targetList = targetListBox?.ItemsSource as Common.ViewModels.OfmListViewModel;

            if (targetList == null) return;

            // If the drop target has no series data context, the model goes to the top. For
            // example, a drop on the item at position 2 inserts the model at 2 and pushes that
            // item down.
            var index = dropGeoSeriesViewModel == null ? 0 : targetList.IndexOf(dropGeoSeriesViewModel);

            var sourceMappingViewModel = sourceListBox.DataContext as MappingViewModel;
            var mappingModelSource = sourceMappingViewModel?.OfmModel as OfmMappingModel;
            if (mappingModelSource == null) return;

            var targetMappingViewModel = targetListBox.DataContext as MappingViewModel;
            // If the target ListBox carries no MappingViewModel, the target element's own
            // DataContext is tried before giving up.
            if (targetMappingViewModel == null)
            {
                targetMappingViewModel = targetElement.DataContext as MappingViewModel;
                if (targetMappingViewModel == null) return;
            }

            var mappingModelTarget = targetMappingViewModel.OfmModel as OfmMappingModel;
            if (mappingModelTarget == null) return;

            var sourceModel = geoSeriesViewModel.OfmModel as GeoSeriesModel;
            if (sourceModel == null) return;
            // GeoNoSeriesModel entries cannot be dragged.
            if (sourceModel is GeoNoSeriesModel) return;

            var srcIndex = mappingModelSource.Layers.IndexOf(sourceModel);
            // Nothing moves when the drop index equals the source position within the same map.
            if (mappingModelSource == mappingModelTarget && index == srcIndex) return;

            // The move runs synchronously on the UI thread. TurnOffDispose and the label locks
            // stay set only around the Remove and Insert pair, and the finally block clears them
            // even if either call throws.
            Dispatcher?.Invoke(() =>
            {
                try
                {
                    GeoSeriesViewModel.TurnOffDispose = true;
                    ProtectLabels(sourceModel as GeoLabelSeriesModel, true);
                    mappingModelSource.Layers.Remove(sourceModel);
                    mappingModelTarget.Layers.Insert(index, sourceModel);
                }
                finally
                {
                    GeoSeriesViewModel.TurnOffDispose = false;
                    ProtectLabels(sourceModel as GeoLabelSeriesModel, false);
                }
            });

            // The rebuild is queued at Input priority, so it runs after the move. It always
            // targets this view's viewModel, not the source or target map's.
            Dispatcher?.BeginInvoke((Action)(() => { viewModel.RebuildSeriesData(); }), System.Windows.Threading.DispatcherPriority.Input, null);
        }

        private void ProtectLabels(GeoLabelSeriesModel model, bool protect)
        {
            // Series that are not label series pass null and are skipped. Only labels that are
            // GeoLabelModel instances are locked or unlocked.
            if (model == null) return;
            var labels = model.Labels.OfType<GeoLabelModel>();
            foreach (var label in labels)
            {
                label.Lock = protect;
            }
        }

        private void DragSourceOnDragEnd(object sender, DragDropEventArgs e)
        {
        }

        private void OnLayerChanged(object sender, RoutedEventArgs args)
        {
            var selectionArgs = args as FilterableSelectionChangedEventArgs;
            if (selectionArgs == null)
                return;

            // Only the first added item is read. It is the layer name as a string.
            if (selectionArgs.AddedItems.Count == 0)
                return;

            var name = (string) selectionArgs.AddedItems[0];
            // Choosing None, or the layer the series already has, does nothing.
            if (name == GeoLayer.None.ToString())
                return;

            var geoSeriesViewModel = (sender as FilterableComboBox)?.DataContext as IGeoSeriesViewModel;
            if (geoSeriesViewModel == null)
                return;

            if (geoSeriesViewModel.Layer.ToString() == name)
                return;

            viewModel.Layers.ChangeSeriesViewModel.Execute(new Tuple<string, IGeoSeriesViewModel>(name, geoSeriesViewModel));
            // Once no entry has layer None, AddSeriesViewModel is executed with a null parameter.
            if (viewModel.Layers.All(x => ((IGeoSeriesViewModel) x).Layer != GeoLayer.None))
                viewModel.Layers.AddSeriesViewModel.Execute(null);
        }


        private void TextBoxOnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Return is allowed through unfiltered, so the key handlers below can commit the
            // binding.
            if (e.Text == "\r")
            {
                return;
            }
            var box = sender as TextBox;
            var geoWellSpacingSeriesViewm = box?.DataContext as GeoWellSpacingSeriesViewModel;

            double value;
            // In preview, box.Text is still the text before the typed character is applied.
            if (geoWellSpacingSeriesViewm != null && double.TryParse(box.Text, out value))
            {
                var pixelLimit = 900;
                // This is the radius in metres of a circle with the entered area, sqrt(A/π). For
                // example, 10000 m² gives about 56.4 m, which at 0.1 m per pixel is about 564
                // pixels and stays under the 900 limit.
                var pixelSpan = Math.Sqrt(value.ToAreaSI(geoWellSpacingSeriesViewm.AreaUnit) / Math.PI);
                var lengthPerPixel = geoWellSpacingSeriesViewm.MappingViewModel.GetLengthPerPixel("m").Item1;
                if (pixelSpan / lengthPerPixel > pixelLimit)
                {
                    // Area in square metres of a circle with a 900 pixel radius at the current scale.
                    var maxArea = Math.Pow(pixelLimit * lengthPerPixel, 2) * Math.PI;
                    // The capped area is converted back to the series' unit, truncated to an
                    // integer, and stripped of leading zeros and spaces. The caret is then placed
                    // at the end.
                    box.Text = ((int) maxArea.AreaFromSI(geoWellSpacingSeriesViewm.AreaUnit)).ToString().TrimStart(new[] {'0',' '});
                    box.SelectionStart = box.Text.Length;
                    box.SelectionLength = 0;
                    // The typed character is discarded because the text was already replaced with
                    // the cap.
                    e.Handled = true;
                    return;
                }
            }

            // Input containing anything but digits, '.' or '-' is blocked. The number of dots or
            // minus signs is not checked.
            e.Handled = new System.Text.RegularExpressions.Regex("[^0-9.-]+").IsMatch(e.Text);
        }

        private void TextBoxOnKeyUp(object sender, KeyEventArgs e)
        {
            var textBox = sender as TextBox;
            // Ctrl+V, Ctrl+C and Ctrl+X run the matching TextBox clipboard command when the key is
            // released.
            if (Key.V == e.Key && Keyboard.Modifiers == ModifierKeys.Control && textBox != null)
            {
                textBox.Paste();
                e.Handled = true;
            }

            if (Key.C == e.Key && Keyboard.Modifiers == ModifierKeys.Control && textBox != null)
            {
                textBox.Copy();
                e.Handled = true;
            }

            if (Key.X == e.Key && Keyboard.Modifiers == ModifierKeys.Control && textBox != null)
            {
                textBox.Cut();
                e.Handled = true;
            }

            // On Return, the Text binding pushes the current text to its source.
            if (e.Key == Key.Return)
            {
                BindingExpression binding = BindingOperations.GetBindingExpression((TextBox) sender, TextBox.TextProperty);
                if (binding != null)
                    binding.UpdateSource();
            }
        }

        private void TextBoxOnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return) return;
            var textBox = sender as TextBox;
            if (textBox == null) return;

            var binding = textBox.GetBindingExpression(TextBox.TextProperty);
            // If there is no single binding on Text, a MultiBinding on Text is tried instead. With
            // neither, nothing is pushed, but Return is still marked handled.
            if (binding == null)
            {
                BindingOperations.GetMultiBindingExpression(textBox, TextBox.TextProperty)?.UpdateSource();
            }
            else
            {
                binding.UpdateSource();
            }
            e.Handled = true;
        }
    }
}
