/*
 * Resolves, creates and deletes model items held as dictionaries. Items can be found by DurableId,
 * or by id and type pair through the metadata provider. Create takes a meta type name and a
 * property map.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface IModelItemProvider
    {
        /// <summary>
        /// Returns the dictionary directly with no option wrapper, unlike the other lookups.
        /// </summary>
        IOdtDictionary Resolve(DurableId droid, IStatus status);

        IStrictOption<IOdtDictionary> ResolveModelItem(
            IdTypePair idTypePair,
            IDomainObjectMetadataProvider domainObjectMetadataProvider,
            IStatus status);

        IFallibleOption<IOdtDictionary> Create(
            string metaTypeName,
            Dictionary<string, object> properties,
            IDomainObjectMetadataProvider provider,
            IStatus status);

        IFallibleOption<bool> Delete(IOdtDictionary odtDictionary, IStatus status, IDomainObjectMetadataProvider provider);
    }
}
