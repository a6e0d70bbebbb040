/*
 * Holds a named string choice together with its list of offered values and a presentation style,
 * and starts visible. Setting SelectedPropertyValue saves through Save when one is assigned, adds
 * a new non-empty value to the list, then stores it and notifies.
 */
using System;
using System.Windows;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public class ValueItemWithTriSelectionList: BaseItem
    {
        private string _selectedPropertyValue;

        public ValueItemWithTriSelectionList(string propertyName, string selectedPropertyValue, 
            IList<string> propertyValues, PresentationStyle presentationStyle = PresentationStyle.HorizontalAlignment)
            : base(propertyName)
        {
            // A null list is rejected here because the setter later calls Contains and Add on it.
            if (propertyValues == null) throw new ArgumentNullException("propertyValues");

            PropertyValues = propertyValues;
            _selectedPropertyValue = selectedPropertyValue;

            PresentationStyle = presentationStyle;
            Visibility = Visibility.Visible;
        }

        public IList<string> PropertyValues { get; }
        public string SelectedPropertyValue
        {
            get { return _selectedPropertyValue; }
            set
            {
                if (value == _selectedPropertyValue)
                {
                    return;
                }

                // Without a Save callback the item counts as read-only, yet the selection still
                // changes locally.
                if (IsEditable)
                {
                    Save(value);
                }

                // The list is changed in place, so the caller's list gains the value too;
                // selecting "X" with ["A","B"] yields ["A","B","X"]. Null or empty selections are
                // stored but never added.
                if (!string.IsNullOrEmpty(value) && !PropertyValues.Contains(value))
                {
                    PropertyValues.Add(value);
                }

                _selectedPropertyValue = value;
                OnPropertyChanged("SelectedPropertyValue");
            }
        }

        public PresentationStyle PresentationStyle { get; }

        public Visibility Visibility { get; set; }

        public bool IsEditable
        {
            get
            {
                return (Save != null);
            }
        }

        public Action<string> Save { get; set; }
    }
}
