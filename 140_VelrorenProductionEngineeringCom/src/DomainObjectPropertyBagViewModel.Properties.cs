using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Common
{
    public partial class DomainObjectPropertyBagViewModel<T>
    {
        private List<PropertySpec> _objectProperties;

        /// <summary>
        /// The properties of the bag: the public properties of the domain object, and those a view
        /// model adds of its own.
        /// </summary>
        public IList<PropertySpec> ObjectProperties =>
            _objectProperties ?? (_objectProperties = DataSource.GetType().GetProperties()
                .Select(p => new PropertySpec(p.Name, p.PropertyType) { Info = p, AssociatedObject = DataSource })
                .ToList());
    }
}
