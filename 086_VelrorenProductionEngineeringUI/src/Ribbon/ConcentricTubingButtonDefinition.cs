using System;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.CommonInterfaces;
using System.Windows;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    /// <summary>
    /// A ConcentricTubingButtonDefinition is a ribbon item that is displayed as button
    /// when added to a <see cref="CommandRibbonButtonGroup"/> item.
    /// </summary>
    public class ConcentricTubingButtonDefinition : ButtonDefinition
    {
        #region Construction and initilalization

        /// <summary>
        /// Creates a new instance of <see cref="ConcentricTubingButtonDefinition"/> using the specified property values.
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
        /// <param name="isDraggable">
        /// Indicates if the corresponding button can be dragged to a <see cref="UIPanel"/>.
        /// </param>
        public ConcentricTubingButtonDefinition(string label, ICommand command, object commandParameter, ImageKey imageKey, string toolTip, bool isDraggable)
            : base(label, command, commandParameter, imageKey, toolTip, isDraggable)
        {

        }
        #endregion

        #region Events management

        /// <summary>
        /// An event raised by the corresponding button when
        /// <see cref="RibbonGroup"/> is clicked.
        /// </summary>
        internal new event EventHandler<DataEventArgs<object>> ElementClicked;

        #endregion

        #region Internal Methods

        /// <summary>
        /// Raises the <see cref="ElementClicked"/> event.  Called when a ribbon button of
        /// this type is clicked.
        /// </summary>
        /// <param name="parameter">
        /// The event arguments sent from the <see cref="RibbonGroup"/>.
        /// </param>
        internal override void FireElementClicked(object parameter)
        {
            // This event hides the base ElementClicked. Handlers attached through a
            // ButtonDefinition reference go to the base event, which this override also raises
            // through the base implementation. Unlike the base, this one fires whenever there is
            // a handler, regardless of Command or ToggleScope.
            if (ElementClicked != null)
            {
                ElementClicked(this, new DataEventArgs<object>(parameter));
            }
            base.FireElementClicked(parameter);
        }
        #endregion

    }
}
