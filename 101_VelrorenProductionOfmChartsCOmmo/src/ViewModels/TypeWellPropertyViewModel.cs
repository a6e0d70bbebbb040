/*
 * Describes one type well property for editing: its fixed Name, editable Title and Value, input
 * limits, and, for option-list properties, the allowed values in ValueList. Most properties are
 * stored through ViewModelBase's GetValue and SetValue, while ValueList uses its own field.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class TypeWellPropertyViewModel : ViewModelBase, ISupportTitle
    {
        private ObservableCollection<string> _valueList;

        public TypeWellPropertyViewModel(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The options are copied into a new ObservableCollection, so later changes to the passed
        /// sequence are not reflected here.
        /// </summary>
        public TypeWellPropertyViewModel(string name, IEnumerable<string> valueOptions)
        {
            Name = name;
            ValueList = new ObservableCollection<string>(valueOptions);
        }

        public string Name { get; }
        public string Title
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public string Value
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public bool Required
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public int MaximumLength
        {
            get { return GetValue<int>(); }
            set { SetValue(value); }
        }

        public bool IsReadOnly
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public ObservableCollection<string> ValueList
        {
            get { return _valueList; }
            set
            {
                // Equals on collections compares references, so assigning the same instance raises
                // no change notification, while a new collection with equal contents does.
                if (Equals(value, _valueList))
                {
                    return;
                }

                _valueList = value;

                OnPropertyChanged();
            }
        }

        public bool IsOptionList
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }
    }
}
