/*
 * Wraps an equation-variable model as a selectable item, exposing the model's equation and name
 * read-only and returning the model itself from GetModel.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Annotations;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common
{
    public class EquationVariable : ISelectableItem, INotifyPropertyChanged
    {
        public EquationVariable(EquationVariableModel model)
        {
            Model = model;
        }

        /// <summary>
        /// Set only in the constructor, so Equation, DisplayName and GetModel all read the same
        /// instance.
        /// </summary>
        private EquationVariableModel Model { get; }

        public string Equation => Model.Equation;
        public string DisplayName => Model.Name;
        /// <summary>
        /// Nullable, so it can hold a third, undetermined state besides true and false.
        /// </summary>
        public bool? IsSelected { get; set; }

        public object GetModel()
        {
            return Model;
        }

        public bool IsPicked { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            try
            {
                // Exceptions thrown by subscribers are swallowed and never reach the caller.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            catch
            {
                // ignored
            }
        }
    }
}
