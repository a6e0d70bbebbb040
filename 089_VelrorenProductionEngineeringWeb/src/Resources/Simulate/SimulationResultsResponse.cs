/*
 * Tracks one running simulation and delivers its results through a task that polls until the run
 * finishes. The full constructor starts that task at once: it asks the access resource for status
 * once a second, copying interim messages, and when the run is finished executes the results
 * resource and takes its parsed SimulationResults. Cancellation flows through a token source owned
 * by this object, and Dispose both cancels the polling and sends a delete request for the
 * simulation. The parameterless constructor skips all of this and serves as a plain carrier for
 * parsed data.
 */
namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading;
    using global::System.Threading.Tasks;
    using JetBrains.Annotations;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.WebApiClient.DataModels;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.Server;
    using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

    internal class SimulationResultsResponse : ISimulationResultsResponse
    {
        /// <summary>
        /// Cancels the polling task; null before Initialize and after Dispose.
        /// </summary>
        private CancellationTokenSource _token;
        private readonly SimulationResultsResource _resultsResource;
        private readonly Uri simulationId;
        private IWebApiInternalMetadata _metadata;
        private IStatus _status;

        public SimulationResultsResponse([NotNull] SimulationResultsResource simResultResponse, [NotNull] Uri simId, [NotNull] IStatus status, [NotNull] IWebApiInternalMetadata metadata)
        {
            // Besides the non-null arguments, the metadata's base URI must be set and absolute.
            Preconditions.ArgumentNotNull(simResultResponse, "SimulationResultsResource");
            Preconditions.ArgumentNotNull(metadata, nameof(metadata));
            Preconditions.ArgumentNotNull(metadata.BaseUri, "rootUrl");
            Preconditions.ArgumentNotNull(simId, "simId");
            Preconditions.ArgumentNotNull(status, "status");
            Preconditions.ArgumentPredicate(metadata.BaseUri.IsAbsoluteUri, "rootUrl");

            this._resultsResource = simResultResponse;
            this._metadata = metadata;
            this._status = status;
            this.simulationId = simId;
            // Messages start empty and are replaced while polling, so readers see the latest
            // interim list before results arrive.
            this.SimulationMessages = SimulationMessageInfoList.Empty;
            this.Initialize(metadata, status);
        }

        public SimulationResultsResponse()
        {

        }

        private void Initialize(IWebApiInternalMetadata metadata, IStatus status)
        {
            _token = new CancellationTokenSource();
            CancellationToken ct = _token.Token;

            // The async method runs synchronously up to its first await, so the first access
            // request is sent from inside this constructor.
            var task = this.GetResultsInternalAsync(metadata, status, ct);
            this.Results = task;
        }

        /// <summary>
        /// Gets or sets the Simulation Results
        /// </summary>
        internal ISimulationResults SimulationResults { get; set; }

        /// <inheritdoc />
        public Task<IStrictOption<ISimulationResults>> Results { get; set; }

        /// <inheritdoc />
        public ISimulationMessageInfoList SimulationMessages { get; set; }

        /// <summary>
        /// Implements <seealso cref="global::System.IDisposable"/> interface and disposes the simulation.
        /// To be called explicitly after the data is received to remove the simulation
        /// </summary>
        public void Dispose()
        {
            // The token is cancelled and released once; the delete request is issued on every
            // call, whether or not a token existed.
            if (_token != null)
            {
                _token.Cancel();
                _token.Dispose();
                _token = null;
            }

            DeleteResults();
        }

        /// <summary>
        /// Delete the simulation
        /// </summary>
        internal IStrictOption<ISimulationDeleteResults> DeleteResults()
        {
            // Deletion uses the results resource's network facade together with the metadata and
            // status captured at construction.
            var deleteSimResource = new SimulationDeleteResultsResource(this.simulationId, this._resultsResource.NetworkFacade);
            IStrictOption<ISimulationDeleteResults> deleteSimulationResults = deleteSimResource.Execute(this._metadata, this._status);

            return deleteSimulationResults;
        }

        /// <summary>
        /// Gets the simulation Results
        /// </summary>
        /// <param name="ct">Cancellation token</param>
        /// <returns>Sim Results</returns>
        private async Task<IStrictOption<ISimulationResults>> GetResultsInternalAsync(IWebApiInternalMetadata metadata, IStatus status, CancellationToken ct)
        {
            // A token cancelled before the first request ends the task as cancelled without
            // contacting the server.
            ct.ThrowIfCancellationRequested();

            AccessSimulationResource simulationAccessResource = new AccessSimulationResource(this.simulationId, this._resultsResource.NetworkFacade);
            var simulationAccessResponse = ExecuteAccessSimulation(metadata, status, simulationAccessResource);

            // Polling stops when the access reply says finished or when the access call itself
            // yields None.
            while (simulationAccessResponse.IsSome && !simulationAccessResponse.Value.Finished)
            {
                this.SimulationMessages = simulationAccessResponse.Value.SimulationMessages;

                if (ct.IsCancellationRequested)
                {
                    ct.ThrowIfCancellationRequested();
                }

                // One second passes between access requests; cancellation during this wait ends
                // the task as cancelled.
                await Task.Delay(1000, ct);

                simulationAccessResponse = ExecuteAccessSimulation(metadata, status, simulationAccessResource);
            }

            // A failed access call returns None without fetching results.
            if (simulationAccessResponse.IsNone)
            {
                return StrictOption.None<ISimulationResults>();
            }

            IStrictOption<ISimulationResultsResponse> simulationResultsResponse = this._resultsResource.Execute(metadata, status);
            if (simulationResultsResponse.IsNone)
            {
                return StrictOption.None<ISimulationResults>();
            }

            // The cast relies on the results resource building a SimulationResultsResponse; any
            // other type is reported on the status as an error.
            var simulationResultsResponseData = simulationResultsResponse.Value as SimulationResultsResponse;
            if (simulationResultsResponseData == null)
            {
                status.SignalError("simulationResultsResponse cannot be null");
                return StrictOption.None<ISimulationResults>();
            }

            // The final message list from the results reply replaces the interim one from polling.
            this.SimulationMessages = simulationResultsResponseData.SimulationResults.SimulationMessages;

            return StrictOption.Apply(simulationResultsResponseData.SimulationResults);
        }

        private static IStrictOption<IAccessSimulationResponse> ExecuteAccessSimulation(
            IWebApiInternalMetadata metadata,
            IStatus status,
            AccessSimulationResource simulationAccessResource)
        {
            // Repacks the access result: Some keeps its value, anything else becomes None.
            IStrictOption<IAccessSimulationResponse> simulationAccessResponse = simulationAccessResource.Execute(metadata, status);
            if (!simulationAccessResponse.IsNone)
            {
                return StrictOption.Some(simulationAccessResponse.Value);
            }

            return StrictOption.None<IAccessSimulationResponse>();
        }
    }
}
