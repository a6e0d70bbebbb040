/*
 * Reads and writes domain object values by key. Per-type getter and setter functions can be
 * registered, and the service also checks property validity and looks up property metadata.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using Model.Infrastructure.OceanServices;
    using Model.Infrastructure.SchemaMetadata;
    using Model.Infrastructure.Toolkit.Common;
    using System;

    public interface IWebApiValueAccessService
    {
        object GetValue(IOdtDictionary domainObject, string key);

        void SetValue(IOdtDictionary domainObject, string key, object value);

        /// <summary>
        /// Registration is keyed by Type, with one setter delegate per call.
        /// </summary>
        void AddSetFunc(Type type, Action<IOdtDictionary, string, object> setterFunc);

        void AddGetFunc(Type type, Func<IOdtDictionary, string, object> getterFunc);

        ICoordinateConversionService CoordinateConversionService { get; }

        bool IsPropertyValid(IOdtDictionary domainObject, string key);

        DomainObjectMetadataProperty GetMetaProperty(IOdtDictionary domainObject, DomainObjectMetadata domainObjectMetaData, string property);
    }
}
