using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.ViewPort.Messages;

namespace Velroren.Production.Ofm.Charts.ViewPort.Interface
{
    /// <summary>
    /// This Interface is for managing multiple views in each page in Ex-Well
    /// </summary>
    public interface IMultiViewPortControl
    {
        /// <summary>
        /// This is the main StackPanel for this view port
        /// </summary>
        StackPanel PortsArea { get; set; }
        
        /// <summary>
        /// This is the StackPanel for the rendering the views
        /// </summary>
        StackPanel ViewsArea { get; set; }

        /// <summary>
        /// This is the Foreground color for the dropdown listbox
        /// </summary>
        Brush DropDownButtonForegroundColor { get; set; }
        
        /// <summary>
        /// This is the Border color for the dropdown listbox
        /// </summary>
        Brush DropDownButtonBorderBrushColor { get; set; }
        
        /// <summary>
        /// This is the Background color for the dropdown listbox
        /// </summary>
        Brush DropDownButtonBackgroundColor { get; set; }
        
        /// <summary>
        /// This is the Button Background color for the listbox item in the dropdown listbox
        /// </summary>
        Brush DropDownButtonItemBackgroundPressedColor { get; set; }
        
        /// <summary>
        /// This is the FontFamily for the buttons in the toolbar to render the fonts in the toolbar panel
        /// </summary>
        FontFamily ToolbarButtonFontFamily { get; set; }
        
        /// <summary>
        /// This is the Font size for the buttons in the toolbar to render the fonts in the toolbar panel
        /// </summary>
        double ToolbarButtonFontSize { get; set; }
        
        /// <summary>
        /// IMultiViePort.ExecuteMessage will run the action against all the IDockControl under this view port
        /// </summary>
        /// <param name="message">ToolbarMessage, can be used to interact with the real view inside the dock control.</param>
        void ExecuteMessage(ToolbarMessage message);

        /// <summary>
        /// IMultiViePort.GetOptionsFromControl will return the options from the first dock control under this view port.
        /// </summary>
        /// <param name="messageType">T is the return type defined in the ToolbarMessage.</param>
        /// <returns>Those options will been shown in the toolbar of the view port.</returns>
        IEnumerable<object> GetOptionsFromControls(Type messageType);
    }
}
