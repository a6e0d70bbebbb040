/*
 * Value item that also exposes an ICommand for a view to bind; Command is assigned after
 * construction.
 */
using System;
using System.Windows.Input;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public class ButtonWithCommand<T>: ValueItem<T> where T: IComparable
    {
        public ButtonWithCommand(String propertyName, T propertyValue) : base(propertyName, propertyValue, true)
        {
        }

        public ICommand Command { get; set; }
    }
}
