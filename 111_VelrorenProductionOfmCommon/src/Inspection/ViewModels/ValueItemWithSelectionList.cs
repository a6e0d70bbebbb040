// Written for this build: the first commit uses this class of the Ofm common inspector but no part
// holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    /// <summary>
    /// A choice of one text among a fixed list. A new choice is saved first (when there is a Save
    /// action) and kept after; choosing the current one does nothing.
    /// </summary>
    public class ValueItemWithSelectionList : BaseItem
    {
        private string selectedPropertyValue;

        public ValueItemWithSelectionList(string propertyName, string selectedPropertyValue, IList<string> propertyValues,
            PresentationStyle presentationStyle = PresentationStyle.HorizontalAlignment)
            : base(propertyName)
        {
            PropertyValues = propertyValues ?? throw new ArgumentNullException(nameof(propertyValues));
            this.selectedPropertyValue = selectedPropertyValue;
            PresentationStyle = presentationStyle;
        }

        public IList<string> PropertyValues { get; }

        public string SelectedPropertyValue
        {
            get { return selectedPropertyValue; }
            set
            {
                if (value == selectedPropertyValue)
                {
                    return;
                }

                if (IsEditable)
                {
                    Save(value);
                }

                selectedPropertyValue = value;
                OnPropertyChanged(nameof(SelectedPropertyValue));
            }
        }

        public PresentationStyle PresentationStyle { get; }

        public bool IsEditable => Save != null;

        public Action<string> Save { get; set; }
    }
}
