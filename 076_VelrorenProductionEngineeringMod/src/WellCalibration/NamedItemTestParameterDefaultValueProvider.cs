namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    using System;

    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    /// Base for test default-value providers bound to one named item of type T; subclasses compute
    /// DefaultValue from the item and key that SetPropertyKeyAndNamedItem stores, so that call must
    /// come first.
    /// </summary>
    public abstract class NamedItemTestParameterDefaultValueProvider<T> : ITestDefaultValueProvider, ICloneable
        where T: NamedItem
    {
        protected T NamedItem { get; private set; }

        protected string PropertyKeyConstant { get; private set; }

        public abstract double DefaultValue { get; }

        public void SetPropertyKeyAndNamedItem(NamedItem item, string propertyKey)
        {
            // An item of any other type throws ArgumentException, leaving any earlier item and key
            // in place.
            if (!(item is T namedItem))
            {
                throw new ArgumentException(string.Format(CoreStrings.WellCalibrationTestPropertyProvider_isValid_InvalidNamedItemType, typeof(T)));
            }

            this.NamedItem = namedItem;
            this.PropertyKeyConstant = propertyKey;
        }

        public bool isValid()
        {
            return true;
        }

        public abstract object Clone();
    }
}
