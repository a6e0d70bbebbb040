namespace Velroren.Production.Engineering.UI.Ribbon
{
    using System;
    using System.Windows.Input;
    using Velroren.Production.Engineering.Common.Events;

    /// <summary>
    /// This button is a special button. When it is binding to a button in Ribbon, it is always disabled.
    /// It generally has a GroupName and a DeviceName attached to it and is useful for presenting some easily changeable
    /// information of hardware device keeping the state of the device unchanged.
    /// </summary>
    public class DualStringButtonDefinition : ButtonDefinition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DualStringButtonDefinition"/> class.
        /// </summary>
        public DualStringButtonDefinition(string label, ICommand command, object commandParameter, ImageKey imageKey, string toolTip, bool isDraggable)
            : base(label, command, commandParameter, imageKey, toolTip,isDraggable)
        {
        }

        /// <summary>
        /// Internal, so only code in this assembly can subscribe.
        /// </summary>
        internal event EventHandler<DataEventArgs<object>> ElementClicked;

        /// <summary>
        /// The clicked parameter is wrapped in DataEventArgs with this button as the sender. When
        /// nothing is subscribed, the click is dropped.
        /// </summary>
        internal override void FireElementClicked(object parameter)
        {
            if (ElementClicked != null)
                ElementClicked(this, new DataEventArgs<object>(parameter));
        }
    }
}
