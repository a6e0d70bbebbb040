/*
 * Attached property that gives a ComboBox keyboard handling for its drop-down: Space opens the
 * list and Tab closes it. The handling acts on key release and leaves read-only boxes alone.
 */
namespace Velroren.Production.Engineering.UI.Primitives
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;


    public class ComboBoxExtension : DependencyObject
    {
        /// <summary>
        /// Setting DropDownExtended on an element runs OnDropDownExtended, which hooks the key
        /// handler; the bool value itself is never read.
        /// </summary>
        public static readonly DependencyProperty DropDownExtendedProperty =
            DependencyProperty.RegisterAttached(
                "DropDownExtended",
                typeof(bool),
                typeof(ComboBoxExtension),
                new UIPropertyMetadata(OnDropDownExtended));

        public static bool GetDropDownExtended(DependencyObject obj)
        {
            return (bool)obj.GetValue(DropDownExtendedProperty);
        }

        public static void SetDropDownExtended(DependencyObject obj, bool value)
        {
            obj.SetValue(DropDownExtendedProperty, value);
        }

        private static void OnDropDownExtended(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ComboBox comboBox = d as ComboBox;
            // A handler is added on each change of the value, whether it becomes true or false.
            comboBox.KeyUp += new KeyEventHandler (box_KeyUp);
        }

        private static void box_KeyUp(object sender, KeyEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;

            if (comboBox.IsReadOnly)
            {
                return;
            }

            if (comboBox != null)
            {
                // Other keys pass through untouched; each case changes IsDropDownOpen only when it
                // is not already in the target state.
                switch (e.Key)
                {
                    case Key.Space:
                        {
                            if (comboBox.IsDropDownOpen == false)
                            {
                                comboBox.IsDropDownOpen = true;
                            }
                            break;
                        }
                    case Key.Tab:
                        {
                            if (comboBox.IsDropDownOpen)
                            {
                                comboBox.IsDropDownOpen = false;
                            }
                            break;
                        }
                }
            }
        }
    }
}
