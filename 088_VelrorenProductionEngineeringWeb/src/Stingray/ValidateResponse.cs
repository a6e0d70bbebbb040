/*
 * Validates model items for the web API and maps the validation issues into a resource.
 * ValidateItems resolves each requested id to a model item, replacing equipment with the wellhead
 * of its well, while ValidateModel runs the same path with no items. Validation runs while the
 * display unit system is switched to the requested one, and the previous system is restored when
 * the using block ends. A validation result with no value maps to 400, and a request whose ids
 * resolve to nothing maps to 404.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public class ValidateResponse : IValidateResponse
    {
        public IFallibleOption<ValidateResource> ValidateModel(IUrlHelper urlHelper, IStatus status, IDomainObjectMetadataProvider iDomainObjectMetadataProvider, string unitSystem)
        {
            return Validate(Enumerable.Empty<ModelItem>(), status, unitSystem);
        }

        public IFallibleOption<ValidateResource> ValidateItems(IUrlHelper urlHelper, IStatus status, IModelItemProvider modelItemProvider, 
            IDomainObjectMetadataProvider domainObjectMetadataProvider, IEnumerable<IdTypePair> domainObjects, string unitSystem)
        {
            // ToList runs the lazy resolution once, so resolution errors are signalled on status
            // before the emptiness check and items are not resolved twice.
            var modelItems = GetModelItems(status, modelItemProvider, domainObjectMetadataProvider, domainObjects).ToList();
            if (modelItems.Any())
            {
                return Validate(modelItems, status, unitSystem);
            }

            // Also reached when the first id fails to resolve, since resolution stops at the first
            // failure.
            return FallibleOption.Failed<ValidateResource>(new HttpResponseException(HttpStatusCode.NotFound));
        }

        private IFallibleOption<ValidateResource> Validate(IEnumerable<ModelItem> modelItems, IStatus status, string unitSystem)
        {
            // The requested unit system is in effect for the whole validation; disposing the
            // returned object switches back, on the early BadRequest return as well.
            using (WebApiOceanUnitsConverterServiceFactory.ChangeDisplayUnitSystem(unitSystem, status))
            {
                var validationService = ServiceDirectory.GetService<IValidationService>();

                var validateResult = validationService.Validate(modelItems, status);
                if (validateResult.IsNone)
                {
                    return FallibleOption.Failed<ValidateResource>(new HttpResponseException(HttpStatusCode.BadRequest));
                }

                var issueResources = new List<ValidationIssueResource>();
                foreach (var validationIssue in validateResult.Value)
                {
                    var validationIssueResource = new ValidationIssueResource(validationIssue);
                    issueResources.Add(validationIssueResource);
                }

                ValidateResource resource = new ValidateResource(issueResources);
                var validateResource = FallibleOption.Some(resource);
                return validateResource;
            }
        }


        /// <summary>
        /// Items are yielded lazily. An id that cannot be resolved signals an error on status and
        /// ends the sequence, so ids after it are not validated. Equipment whose well string has a
        /// borehole is replaced by that borehole's wellhead, so several pieces of equipment on one
        /// well yield the same wellhead more than once; any other item is yielded as resolved.
        /// </summary>
        private IEnumerable<ModelItem> GetModelItems(IStatus status, IModelItemProvider modelItemProvider, 
            IDomainObjectMetadataProvider domainObjectMetadataProvider, IEnumerable<IdTypePair> domainObjects)
        {
            foreach (var item in domainObjects)
            {
                var modelItem = item.ResolveModelItem(status, modelItemProvider, domainObjectMetadataProvider);
                if (modelItem.IsNone)
                {
                    status.SignalError("id cannot be resolved: " + item.Id);
                    break;
                }

                var equipment = modelItem.Value as Equipment;
                var parentWell = GetParentWell(equipment);
                yield return parentWell ?? modelItem.Value;
            }
        }

        /// <summary>
        /// Returns null unless the equipment, its well string and that well string's borehole are
        /// all present.
        /// </summary>
        private static WellHead GetParentWell(Equipment equipment)
        {
            if (equipment == null)
            {
                return null;
            }

            var well = equipment.WellString;
            if (well == null)
            {
                return null;
            }

            if (well.Borehole != null)
            {
                return well.Borehole.WellHead;
            }

            return null;
        }
    }
}
