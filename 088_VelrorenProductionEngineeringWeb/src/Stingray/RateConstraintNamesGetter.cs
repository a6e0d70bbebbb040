using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Properties;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// The names of the operation's branches as the model and the engine know them: the engine
    /// input of the operation is written, and each branch name of its keywords is paired with the
    /// label the engine gives that branch.
    /// </summary>
    public class RateConstraintNamesGetter : IRateConstraintNamesGetter
    {
        public IFallibleOption<Dictionary<string, string>> GetRateConstraintNames(Operation operation, IStatus status, IDomainObjectMetadataProvider provider)
        {
            if (operation == null)
            {
                status.SignalError(StringResources.OperationIsNull);
                return FallibleOption.Failed<Dictionary<string, string>>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            var fileService = OperationHandleHelper.GetOperationFileService(operation, status);
            if (fileService.IsFailed)
            {
                return FallibleOption.Failed<Dictionary<string, string>>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            var input = fileService.Value.GenerateOperationInputString(operation, Enumerable.Empty<ISensitivityVariableExtension>(),
                operation.BoundaryConditions.OfType<IBoundaryPairExtension>(), status);
            var names = input.KeywordInfoMap.Values
                .Where(keyword => !string.IsNullOrEmpty(keyword.BranchName) && !string.IsNullOrEmpty(keyword.Label))
                .GroupBy(keyword => keyword.BranchName)
                .ToDictionary(branch => branch.Key, branch => branch.First().Label);
            return FallibleOption.Some(names);
        }
    }
}
