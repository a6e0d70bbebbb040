/*
 * Attached properties that let a ribbon Button report clicks and drags to the ButtonDefinition in
 * its DataContext. Setting IsDraggable or IsToggle to true hooks the button's preview left mouse
 * down, so each press raises both the clicked and the dragged events on that definition, and
 * setting either back to false unhooks that handler. IsDraggable also gives the button a command
 * doing the same work when it has none.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using System.Windows;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    /// <summary>
    /// The buttons that have their mode set to this will be draggable when the ribbon is compressed
    /// </summary>
    public class RibbonExtension : DependencyObject
    {
        public static readonly DependencyProperty IsDraggableProperty =
            DependencyProperty.RegisterAttached("IsDraggable", typeof(bool), typeof(RibbonExtension), new UIPropertyMetadata(OnIsDraggable));

        public static bool GetIsDraggable(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDraggableProperty);
        }

        public static void SetIsDraggable(DependencyObject obj, bool value)
        {
            obj.SetValue(IsDraggableProperty, value);
        }

        public static readonly DependencyProperty IsToggleProperty = DependencyProperty.RegisterAttached("IsToggle", typeof(bool), typeof(RibbonExtension), new PropertyMetadata(OnIsToggle));

        public static void SetIsToggle(UIElement element, bool value)
        {
            element.SetValue(IsToggleProperty, value);
        }

        public static bool GetIsToggle(UIElement element)
        {
            return (bool)element.GetValue(IsToggleProperty);
        }

        private static void OnIsToggle(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a change away from true removes the handler, and only a Button is handled;
            // other element types ignore the property.
            if (e.OldValue is bool old && old && d is Button buttonOld)
            {
                buttonOld.PreviewMouseLeftButtonDown -= DraggableButtonPreviewMouseLeftButtonDown;
            }

            if (e.NewValue is bool newValue && newValue && d is Button button)
            {
                button.PreviewMouseLeftButtonDown += DraggableButtonPreviewMouseLeftButtonDown;
            }
        }

        private static void OnIsDraggable(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is bool old && old && d is Button buttonOld)
            {
                buttonOld.PreviewMouseLeftButtonDown -= DraggableButtonPreviewMouseLeftButtonDown;
            }

            if (e.NewValue is bool newValue && newValue && d is Button button)
            {
                // An existing command is kept; only a button without one gets this command, with
                // itself as parameter so PerformButtonClickedCommand can read its DataContext.
                if (button.Command == null)
                {
                    button.Command = new RelayCommand(PerformButtonClickedCommand);
                    button.CommandParameter = button;
                }

                button.PreviewMouseLeftButtonDown += DraggableButtonPreviewMouseLeftButtonDown;
            }
        }

        private static void DraggableButtonPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            PerformButtonClickedCommand(sender);
        }

        private static void PerformButtonClickedCommand(object sender)
        {
            // Without a ButtonDefinition DataContext nothing is raised; the definition's own
            // CommandParameter, not the button's, goes to both events, and the button itself is
            // passed to the dragged event.
            if (sender is Button button && button.DataContext is ButtonDefinition buttonDefinition)
            {
                buttonDefinition.FireElementClicked(buttonDefinition.CommandParameter);
                buttonDefinition.FireElementDragged(button, buttonDefinition.CommandParameter);
            }
        }
    }
}
