/*
 * Plain holder of a default value, a custom value and the flag choosing between them.
 * SelectedValue returns DefaultValue when IsDefault is true, otherwise CustomValue.
 */
using System;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public class CompoundValues<T> where T : IComparable
    {
        public CompoundValues(T defaultValue, T customValue, Boolean isDefault)
        {
            DefaultValue = defaultValue;
            CustomValue = customValue;
            IsDefault = isDefault;
        }

        public T SelectedValue
        {
            get => this.IsDefault ? this.DefaultValue : this.CustomValue;
        }

        public T DefaultValue { get; }

        public T CustomValue { get; set; }

        public Boolean IsDefault { get; set; }
    }
}
