/*
 * Value item created with true as the base constructor's third argument. The second constructor
 * also applies the given MaxLength.
 */
using System;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    public class BasicValueItem<T> : ValueItem<T> where T : IComparable
    {
        public BasicValueItem(string propertyName, T propertyValue) : base(propertyName, propertyValue, true)
        {
        }

        public BasicValueItem(string propertyName, T propertyValue, int maxLength) : base(propertyName, propertyValue,
            true)
        {
            MaxLength = maxLength;
        }
    }
}
