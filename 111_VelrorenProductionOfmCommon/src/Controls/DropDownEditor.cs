// Written for this build: the template manager's type well row closes its drop-down through this
// control's command, but no part of the first commit holds the control. Only what that caller uses.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velroren.Production.Ofm.Common.Controls
{
    /// <summary>
    /// Content shown in a drop-down. CloseDropDownCommand, raised from inside the drop-down (with no
    /// target it starts at the focused element), closes the editor that holds it.
    /// </summary>
    public class DropDownEditor : ContentControl
    {
        public static readonly RoutedCommand CloseDropDownCommand = new RoutedCommand("CloseDropDown", typeof(DropDownEditor));

        public static readonly DependencyProperty IsDropDownOpenProperty = DependencyProperty.Register(
            "IsDropDownOpen", typeof(bool), typeof(DropDownEditor), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        static DropDownEditor()
        {
            CommandManager.RegisterClassCommandBinding(typeof(DropDownEditor), new CommandBinding(CloseDropDownCommand, (sender, e) => ((DropDownEditor)sender).IsDropDownOpen = false));
        }

        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }
    }
}
