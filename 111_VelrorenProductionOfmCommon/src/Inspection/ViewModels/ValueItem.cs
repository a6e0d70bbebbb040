// Written for this build: the first commit uses this class of the Ofm common inspector but no part
// holds it. Only the members that its callers use.
using System;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    /// <summary>
    /// An inspector row that shows one value. It is editable while it is enabled and has a Save
    /// action; a new value is then saved first and kept after, so a throwing Save keeps the old
    /// one. Setting the value it holds does nothing.
    /// </summary>
    public class ValueItem<T> : BaseItem where T : IComparable
    {
        private T propertyValue;

        private int maxLength;

        public ValueItem(string propertyName, T propertyValue, bool isEnabled)
            : base(propertyName)
        {
            this.propertyValue = propertyValue;
            IsEnabled = isEnabled;
        }

        public T PropertyValue
        {
            get { return propertyValue; }
            set
            {
                value = CoerceValue(value);
                if (Equals(value, propertyValue))
                {
                    return;
                }

                if (IsEditable)
                {
                    Save(value);
                }

                propertyValue = value;
                OnPropertyChanged(nameof(PropertyValue));
            }
        }

        /// <summary>
        /// The longest text the editor takes; 0 for no limit.
        /// </summary>
        public int MaxLength
        {
            get { return maxLength; }
            set
            {
                maxLength = value;
                OnPropertyChanged(nameof(MaxLength));
            }
        }

        public bool IsEnabled { get; }

        public bool IsEditable => IsEnabled && Save != null;

        public Action<T> Save { get; set; }

        /// <summary>
        /// The value a new value is taken as; the value itself here.
        /// </summary>
        protected virtual T CoerceValue(T value)
        {
            return value;
        }
    }
}
