// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: markers of the library's cross-platform code generator, kept as plain attributes.
using System;

namespace Infragistics
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class WidgetDefaultStringAttribute : Attribute
    {
        public WidgetDefaultStringAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class SuppressWidgetMemberAttribute : Attribute
    {
    }
}
