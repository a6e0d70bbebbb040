namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System;
    using global::System.Collections.Generic;

    using Velroren.Production.Common.Diagnostics;
    using Engineering.WebApiClient.DataModels.Public.TypeSystem;
    using Engineering.WebApiClient.Resources;
    using Engineering.WebApiClient.Server;
    using Velroren.Production.Common.Radix;
    using Server.Metadata;
    using WellCalibration;

    using JetBrains.Annotations;

    /// <summary>
    /// Provides the json-ld over http representation of pipesim web service.
    /// </summary>
    public interface IPipesimWebService: IDisposable {
        /// <summary>
        /// Gets the root url.
        /// </summary>
        [NotNull]
        Uri RootUrl { get; }

        /// <summary>
        /// Gets metadata used by the json-ld increment api. Provides the object hierarchy,
        /// properties and their type as well as a mechanism for the client to enumerate all records.
        /// </summary>
        [NotNull]
        IWebApiMetadata Metadata { get; }

        /// <summary>
        /// Creates the python network proxy object facade
        /// </summary>
        INetworkFacade GetNetworkFacade();

        /// <summary>
        /// Runs a typed, filtered search; the result is empty when the request fails, with details
        /// in status.
        /// </summary>
        [NotNull]
        IStrictOption<IFindResponse> Find([NotNull] IFindRequest request, [NotNull] IStatus status);

        /// <summary>
        /// Creates an operation for the node given in the request and returns its node.
        /// </summary>
        IStrictOption<IWebApiNode> CreateOperation(IOperationRequest request, IStatus status);

        /// <summary>
        /// Older filter call, kept alongside Find.
        /// </summary>
        IStrictOption<IOldSearchResponse> Filter(IOldFilterRequest oldFilter, IStatus filterStatus);

        /// <summary>
        /// Gets the node properties.
        /// </summary>
        /// <param name="nodeIdentity">The node identity.</param>
        /// <param name="nodePropertiesStatus">The node properties status.</param>
        /// <returns>The node properties.</returns>
        [NotNull]
        IStrictOption<IWebApiNode> GetNodeProperties(Uri nodeIdentity, IStatus nodePropertiesStatus);

        /// <summary>
        /// Loads the unit catalog used for client-side unit conversion.
        /// </summary>
        IStrictOption<IUnitResponse> Units(IStatus unitStatus);

        /// <summary>
        /// The Variables.
        /// </summary>
        /// <param name="variableStatus">The variable status.</param>
        /// <returns>The <see cref="IVariablesResponse"/>.</returns>
        IStrictOption<IVariablesResponse> Variables(IStatus variableStatus);

        /// <summary>
        /// Loads the ESP pump catalog.
        /// </summary>
        IStrictOption<IEspCatalogPumpsResponse> EspCatalogPumps(IStatus variableStatus);

        /// <summary>
        /// Lists model objects through the older search API.
        /// </summary>
        IStrictOption<IOldSearchResponse> List(IStatus listStatus);

        /// <summary>
        /// Saves the study to the location given in the request.
        /// </summary>
        IStrictOption<ISaveResponse> Save(ISaveRequest saveRequest, IStatus status);

        /// <summary>
        /// Imports a well head and returns a link to it.
        /// </summary>
        IStrictOption<IWellHeadImportResponse> WellHeadImport(IWellHeadImportRequest request, IStatus status);

        /// <summary>
        /// Starts a new batch sequence for grouping calls.
        /// </summary>
        BatchSequence CreateBatchSequence();

        #region Scenario APIs

        /// <summary>
        /// Used to generate a new instance of BatchExecutor
        /// </summary>
        BatchExecutor BatchExecutor();
        #endregion Scenario APIs

        /// <summary>
        /// Version strings reported by the service root.
        /// </summary>
        IStrictOption<string> WebApiVersion(IStatus status);

        IStrictOption<string> DataBaseVersion(IStatus status);

        /// <summary>
        /// Reads the model settings as they are at the moment.
        /// </summary>
        IStrictOption<IModelSettingsResponse> GetModelSettings(IStatus status);

        /// <summary>
        /// Writes the model settings from a raw key/value map.
        /// </summary>
        void SetModelSettings(IStatus status, Dictionary<string, object> values);

        /// <summary>
        /// Writes the model settings held in a typed request.
        /// </summary>
        void SetModelSettings(IStatus status,IModelSettingsRequest modelSettingsRequest);

        /// <summary>
        /// Looks up elevations for a list of locations, each given as a name-to-number map.
        /// </summary>
        IStrictOption<IElevationResponse> Elevation(
            List<Dictionary<string, double>> locations,
            IStatus status);

        /// <summary>
        /// Degree of parallelism to use when running simulations.
        /// </summary>
        int SimulationParallelism { get; set; }

        /// <summary>
        /// Converts the node with the given id and returns the node created.
        /// </summary>
        IStrictOption<INodeCreateResponse> NodeConverter(Uri nodeIdentity, IStatus status);

        /// <summary>
        /// Validates the linked items and returns any issues found.
        /// </summary>
        IStrictOption<IValidationResponse> Validate(IClientValidationRequest request, IStatus status);

        /// <summary>
        /// Exports and imports wells in bulk.
        /// </summary>
        IStrictOption<IExportedWellsResponse> ExportWells(IWellExportRequest request, IStatus status);

        IStrictOption<IImportedWellsResponse> ImportWells(IMultiWellsImportRequest request, IStatus status);

        /// <summary>
        /// Loads calibration data for the operation; createTestData defaults to false.
        /// </summary>
        IStrictOption<IWellCalibrationResponse> WellCalibration(Uri operationIdentity, IStatus status, bool createTestData = false);

        /// <summary>
        /// Resets the boundary conditions for the named calibration test.
        /// </summary>
        IStrictOption<bool> WellCalibrationResetBC(Uri operationIdentity, string testName, IStatus status);

        /// <summary>
        /// Publishes the named calibration test; isNormalized is passed to the service.
        /// </summary>
        IStrictOption<bool> WellCalibrationPublish(Uri operationIdentity, string testName, bool isNormalized, IStatus status);

        /// <summary>
        /// Calibration results and terminator nodes of the operation.
        /// </summary>
        IStrictOption<IWellCalibrationResultsResponse> GetWellCalibrationResults(Uri operationIdentity, IStatus status);

        IStrictOption<List<IWebApiNode>> GetWellCalibrationTerminators(Uri operationIdentity, IStatus status);
    }
}
