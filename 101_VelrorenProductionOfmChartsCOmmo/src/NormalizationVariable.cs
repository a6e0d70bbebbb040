/*
 * Wraps a NormalizationVariableModel as a selectable list item: both Equation and DisplayName read
 * the model's Equation, and GetModel hands back the wrapped instance. The selection flags are
 * plain auto-properties that raise no change notification in this class.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Annotations;

namespace Velroren.Production.Ofm.Charts.Common
{

    public class NormalizationVariable : ISelectableItem, INotifyPropertyChanged
    {
        public NormalizationVariable(NormalizationVariableModel model)
        {
            Model = model;
        }
        private NormalizationVariableModel Model { get; }
        public string Equation
        {
            get { return Model.Equation; }
        }
        /// <summary>
        /// Returns the same Equation text, so lists show the equation itself.
        /// </summary>
        public string DisplayName
        {
            get { return Model.Equation; }
        }

        public bool? IsSelected { get; set; }

        /// <summary>
        /// Returned as object, so callers must cast to NormalizationVariableModel.
        /// </summary>
        public object GetModel()
        {
            return Model;
        }
        public bool IsPicked { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // Exceptions from handlers are swallowed; a throwing handler stops later handlers from
            // running.
            try
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            catch
            {
            }
        }
    }
}
