// Stand-in for Infragistics WPF (InfragisticsWPF), which can't be had here: shared boxed values,
// so that dependency property defaults and values are not boxed again each time.
using System.Windows;

namespace Infragistics.Windows
{
    public static partial class KnownBoxes
    {
        public static readonly object FalseBox = false;

        public static readonly object TrueBox = true;

        public static readonly object HorizontalAlignmentStretchBox = HorizontalAlignment.Stretch;

        public static readonly object VerticalAlignmentStretchBox = VerticalAlignment.Stretch;
    }
}
