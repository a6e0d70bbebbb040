// Written for this build: the first commit uses this view model of the chart common library but
// no part holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Charts.Common.Controls;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Models;
using static Velroren.Production.Ofm.Common.OfmServices;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// A text box on a chart that shows a calculated variable text (its stored VariableText looked
    /// up through the plug-in manager), or the stored text itself when the lookup finds nothing.
    /// </summary>
    public class CalculatedVariableTextViewModel : TextPositionableItem
    {
        public CalculatedVariableTextViewModel(CalculatedVariableTextBox model, bool canEdit = true)
        {
            Model = model;
            TextModel = model;
            CanEdit = canEdit;
        }

        public CalculatedVariableTextBox TextModel { get; }

        /// <summary>
        /// The stored variable text.
        /// </summary>
        public override string Content
        {
            get { return TextModel.VariableText; }
            set
            {
                TextModel.VariableText = value;
                OnPropertyChanged("Content");
                OnPropertyChanged(nameof(Text));
            }
        }

        /// <summary>
        /// The shown text: the calculated text of the variable text, else the variable text.
        /// </summary>
        public string Text
        {
            get
            {
                var variableText = TextModel.VariableText ?? string.Empty;
                var calculated = string.IsNullOrWhiteSpace(variableText) ? null : PluginManagerFacade?.FindCalculatedVariableText(variableText);
                return string.IsNullOrWhiteSpace(calculated) ? variableText : calculated;
            }
        }

        public OfmFont Font => TextModel.Font;

        /// <summary>
        /// Tells the view to read the calculated text again (after the entity or data changed).
        /// </summary>
        public void UpdateText()
        {
            OnPropertyChanged(nameof(Text));
        }
    }
}
