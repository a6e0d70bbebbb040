/*
 * Builds the list of calculated variables for one operation. Encode resolves the operation from
 * the id/type pair and asks GetPipesimCalcVarsForOperation for the sensitivity variables of every
 * equipment item on the operation's single branch, each keyed by a generated URL.
 * GetVariableResources then turns each variable into an entry carrying its metadata property id,
 * owner ids and measurement info. A missing operation, equipment list or variable set becomes a
 * failed option wrapping a BadRequest HttpResponseException.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Units;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Http;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public class CalculatedVariablesResponse : ICalculatedVariablesResponse
    {
        /// <summary>
        /// Prefix of every variable key; the type, the hex operation id and the encoded variable
        /// key are appended to it.
        /// </summary>
        private const string calculatedVariablesUrlStart = @"CalculatedVariables?operation=Node?id=";
        public IFallibleOption<CalculatedVariablesResource> Encode(IdTypePair idTypePair, IDomainObjectMetadataProvider provider, IStatus status, Dictionary<string, MeasurementInfo> measurementInfos)
        {
            IFallibleOption<IOperationExtension> operationOption = OperationHandleHelper.GetOperation(idTypePair, provider, status);
            if (operationOption.IsNone)
            {
                return FallibleOption.Failed<CalculatedVariablesResource>(new HttpResponseException(HttpStatusCode.BadRequest));
            }
            IStrictOption<Dictionary<string, SensitivityVariableDisplay>> pipesimCalcVars = GetPipesimCalcVarsForOperation(operationOption.Value, idTypePair, status);
            if (pipesimCalcVars.IsNone)
            {
                return FallibleOption.Failed<CalculatedVariablesResource>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            // The dictionary indexer throws KeyNotFoundException if the caller passes no
            // "Dimensionless" entry; this info is the fallback for variables whose unit name is
            // not in measurementInfos.
            var dimLessMeasureInfo = measurementInfos["Dimensionless"];
            // ToList runs the lazy iterator here, so every provider lookup happens before the
            // resource is built; variables whose property is absent from metadata are dropped from
            // the result.
            var variableResources = GetVariableResources(pipesimCalcVars.Value, provider, measurementInfos, dimLessMeasureInfo).ToList();
            CalculatedVariablesResource resource = new CalculatedVariablesResource(variableResources);
            return FallibleOption.Some(resource);
        }

        public IStrictOption<Dictionary<string, SensitivityVariableDisplay>> GetPipesimCalcVarsForOperation(IOperation operationOption, IdTypePair idTypePair, IStatus status)
        {
            var dictionary = new Dictionary<string, SensitivityVariableDisplay>();
            // The operation may be null; the refresh only runs when its context is a WellHead, and
            // it runs before the equipment list is requested.
            if (operationOption != null)
            {
                var wellhead = operationOption.Context as WellHead;
                wellhead?.RefreshFlowPath();
            }
            IStrictOption<IEnumerable<INamedItem>> equipments = DisplaySensitivitiesHelper.SingleBranchCustomVariableEquipmentList(operationOption, status);
            if (equipments.IsNone)
            {
                return FallibleOption.Failed<Dictionary<string, SensitivityVariableDisplay>>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            List<SensitivityVariableDisplay> display = new List<SensitivityVariableDisplay>();
            // The option itself is enumerated through the cast, and each sequence it yields is
            // walked item by item.
            foreach (IEnumerable<INamedItem> namedItems in (IEnumerable<IEnumerable<INamedItem>>)equipments)
            {
                foreach (INamedItem item in namedItems)
                {
                    // Only items that are concrete NamedItem instances are asked for their
                    // variables; a failed variable lookup for an item is skipped without error.
                    NamedItem fullNamedItem = item as NamedItem;
                    if (fullNamedItem != null)
                    {
                        IStrictOption<IEnumerable<SensitivityVariableDisplay>> returnItem = DisplaySensitivitiesHelper.SingleBranchCustomVariableList(fullNamedItem, operationOption, status);
                        if (returnItem.IsSome) display.AddRange(returnItem.Value);
                    }
                }
            }

            // The counter goes up once per variable across all equipment, so keys stay distinct
            // even when two variables share an object and property name, e.g. "Pump1/Power1" and
            // "Pump1/Power2".
            int sensCounter = 1;
            foreach (SensitivityVariableDisplay sensObject in display)
            {
                // A non-numeric Id leaves operationId at 0, which formats as "0".
                int.TryParse(idTypePair.Id, out int operationId);
                var variableKey = sensObject.BaseObject.Name + "/"
                    + sensObject.PropertyName
                    + sensCounter++;
                // Example: Type "Well" and Id "26" give the prefix, then "Well*1A#", then the
                // URL-encoded variable key.
                var url = calculatedVariablesUrlStart
                    + HttpUtility.UrlEncode(idTypePair.Type) + "*"
                    + operationId.ToString("X") + "#"
                    + HttpUtility.UrlEncode(variableKey);

                // Add throws on a duplicate key; within one call the counter makes every key
                // unique.
                dictionary.Add(url, sensObject);
            }

            return StrictOption.Some(dictionary);
        }

        #region private functions

        /// <summary>
        /// Lazily maps each keyed variable to an entry resource. It loads the metadata of the
        /// property owner by DurableId, finds the property by name among the owner's own properties
        /// and then its parent properties, and yields nothing for a variable whose property is not
        /// found.
        /// </summary>
        private IEnumerable<CalculatedVariableEntryResource> GetVariableResources(Dictionary<string, SensitivityVariableDisplay> variablesMap, IDomainObjectMetadataProvider provider, Dictionary<string, MeasurementInfo> measurementInfos, MeasurementInfo dimensiolessInfo)
        {
            foreach (KeyValuePair<string, SensitivityVariableDisplay> kvpair in variablesMap)
            {
                var calculatedVarName = kvpair.Value.BaseObject.Name + "/" + kvpair.Value.PropertyName;
                var metadataId = kvpair.Key;

                // The option's Value is read below without an IsNone check.
                var domainObject = provider.GetDomainObject(kvpair.Value.PropertyOwner.DurableId);

                var propertyName = kvpair.Value.PropertyName;
                // The display property OperatingPower is looked up in metadata under the name
                // Power.
                if (propertyName == "OperatingPower") propertyName = "Power";

                // Own properties come before parent properties, so FirstOrDefault prefers an own
                // property when both share a name.
                var metadataProperties = domainObject.Value.Properties.Concat(domainObject.Value.ParentProperties);
                var metadataProperty = metadataProperties.FirstOrDefault(p => p.Name == propertyName);
                if (metadataProperty != null)
                {
                    var metadataPropertyId = metadataProperty.GetPropertyId();

                    var unitName = kvpair.Value.UnitMeasurementName;
                    // Unit names that have no entry in measurementInfos fall back to the
                    // dimensionless info.
                    if (!measurementInfos.TryGetValue(unitName, out MeasurementInfo measurementInfo))
                        measurementInfo = dimensiolessInfo;

                    yield return new CalculatedVariableEntryResource(
                                        metadataId, calculatedVarName,
                                        kvpair.Value.DisplayName, metadataPropertyId,
                                        kvpair.Value.BaseObject.DurableId, kvpair.Value.PropertyOwner.DurableId,
                                        measurementInfo);
                }
            }
        }
        #endregion
    }
}
