/*
 * Factory contract for PropertyViewModel instances. They can be built from an enum default, or
 * from a unit measurement and numeric default with an optional error callback and property name.
 * They can also be built from a domain object's properties.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.UI.Infrastructure
{
    public interface IPropertyViewModelFactory
    {
        PropertyViewModel Create(Enum defaultValue);

        /// <summary>
        /// In each numeric overload, subscribeToUnitService defaults to true.
        /// </summary>
        PropertyViewModel Create(string unitMeasurement, double defaultValue, bool subscribeToUnitService = true);

        PropertyViewModel Create(
            string unitMeasurement,
            double defaultValue,
            Func<string, string> getPropertyError,
            bool subscribeToUnitService = true);

        PropertyViewModel Create(
            string propertyName,
            string unitMeasurement,
            double defaultValue,
            Func<string, string> getPropertyError,
            bool subscribeToUnitService = true);

        /// <summary>
        /// Builds an array of view models from one item. Here subscribeToUnitService has no default
        /// and must be passed.
        /// </summary>
        PropertyViewModel[] Create<T>(T item, Func<string, string> propertyErrorCallBack, bool subscribeToUnitService)
            where T : OdtDomainObjectBase, IDomainObject;

        /// <summary>
        /// Single-view-model variant of the item overload, chosen by propertyName.
        /// </summary>
        PropertyViewModel Create<T>(
            T item,
            Func<string, string> propertyErrorCallBack,
            bool subscribeToUnitService,
            string propertyName)
            where T : OdtDomainObjectBase, IDomainObject;
    }
}
