/*
 * Looks up domain object metadata and converts between full names, meta names and API ids. Lookup
 * by full name returns the metadata directly. The Model property is settable, so the model that
 * lookups run against can be replaced.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IDomainObjectMetadataProvider
    {
        IEnumerable<DomainObjectMetadata> DomainObjects { get; }

        DomainObjectMetadata GetDomainObject(string fullName);

        /// <summary>
        /// Lookup by DurableId and the model-object lookup by type and id wrap their result in an
        /// IStrictOption instead.
        /// </summary>
        IStrictOption<DomainObjectMetadata> GetDomainObject(DurableId id);

        string GetFullNameFromMetaName(string metaName);

        string GetMetaNameFromFullName(string fullName);

        string GetMetaNameFromApiId(string apiId);

        string GetApiIdFromMetaName(string metaName);

        IStrictOption<IOdtDictionary> GetModelDomainObject(string type, string id);

        Model Model { get; set; }
    }
}
