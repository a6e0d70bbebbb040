using System;
using System.Windows.Input;
using Velroren.Production.Engineering.Common.Events;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    public class TailPipeButtonDefinition : ButtonDefinition
    {
        public TailPipeButtonDefinition(string label, ICommand command, object commandParameter, ImageKey imageKey, string toolTip, bool isDraggable)
            : base(label, command, commandParameter, imageKey, toolTip, isDraggable, ButtonSize.Large)
        {
        }

        /// <summary>
        /// This declaration hides the ElementClicked inherited from ButtonDefinition. Handlers
        /// attached through a ButtonDefinition reference go to the inherited event, which this
        /// override also raises through the base implementation.
        /// </summary>
        internal event EventHandler<DataEventArgs<object>> ElementClicked;

        internal override void FireElementClicked(object parameter)
        {
            if (ElementClicked != null)
                ElementClicked(this, new DataEventArgs<object>(parameter));
            base.FireElementClicked(parameter);
        }
    }
}
