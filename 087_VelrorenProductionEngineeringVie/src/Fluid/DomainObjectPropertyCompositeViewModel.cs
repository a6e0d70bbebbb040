using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>
    /// The view model of a domain object whose properties are shown as property view models (a
    /// value with its unit and error), made by the property view model factory on first use and
    /// kept, by property name.
    /// </summary>
    public class DomainObjectPropertyCompositeViewModel<T> : DomainObjectPropertyBagViewModel<T> where T : OdtDomainObjectBase, IDomainObject
    {
        private readonly IPropertyViewModelFactory _viewModelFactory;
        private readonly bool _subscribeToUnitService;
        private readonly Dictionary<string, PropertyViewModel> _properties = new Dictionary<string, PropertyViewModel>();

        public DomainObjectPropertyCompositeViewModel(T dataSource, IPropertyViewModelFactory viewModelFactory, bool subscribeToUnitService)
            : base(dataSource)
        {
            _viewModelFactory = viewModelFactory;
            _subscribeToUnitService = subscribeToUnitService;
        }

        /// <summary>The view model of one property of the object.</summary>
        public PropertyViewModel this[string propertyName]
        {
            get
            {
                if (!_properties.TryGetValue(propertyName, out var property))
                {
                    property = RegisterContent(_viewModelFactory.Create(DataSource, GetPropertyError, _subscribeToUnitService, propertyName));
                    _properties[propertyName] = property;
                }

                return property;
            }
        }
    }
}
