// Stand-in for Actipro Editors for WPF (ActiproSoftware.Editors.Wpf), which can't be had here: the
// date and time edit box as a plain control that keeps its value.
using System;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/editors", "ActiproSoftware.Windows.Controls.Editors")]

namespace ActiproSoftware.Windows.Controls.Editors
{
    public class DateTimeEditBox : Control
    {
        public DateTime? Value { get; set; }
    }
}
