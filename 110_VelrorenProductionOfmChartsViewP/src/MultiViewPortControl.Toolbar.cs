// Written for this build: MultiViewPortControl implements IMultiViewPortControl, whose toolbar
// members (the port and view areas and the drop-down's look) the first commit's control does not
// hold. They keep what is set; the options come from the docks through the messenger.
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Charts.ViewPort.Messages;

namespace Velroren.Production.Ofm.Charts.ViewPort
{
    public partial class MultiViewPortControl
    {
        StackPanel IMultiViewPortControl.PortsArea { get; set; }

        StackPanel IMultiViewPortControl.ViewsArea { get; set; }

        Brush IMultiViewPortControl.DropDownButtonForegroundColor { get; set; }

        Brush IMultiViewPortControl.DropDownButtonBorderBrushColor { get; set; }

        Brush IMultiViewPortControl.DropDownButtonBackgroundColor { get; set; }

        Brush IMultiViewPortControl.DropDownButtonItemBackgroundPressedColor { get; set; }

        FontFamily IMultiViewPortControl.ToolbarButtonFontFamily { get; set; }

        double IMultiViewPortControl.ToolbarButtonFontSize { get; set; }

        IEnumerable<object> IMultiViewPortControl.GetOptionsFromControls(Type messageType)
        {
            return OptionsMessage(new ToolbarMessage { ParamterType = messageType });
        }
    }
}
