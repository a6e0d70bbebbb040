// Written for this build: the first commit uses this class of the Ofm common inspector but no part
// holds it. Only the members that its callers use.
using System;
using System.Windows.Input;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    /// <summary>
    /// A value item whose editor has a button that runs a command (e.g. opens a font dialog).
    /// </summary>
    public class ValueItemWithCommand<T> : ValueItem<T> where T : IComparable
    {
        public ValueItemWithCommand(string propertyName, T propertyValue)
            : base(propertyName, propertyValue, true)
        {
        }

        public ICommand Command { get; set; }
    }
}
