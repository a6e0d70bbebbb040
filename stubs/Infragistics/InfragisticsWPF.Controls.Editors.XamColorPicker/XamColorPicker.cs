// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Editors.XamColorPicker), which can't be
// had here: the colour picker, a plain control. It holds the selected colour and raises
// SelectedColorChanged when it changes; it has no drop-down of its own, so DropDownOpened and
// DropDownClosed are raised only through OnDropDownOpened and OnDropDownClosed.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Editors")]

namespace Infragistics.Controls.Editors
{
    public partial class XamColorPicker : Control
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color?), typeof(XamColorPicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedColorChanged));

        public Color? SelectedColor
        {
            get { return (Color?)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public event EventHandler<SelectedColorChangedEventArgs> SelectedColorChanged;

        public event EventHandler DropDownOpened;

        public event EventHandler DropDownClosed;

        protected virtual void OnDropDownOpened()
        {
            DropDownOpened?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnDropDownClosed()
        {
            DropDownClosed?.Invoke(this, EventArgs.Empty);
        }

        private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (XamColorPicker)d;
            picker.SelectedColorChanged?.Invoke(picker, new SelectedColorChangedEventArgs((Color?)e.OldValue, (Color?)e.NewValue));
        }
    }

    public partial class SelectedColorChangedEventArgs : EventArgs
    {
        public SelectedColorChangedEventArgs(Color? oldValue, Color? newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public Color? OldValue { get; }

        public Color? NewValue { get; }
    }
}
