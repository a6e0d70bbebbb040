using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Json;
using Velroren.Production.Engineering.WebApi.Properties;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// The sensitivity of a pressure-temperature profile run, from the request's
    /// "SensitivityPairs": at most one pair of a sensitivity variable of the operation (its link,
    /// {"Variable": {"@id": ...}}, as the sensitivity variables resource lists it) and its
    /// "Values", which become the variable's values.
    /// </summary>
    public class SensitivityVariableGetter : ISensitivityVariableGetter
    {
        public IFallibleOption<IEnumerable<ISensitivityVariableExtension>> GetPtSensitivityVariables(HttpContent content, IOperation op, IStatus status,
            IdTypePair idTypePair, ISensitivityVariablesResponse sensitivityResponse)
        {
            if (op == null)
            {
                return Fail(status, StringResources.PTOperationIsNull);
            }

            var pairs = (content == null ? null : JsonFacade.GetJson(content.ReadAsStringAsync(), status))?["SensitivityPairs"] as JArray;
            if (pairs == null || pairs.Count == 0)
            {
                return FallibleOption.Some(Enumerable.Empty<ISensitivityVariableExtension>());
            }

            if (pairs.Count > 1)
            {
                return Fail(status, StringResources.PTSensitivityVariableCannotbeGreaterThanOne);
            }

            var available = sensitivityResponse.GetPipesimSensitivitiesForOperation(op, idTypePair, status);
            if (available.IsNone)
            {
                return Fail(status, StringResources.SensitivityVariableNotFound);
            }

            var id = (string)pairs[0]["Variable"]?["@id"];
            if (string.IsNullOrEmpty(id))
            {
                return Fail(status, StringResources.SensitivityVariablesIdMissing);
            }

            var display = available.Value.FirstOrDefault(pair => id.EndsWith(pair.Key)).Value;
            if (display?.SensitivityVariable == null)
            {
                return Fail(status, StringResources.SensitivityVariableNotFound);
            }

            var values = pairs[0]["Values"] as JArray;
            if (values == null || values.Count == 0)
            {
                return Fail(status, StringResources.SensitivityValuesMissing);
            }

            var variable = display.SensitivityVariable;
            using (var transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(variable);
                FacadeAccessor.DeleteAll(variable.ValuesList.ToList());
                foreach (var value in values)
                {
                    variable.CreateValue().Value = (double)value;
                }
                transaction.Commit();
            }

            return FallibleOption.Some<IEnumerable<ISensitivityVariableExtension>>(new[] { variable });
        }

        private static IFallibleOption<IEnumerable<ISensitivityVariableExtension>> Fail(IStatus status, string message)
        {
            status.SignalError(message);
            return FallibleOption.Failed<IEnumerable<ISensitivityVariableExtension>>(new HttpResponseException(HttpStatusCode.BadRequest));
        }
    }
}
