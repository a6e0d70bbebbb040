/*
 * Fetches the results of one simulation, named by a relative URI, and parses the reply into
 * branches, results, cases, plot data and messages. The base class performs the request; this
 * class rewrites the URL to carry the simulation's query and builds the response from the JSON. A
 * construction flag picks the URL form and whether parsed results are also wrapped in a finished
 * task. GetResults instead returns a response that polls and later calls Execute here.
 */
namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Net.Http;
    using global::System.Text;
    using global::System.Threading.Tasks;
    using global::System.Web;
    using JetBrains.Annotations;
    using Newtonsoft.Json;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.WebApiClient.DataModels;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.Json;
    using Velroren.Production.Engineering.WebApiClient.Server;
    using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
    using Velroren.Production.Engineering.WebApiClient.System;

    internal class SimulationResultsResource : ResourceBase<ISimulationResultsResponse>
    {
        /// <summary>
        /// Relative URI of the simulation; its query part is carried into the request URL.
        /// </summary>
        private readonly Uri simulationId;
        private readonly IPipesimWebService _pipesimWebService;
        /// <summary>
        /// True selects the operation-query URL and a prebuilt Results task; false uses the base
        /// helper and leaves Results unset.
        /// </summary>
        private bool _gettingResults;

        public SimulationResultsResource([NotNull] Uri id, IPipesimWebService pipesimWebService, INetworkFacade networkFacade, bool isGetResults = false)
            : base(networkFacade)
        {
            this.simulationId = id;
            this._pipesimWebService = pipesimWebService;
            this._gettingResults = isGetResults;
        }

        protected override Uri ResourcePersistentIdentifier
        {
            get { return ServerProtocol.SimulationResultsPersistentId; }
        }

        protected override Uri OperationPersistentIdentifier
        {
            get { return ServerProtocol.SimulationResultsResourceDefaultOperationPersistentId; }
        }

        /// <summary>
        /// Inject the simulation query part into a resource URI. The simulation id is a
        /// relative URI identifying the simulation and does not require full URI.
        /// </summary>
        protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
        {
            // With the flag set the base helper is bypassed and the query is built by
            // BuildOperationQuery instead.
            if (_gettingResults)
            {
                return BuildOperationQuery(proposedResourceUrl, simulationId, status);
            }

            var editedUri = InjectQueryInResourceUrlHelper(proposedResourceUrl, simulationId, status);
            return editedUri;
        }

        private static Uri BuildOperationQuery(Uri proposedResourceUrl, Uri id, IStatus status)
        {
            const string Operation = "?operation=Node";

            // Only relative ids are accepted; an absolute one is reported on the status and null
            // is returned in place of a URL.
            if (id.IsAbsoluteUri)
            {
                status.SignalError($"The identity '{id}' of the object is not relative");
                return null;
            }

            // Uri.Query is only available on absolute URIs, so the id is first resolved against a
            // fixed absolute base; only the resulting query is used, never the base itself.
            var baseUri = new Uri("http://example.com");
            var uri = new Uri(baseUri, id);
            var query = uri.Query;

            // The operation prefix comes first, followed by the id's own query; for an id such as
            // 'runs/7' with no query, the final query is just operation=Node.
            query = Operation + query;
            var queryCollection = HttpUtility.ParseQueryString(query);

            var uriBuilder = new UriBuilder(proposedResourceUrl);
            uriBuilder.Query = queryCollection.ToString();

            return uriBuilder.Uri;
        }

        protected override IStrictOption<ISimulationResultsResponse> ConstructResponse(
            IJsonMapFacade responseContent,
            IStatus status,
            IWebApiInternalMetadata metadata)
        {
            // Success is read unconditionally, while every other section is optional and stays
            // None when its key is absent.
            var success = responseContent.Get<bool>("Success");

            IStrictOption<IEnumerable<IBranch>> branches = StrictOption.None<IEnumerable<IBranch>>();
            // For branches, a key present with a null value also leaves None; the other sections
            // pass their value straight to the populate method.
            if (responseContent.TokenExists("Branches"))
            {
                var jsonBranches = responseContent.Get("Branches");

                branches = StrictOption.None<IEnumerable<IBranch>>();
                if (jsonBranches != null)
                {
                    branches = this.PopulateBranches(jsonBranches);
                }
            }

            IStrictOption<IEnumerable<IResult>> results = StrictOption.None<IEnumerable<IResult>>();

            if (responseContent.TokenExists("Results"))
            {
                var jsonResults = responseContent.Get("Results");

                results = this.PopulateResults(jsonResults, status);
            }

            IStrictOption<IEnumerable<IResult>> plotResults = StrictOption.None<IEnumerable<IResult>>();

            if (responseContent.TokenExists("PlotResults"))
            {
                var jsonPlotResults = responseContent.Get("PlotResults");

                plotResults = this.PopulateResults(jsonPlotResults, status);
            }

            IStrictOption<IEnumerable<ICases>> cases = StrictOption.None<IEnumerable<ICases>>();
            if (responseContent.TokenExists("Cases"))
            {
                var jsonCases = responseContent.Get("Cases");

                cases = this.PopulateCases(jsonCases, status);
            }

            IStrictOption<IEnumerable<ICases>> plotCases = StrictOption.None<IEnumerable<ICases>>();
            if (responseContent.TokenExists("PlotCases"))
            {
                var jsonPlotCases = responseContent.Get("PlotCases");

                plotCases = this.PopulateCases(jsonPlotCases, status);
            }

            // Messages default to the shared empty list, not an option, when the key is absent.
            ISimulationMessageInfoList simulationMessages = SimulationMessageInfoList.Empty;
            if (responseContent.TokenExists("SimulationMessages"))
            {
                var jsonSimMessages = responseContent.Get("SimulationMessages");
                SimulationMessageInfoBuilder builder = new SimulationMessageInfoBuilder();
                simulationMessages = builder.BuildSimulationMessages(jsonSimMessages, status);
            }

            var internalResponse = new SimulationResultsResponse
            {
                SimulationResults = new SimulationResults()
                {
                    Success = success,
                    Branches = branches,
                    Results = results,
                    Cases = cases,
                    PlotResults = plotResults,
                    PlotCases = plotCases,
                    SimulationMessages = simulationMessages
                }
            };

            // In results mode the parsed data is also exposed through an already started task that
            // just wraps the same SimulationResults object, so callers awaiting Results get it at
            // once.
            if (_gettingResults)
            {
                internalResponse.Results = new Task<IStrictOption<ISimulationResults>>(
                () =>
                {
                    return StrictOption.Apply(internalResponse.SimulationResults);
                });

                internalResponse.Results.Start();
            }

            return StrictOption.Some(internalResponse);
        }

        ///<inheritdoc/>
        public IStrictOption<ISimulationResultsResponse> GetResults(IWebApiInternalMetadata metadata, IStatus status)
        {
            // Creates a response that begins polling the simulation in its constructor; the
            // returned option is always Some, and success or failure only shows later through its
            // Results task.
            var response = new SimulationResultsResponse(this, this.simulationId, status, metadata);

            return StrictOption.Some(response);
        }

        private IStrictOption<IEnumerable<IBranch>> PopulateBranches(IJsonMapFacade json)
        {
            // Branches are built lazily: the Select is not materialized, so each enumeration of
            // the result creates new Branch objects.
            var branchesList = json.Enumerate().Select(e => new Branch(this._pipesimWebService, e));
            return StrictOption.Some<IEnumerable<IBranch>>(branchesList);
        }

        private IStrictOption<IEnumerable<IResult>> PopulateResults(IJsonMapFacade json, IStatus status)
        {
            // Results are materialized into a list so Initialize runs once on each Result before
            // the option is returned.
            var results = json.Enumerate().Select(e => new Result(this._pipesimWebService, e, status)).ToList();
            results.ForEach(result => result.Initialize());
            return StrictOption.Some(results);
        }

        private IStrictOption<IEnumerable<ICases>> PopulateCases(IJsonMapFacade json, IStatus status)
        {
            // Cases are materialized but, unlike results, not initialized here.
            var cases = json.Enumerate().Select(e => new Case(this._pipesimWebService, e, status)).ToList();

            return StrictOption.Some(cases);
        }
    }
}
