/*
 * Declares lookups over an IOdtDictionary domain object: its deprecated property names, whether
 * one named property is deprecated, and all its property names.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IDeprecatedPropertiesService
    {
        System.Collections.Generic.IEnumerable<string> DeprecatedProperties(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IOdtDictionary domainObject);
        bool IsPropertyDeprecated(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IOdtDictionary domainObject, string property);
        System.Collections.Generic.IEnumerable<string> GetPropertyNames(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IOdtDictionary domainObject);
    }
}
