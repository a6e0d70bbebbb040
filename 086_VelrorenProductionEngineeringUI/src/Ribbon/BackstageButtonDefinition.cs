using System;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    /// <summary>
    /// An BackstageButtonDefinition is a ribbon item that is displayed as button
    /// when added to a <see cref="CommandRibbonButtonGroup"/> item.
    /// </summary>
    public class BackstageButtonDefinition : ElementDefinition
    {
        #region Construction and initialization

        /// <summary>
        /// Creates a new instance of <see cref="BackstageButtonDefinition"/> using the specified property values.
        /// </summary>
        /// <param name="label">
        /// A string indicating the label text of the corresponding button.
        /// </param>
        /// <param name="command">
        /// A <see cref="ICommand"/> object to be used as the base for the command associated 
        /// with the corresponding button.
        /// </param>
        /// <param name="commandParameter">
        /// An <see cref="Object"/> representing a parameter that will be passed to the command handler of 
        /// the corresponding button.
        /// </param>
        /// <param name="imageKey">
        /// A <see cref="ImageKey"/> object representing the image that will be used as icon for
        /// the corresponding button.
        /// </param>
        /// <param name="toolTip">
        /// The text to use as the tooltip text for the corresponding button.
        /// </param>
        public BackstageButtonDefinition(string label, ICommand command, object commandParameter, ImageKey imageKey, string toolTip)
            : this(label, command, commandParameter, imageKey != null ? imageKey.ToImageSource(ImageSizes.Small) : null, toolTip)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="BackstageButtonDefinition"/> using the specified property values.
        /// </summary>
        /// <param name="label">
        /// A string indicating the label text of the corresponding button.
        /// </param>
        /// <param name="command">
        /// A <see cref="ICommand"/> object to be used as the base for the command associated 
        /// with the corresponding button.
        /// </param>
        /// <param name="commandParameter">
        /// An <see cref="Object"/> representing a parameter that will be passed to the command handler of 
        /// the corresponding button.
        /// </param>
        /// <param name="icon">
        /// A <see cref="System.Windows.Media.ImageSource"/> object representing the image that will be used as icon for
        /// the corresponding button.
        /// </param>
        /// <param name="toolTip">
        /// The text to use as the tooltip text for the corresponding button.
        /// </param>
        public BackstageButtonDefinition(string label, ICommand command, object commandParameter, System.Windows.Media.ImageSource icon, string toolTip)
            : base(label, command, commandParameter, icon, icon, toolTip)
        {
        }

        #endregion
    }
}
