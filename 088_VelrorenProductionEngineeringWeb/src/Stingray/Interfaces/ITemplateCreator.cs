/*
 * Contract for creating objects from example metadata, one dictionary per object, reporting
 * through the status object.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System.Collections.Generic;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Controllers.Interfaces;
    using JetBrains.Annotations;
    using Model.StandardDomain;

    public interface ITemplateCreator
    {
        /// <summary>
        /// The metadata, provider and URL helper are marked NotNull; the item handler and status
        /// carry no such mark. replaceCollections chooses whether collections are replaced.
        /// </summary>
        IFallibleOption<IEnumerable<CreateByExampleCreatedObject>> Create([JetBrains.Annotations.NotNull] IEnumerable<Dictionary<string, dynamic>> metadata, IModelItemHandler modelItemHandler, bool replaceCollections, [JetBrains.Annotations.NotNull] IDomainObjectMetadataProvider provider, [JetBrains.Annotations.NotNull] IUrlHelper urlHelper, IStatus status);
    }
}
