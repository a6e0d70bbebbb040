using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics.Controls.Editors;
using Infragistics.Windows.Editors;
using Velroren.Production.Ofm.Common.Controls.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Common.Controls.Views
{
    /// <summary>
    ///  interaction logic for EntityColorManager.xaml
    /// </summary>
    public partial class EntityColorManager : UserControl
    {
        //it seems like a double event gets fired when the color picker combobox's drop down opens
        //and both event is then used to store
        //one color in the the recent color list.
        /// <summary>
        /// The last selected
        /// </summary>
        private Color? lastSelected;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is property change.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is property change; otherwise, <c>false</c>.
        /// </value>
        private bool CanPropertyChange { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="EntityColorManager"/> class.
        /// </summary>
        public EntityColorManager()
        {
            CanPropertyChange = true;
            InitializeComponent();
        }

        /// <summary>
        /// Handles the OnSelectedColorChanged event of the XamColorPicker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SelectedColorChangedEventArgs"/> instance containing the event data.</param>
        private void XamColorPicker_OnSelectedColorChanged(object sender, SelectedColorChangedEventArgs e)
        {
            // Set to false while the drop down is opening, so colours cycled in there are neither
            // applied nor saved.
            if (!CanPropertyChange)
            {
                return;
            }
            // Handles a colour chosen in a row's picker: updates that row's entity and saves it
            // through the view model's save command.
            if (!(sender is XamColorPicker picker))
            {
                return;
            }
            TemplateEditor templateEditor = WPFUtility.FindVisualAncestor<TemplateEditor>(picker);
            if (!(DataContext is EntityColorManagerViewModel viewModel))
            {
                return;
            }
            System.Windows.Input.ICommand saveCommand = viewModel.SaveModelCommand;
            if (!(templateEditor.DataContext is Infragistics.Windows.DataPresenter.DataRecord record))
            {
                return;
            }
            if (!(record.DataItem is Velroren.Production.Ofm.Common.ViewModels.EntityViewModel entity))
            {
                return;
            }
            // A cleared picker leaves the entity's brush as it was, but the entity is still saved.
            if (picker.SelectedColor != null)
            {
                entity.EntityBrush = (Color)picker.SelectedColor;
            }
            saveCommand.Execute(entity);
        }

        /// <summary>
        /// Handles the OnDropDownClosed event of the XamColorPicker.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void XamColorPickerOnDropDownClosed(object sender, System.EventArgs e)
        {
            if (!(sender is XamColorPicker colorpickerbox))
            {
                return;
            }
            CanPropertyChange = true;
            // A colour joins the recent list only when it differs from the one held when the drop
            // down opened; if nothing was selected at opening, nothing is added.
            if (lastSelected != null && !lastSelected.Value.Equals(colorpickerbox.SelectedColor))
            {
                lastSelected = colorpickerbox.SelectedColor;
                if (lastSelected != null)
                {
                    GlobalData.Instance.RecentColors.Add(lastSelected.Value);
                }
            }
        }

        /// <summary>
        ///  Handles the OnDropDownOpened event of the XamColorPicker.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void XamColorPickerOnDropDownOpened(object sender, System.EventArgs e)
        {
            if (!(sender is XamColorPicker colorpickerbox))
            {
                return;
            }
            // Suppresses saving while the loop below assigns each recent colour in turn.
            CanPropertyChange = false;
            if (GlobalData.Instance.RecentColors == null)
            {
                GlobalData.Instance.RecentColors = new List<Color>();
            }
            lastSelected = colorpickerbox.SelectedColor;
            // Assigning each recent colour to the picker appears intended to enter it into the
            // picker's own recent colour history.
            foreach (var color in GlobalData.Instance.RecentColors)
            {
                colorpickerbox.SelectedColor = color;
            }
            // Puts back the row's real colour after the recent colours have been cycled through.
            colorpickerbox.SelectedColor = lastSelected;
            CanPropertyChange = true;
        }
    }
}
