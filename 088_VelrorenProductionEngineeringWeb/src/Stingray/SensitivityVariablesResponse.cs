using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Units;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// The sensitivity variables of an operation, as the calculated variables response gives
    /// the calculated ones: each keyed by its link, "SensitivityVariables?operation=Node?id=" +
    /// type "*" hex id "#" + object "/" property and a running number.
    /// </summary>
    public class SensitivityVariablesResponse : ISensitivityVariablesResponse
    {
        private const string sensitivityVariablesUrlStart = @"SensitivityVariables?operation=Node?id=";

        public IFallibleOption<SensitivityVariablesResource> Encode(IdTypePair idTypePair, IDomainObjectMetadataProvider provider, IStatus status, Dictionary<string, MeasurementInfo> measurementInfos)
        {
            var operationOption = OperationHandleHelper.GetOperation(idTypePair, provider, status);
            if (operationOption.IsNone)
            {
                return FallibleOption.Failed<SensitivityVariablesResource>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            var sensitivities = GetPipesimSensitivitiesForOperation(operationOption.Value, idTypePair, status);
            if (sensitivities.IsNone)
            {
                return FallibleOption.Failed<SensitivityVariablesResource>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            var dimensionless = measurementInfos["Dimensionless"];
            var entries = GetVariableResources(sensitivities.Value, provider, measurementInfos, dimensionless).ToList();
            return FallibleOption.Some(new SensitivityVariablesResource(entries));
        }

        public IStrictOption<Dictionary<string, SensitivityVariableDisplay>> GetPipesimSensitivitiesForOperation(IOperation operationOption, IdTypePair idTypePair, IStatus status)
        {
            (operationOption?.Context as WellHead)?.RefreshFlowPath();
            var display = DisplaySensitivitiesHelper.GetSensitivities(operationOption, status);
            if (display.IsNone)
            {
                return StrictOption.None<Dictionary<string, SensitivityVariableDisplay>>();
            }

            var dictionary = new Dictionary<string, SensitivityVariableDisplay>();
            int.TryParse(idTypePair.Id, out int operationId);
            int sensCounter = 1;
            foreach (var sensitivity in display.Value.Where(s => s.BaseObject != null))
            {
                var variableKey = sensitivity.BaseObject.Name + "/" + sensitivity.PropertyName + sensCounter++;
                var url = sensitivityVariablesUrlStart
                    + HttpUtility.UrlEncode(idTypePair.Type) + "*"
                    + operationId.ToString("X") + "#"
                    + HttpUtility.UrlEncode(variableKey);
                dictionary.Add(url, sensitivity);
            }

            return StrictOption.Some(dictionary);
        }

        private IEnumerable<SensitivityVariableEntryResource> GetVariableResources(Dictionary<string, SensitivityVariableDisplay> variablesMap, IDomainObjectMetadataProvider provider, Dictionary<string, MeasurementInfo> measurementInfos, MeasurementInfo dimensionless)
        {
            foreach (var pair in variablesMap)
            {
                var domainObject = provider.GetDomainObject(pair.Value.PropertyOwner.DurableId);
                if (domainObject.IsNone)
                {
                    continue;
                }

                var metadataProperty = domainObject.Value.Properties.Concat(domainObject.Value.ParentProperties)
                    .FirstOrDefault(p => p.Name == pair.Value.PropertyName);
                if (metadataProperty == null)
                {
                    continue;
                }

                if (pair.Value.UnitMeasurementName == null || !measurementInfos.TryGetValue(pair.Value.UnitMeasurementName, out MeasurementInfo measurementInfo))
                {
                    measurementInfo = dimensionless;
                }

                yield return new SensitivityVariableEntryResource(
                    pair.Key, pair.Value.BaseObject.Name + "/" + pair.Value.PropertyName,
                    pair.Value.DisplayName, metadataProperty.GetPropertyId(),
                    pair.Value.BaseObject.DurableId, pair.Value.PropertyOwner.DurableId,
                    measurementInfo, pair.Value.VariableType);
            }
        }
    }
}
