using System.Collections.Generic;

namespace Velroren.Production.Engineering.Common
{
    public partial class DomainObjectPropertyBagViewModel<T>
    {
        /// <summary>
        /// Adds the view model's own double properties of the given names to the bag, each read
        /// from this view model.
        /// </summary>
        protected void AddDoubleProperties(IEnumerable<string> propertyNames)
        {
            foreach (var name in propertyNames)
            {
                ObjectProperties.Add(new PropertySpec(name, typeof(double)) { Info = GetType().GetProperty(name), AssociatedObject = this });
            }
        }
    }
}
