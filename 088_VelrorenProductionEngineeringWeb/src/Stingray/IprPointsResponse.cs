/*
 * Computes IPR points for a perforation and wraps them in a resource. The perforation must be a
 * concrete Perforation that has a completion model. A distributed completion model returns early
 * with an empty, successful result that carries a warning. For any other model, the engine
 * completion calculation provider from the service directory generates the curve for the current
 * model's fluid type. Messages reported by the engine are passed both to the status and to the
 * returned resource.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// Class IprPointsResponse
    /// </summary>
    public class IprPointsResponse : IIprPointsResponse
    {
        /// <summary>
        /// Gets the ipr points for perforation.
        /// </summary>
        /// <param name="perf">The perf.</param>
        /// <param name="status">status of request</param>
        /// <returns>IPR points</returns>
        /// <exception cref="System.Web.Http.HttpResponseException"></exception>
        public IFallibleOption<IprPointsResource> GetIprPointsForPerforation(IPerforation perf, IStatus status)
        {
            var perforation = perf as Perforation;
            if (perforation == null)
            {
                status.SignalError("Perforation is null");
                return FallibleOption.Failed<IprPointsResource>(
                    new System.Web.Http.HttpResponseException(HttpStatusCode.BadRequest));
            }

            if (((FluidLink)perforation).CompModel == null)
            {
                status.SignalError("Completion model is null");
                return FallibleOption.Failed<IprPointsResource>(
                    new System.Web.Http.HttpResponseException(HttpStatusCode.BadRequest));
            }

            // This counts as success, not failure: both point lists are empty, the flag is false,
            // and the message is the only warning.
            if ((((FluidLink)perforation).CompModel is DistributedCompletionModel))
            {
                const string noIprMessage = "Distributed completion models have no ipr points";
                status.SignalWarning(noIprMessage);
                return
                    FallibleOption.Some(new IprPointsResource(Enumerable.Empty<double>(), Enumerable.Empty<double>(),
                        false, new List<string> { noIprMessage }));
            }
            var completionProvider = Model.Infrastructure.Basics.ServiceDirectory.GetService<IEngineCompletionCalculationProvider>();
            var engineMessageReporter = new EngineMessageReporter("WebApi");

            var model = Velroren.Production.Engineering.Model.StandardDomain.Model.GetCurrentModel();

            double[] rate, flp;
            double p90;
            // Engine errors arrive through the reporter's callback and are collected in the
            // reporter. The value 50 is passed to the provider as given.
            var success = completionProvider.GenerateIPRCurve(perforation, 50, model.FluidType, out rate, out flp, out p90,
                engineMessageReporter.OnErrorMessage);

            var warnings = new List<string>();
            // Messages are signalled on the status before the success check, so they reach the
            // status even when the curve fails. On success, the same texts are returned as
            // warnings.
            foreach (var errorMessage in engineMessageReporter.ErrorMessages)
            {
                status.SignalError(errorMessage);
                warnings.Add(errorMessage);
            }

            // A false result or a null array from the provider gives BadRequest. The collected
            // messages are not attached to that failure.
            if (!success || rate == null || flp == null)
            {
                return FallibleOption.Failed<IprPointsResource>(
                    new System.Web.Http.HttpResponseException(HttpStatusCode.BadRequest));
            }

            // The flp array is passed before the rate array, and the gas flag is taken from the
            // completion model.
            var iprResult = new IprPointsResource(flp, rate, perforation.CompModel.IsGasCompletion, warnings);
            return FallibleOption.Some(iprResult);
        }
    }
}
