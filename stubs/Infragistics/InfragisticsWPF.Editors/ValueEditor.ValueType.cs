// Stand-in for Infragistics WPF (InfragisticsWPF.Editors), which can't be had here: the type of
// value an editor holds, which templates switch on.
using System;

namespace Infragistics.Windows.Editors
{
    public abstract partial class ValueEditor
    {
        public Type ValueType
        {
            get { return (Type)GetValue(ValueTypeProperty); }
            set { SetValue(ValueTypeProperty, value); }
        }
    }
}
