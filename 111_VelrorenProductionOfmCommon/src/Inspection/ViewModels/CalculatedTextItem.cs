/*
 * Wraps a string property value so that its command opens the plugin manager's calculated-text
 * editor with the current value and writes back the result. Both constructors pass true to the
 * base and wire the same command, and the second also records a maximum length. A null, empty or
 * whitespace result leaves the value unchanged.
 */
using System.Windows.Input;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public class CalculatedTextItem : ValueItem<string>
    {
        /// <summary>
        ///     Value item ctor
        /// </summary>
        /// <param name="propertyName">Visible property name.</param>
        /// <param name="propertyValue">Property value</param>
        public CalculatedTextItem(string propertyName, string propertyValue)
            : base(propertyName, propertyValue, true)
        {
            Command = new RelayCommand(i => AddCalculatedText());
        }

        public CalculatedTextItem(string propertyName, string propertyValue, int maxLength)
            : base(propertyName, propertyValue, true)
        {
            MaxLength = maxLength;
            Command = new RelayCommand(i => AddCalculatedText());
        }

      /// <summary>
        ///     Show calculated text variable create and edit window
        /// </summary>
        public ICommand Command { get; set; }

        private void AddCalculatedText()
        {
            var result = OfmServices.PluginManagerFacade.AddEditCalculatedVariableText(PropertyValue);
            if (!string.IsNullOrWhiteSpace(result))
            {
                PropertyValue = result;
            }
        }
    }
}
