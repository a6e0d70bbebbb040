/*
 * Holds a condition string for a named property and exposes two commands: one passes the current
 * value to the plugin manager's condition editor and applies whatever comes back, the other sets
 * the value to an empty string. Every change goes through the PropertyValue setter, which calls
 * Save before storing the value and raising change notification, so Save must be assigned before
 * either command changes the value.
 */
using System;
using System.Windows.Input;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public class ConditionValueItem : BaseItem
    {
        protected string _propertyValue;

        public ConditionValueItem(string propertyName, string propertyValue) : base(propertyName)
        {
            _propertyValue = propertyValue;
            Command = new RelayCommand(x =>
            {
                var result = OfmServices.PluginManagerFacade.AddEditVariableCondition(_propertyValue);
                // The editor's result is applied unfiltered, so an empty or null result replaces
                // the current condition unless it equals it.
                PropertyValue = result;
            });

            ClearCommand = new RelayCommand(x =>
            {
                var result = string.Empty;
                PropertyValue = result;
            });
        }

      /// <summary>
        ///     Show variable condition create and edit window
        /// </summary>
        public ICommand Command { get; set; }

      /// <summary>
        ///     Clear the variable condition
        /// </summary>
        public ICommand ClearCommand { get; set; }

        public Action<string> Save { get; set; }

        public virtual string PropertyValue
        {
            get { return _propertyValue; }
            set
            {
                // Equal values, including both null, return early so neither Save nor notification
                // fires; setting "a" while the value is "a" does nothing.
                if (value == null && _propertyValue == null || (value != null && String.CompareOrdinal(value, _propertyValue) == 0) ||
                    (_propertyValue != null && String.CompareOrdinal(_propertyValue, value) == 0))
                {
                    return;
                }
                Save(value);
                _propertyValue = value;
                OnPropertyChanged("PropertyValue");
            }
        }
    }
}
