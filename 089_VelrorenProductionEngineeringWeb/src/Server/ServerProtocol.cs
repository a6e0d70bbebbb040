using System;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using JetBrains.Annotations;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;


namespace Velroren.Production.Engineering.WebApiClient.Server
{
    /// <summary>
    /// Captures the actual names/values that Prosper uses from the WebApi resources (see <see cref="ServerResourceAccess"/>
    /// and <see cref="ServerResources"/>)
    /// </summary>
    static class ServerProtocol
    {
        #region Package specifics for the protocol

        /// <summary>
        /// The predicate used to extract the "old" (i.e. actual) property name, as opposed to the "title" attribute which 
        /// is used to embed the original property name in Hydra metadata. 
        /// </summary>
        public static readonly Uri ActualPropertyNamePredicate = new Uri("metadata#Meta/ActualPropertyName", UriKind.Relative);

        /// <summary>
        /// The metadata ID for the main resource, "/"
        /// </summary>
        public static readonly Uri TopLevelWebApiObjectId = new Uri("metadata#ModelItem_2017.1", UriKind.Relative);
        #endregion
        // the targets for POST, GET, PATCH etc.

        #region Root resource
        // This ID is used to retrieve the metadata JSON file for the root resource "/". From this resource, other restource URIs
        // are derived that make up the complete Server object model hierarchy.
        /// <summary>
        /// The root resource
        /// </summary>
        public static readonly Uri RootPersistentId = new Uri("metadata#Root_2017.1", UriKind.Relative);
        #endregion

        #region Resource Node
        // This id is used to retrieve the metadata JSON file for the node resource "/<project>/Nodes/{name}"
        /// <summary>
        /// The node resource name, including version ID
        /// </summary>
        public static readonly Uri NodeResourceId = new Uri("metadata#Node_2017.1", UriKind.Relative);
        /// <summary>
        /// The template resource name, including version ID
        /// </summary>
        public static readonly Uri TemplateResourceId = new Uri("metadata#Template_2017.1", UriKind.Relative);
        #endregion

        #region Shutdown Resource
        /// <summary>
        /// Top level resource object for model shutdown
        /// </summary>
        public static readonly Uri ShutdownResourcePersistentId = new Uri("metadata#Shutdown_2017.1", UriKind.Relative);
        #endregion

        #region Simulate
        /// <summary>
        /// Top level resource object for model simulation
        /// </summary>
        public static readonly Uri SimulatePersistentId = new Uri("metadata#Simulate_2017.1", UriKind.Relative);

        /// <summary>
        /// Name of the link to the simulate resource
        /// </summary>
        public static readonly Uri SimulateLinktId = new Uri("metadata#SimulateLink_2017.1", UriKind.Relative);

        /// <summary>
        /// Name of the link to the wellhead import operation resource
        /// </summary>
        public static readonly Uri WellheadImportLinktId = new Uri("metadata#WellImportLink_2017.1", UriKind.Relative);

        /// <summary>
        /// Name of the link to the wellhead export operation resource
        /// </summary>
        public static readonly Uri WellheadExportLinktId = new Uri("metadata#WellExportLink_2017.1", UriKind.Relative);
        #endregion
        #region BoundaryPairBuilder
        /// <summary>
        /// Top level resource object for module Boundary Pair Factory
        /// </summary>
        public static readonly Uri BoundaryPairFactoryId = new Uri("metadata#BoundaryPairFactory_2017.1", UriKind.Relative);

        /// <summary>
        /// Name of the link to the boundary pair factory resource
        /// </summary>
        public static readonly Uri BoundaryPairFactoryLinktId = new Uri("metadata#BoundaryPairFactoryLink_2017.1", UriKind.Relative);
        #endregion

        #region NetworkBranchNames
        /// <summary>
        /// Top level resource 
        /// </summary>
        public static readonly Uri NetworkBranchNamesId = new Uri("metadata#NetworkBranchNames_2017.1", UriKind.Relative);

        /// <summary>
        /// Name of the link to the parent resource
        /// </summary>
        public static readonly Uri NetworkBranchNamesLinkId = new Uri("metadata#NetworkBranchNamesLink_2017.1", UriKind.Relative);
        #endregion

        #region Simulation Results
        /// <summary>
        /// Top level resource object for simulation results
        /// </summary>
        public static readonly Uri SimulationResultsPersistentId = new Uri("metadata#SimulationResults_2017.1", UriKind.Relative);
        #endregion

        #region AccessSimulations
        /// <summary>
        /// Top level resource object for accessing simulations
        /// </summary>
        public static readonly Uri AccessSimulationPersistentId = new Uri("metadata#AccessSimulation_2017.1", UriKind.Relative);
        #endregion
        #region Keywords

        /// <summary>
        /// Top level resource for Keywords
        /// </summary>
        public static readonly Uri NetKeywordsId = new Uri("metadata#Keywords_2017.1", UriKind.Relative);
        /// <summary>
        /// Name of the link to the keywords from parent resource
        /// </summary>
        public static readonly Uri NetKeywordsLinkId = new Uri("metadata#KeywordsLink_2017.1", UriKind.Relative);
        #endregion

        #region OptimizerRequestMessage
        /// <summary>
        /// Top level resource object for OptimizerRequestMessage
        /// </summary>
        public static readonly Uri OptimizerRequestMessageId = new Uri("metadata#OptimizerRequestMessage_2019.2", UriKind.Relative);

        /// <summary>
        /// Name of the link to the optimizer request message resource
        /// </summary>
        public static readonly Uri OptimizerRequestMessageLinkId = new Uri("metadata#OptimizerRequestMessageLink_2019.2", UriKind.Relative);

        /// <summary>
        /// Name of the link to the perforation IPR points resource
        /// </summary>
        public static readonly Uri PerforationIprPointsLinkId = new Uri("metadata#IprPointsLink_2017.3", UriKind.Relative);
        #endregion

        #region OptimizerDualString
        /// <summary>
        /// Top level resource object for optimizer DualString
        /// </summary>
        public static readonly Uri OptimizerDualStringId = new Uri("metadata#DualString_2019.2", UriKind.Relative);

        /// <summary>
        /// Name of the link to the Node resource for optimizer DualString
        /// </summary>
        public static readonly Uri OptimizerDualStringLinkId = new Uri("metadata#DualStringLink_2019.2", UriKind.Relative);
        #endregion

        #region OperationApplyResults
        /// <summary>
        /// Top level resource object for optimizer OperationApplyResults
        /// </summary>
        public static readonly Uri OperationApplyResultsId = new Uri("metadata#OperationApplyResults_2019.2", UriKind.Relative);

        /// <summary>
        /// Name of the link to the Node resource for optimizer OperationApplyResults
        /// </summary>
        public static readonly Uri OperationApplyResultsLinkId = new Uri("metadata#OperationApplyResultsLink_2019.2", UriKind.Relative);

        /// <summary>
        /// Name of the link to the existing simulation results resource
        /// </summary>
        public static readonly Uri ExistingResultsLinkId = new Uri("metadata#SimulationResultsLink_2019.2", UriKind.Relative);
        #endregion

        #region SensitivityVariables
        /// <summary>
        /// Top level resource object for sensitivity variables
        /// </summary>
        public static readonly Uri SensitivityVariablesId = new Uri("metadata#SensitivityVariables_2017.1", UriKind.Relative);

        /// <summary>
        /// Top level resource object for IPR points
        /// </summary>
        public static readonly Uri IprPointsId = new Uri("metadata#IprPoints_2017.3", UriKind.Relative);

        /// <summary>
        /// Name of the link sensitivity variables
        /// </summary>
        public static readonly Uri SensitivityVariablesLinkId = new Uri("metadata#SensitivityVariablesLink_2017.1", UriKind.Relative);
        #endregion

        #region CalculatedVariables
        /// <summary>
        /// Top level resource object for calculated variables
        /// </summary>
        public static readonly Uri CalculatedVariablesId = new Uri("metadata#CalculatedVariables_2017.1", UriKind.Relative);

        /// <summary>
        /// Name of the link calculated variables
        /// </summary>
        public static readonly Uri CalculatedVariablesLinkId = new Uri("metadata#CalculatedVariablesLink_2017.1", UriKind.Relative);
        #endregion

        #region ResetBoundaryConditions

        /// <summary>
        /// Name of the link ResetBoundaryConditions
        /// </summary>
        public static readonly Uri ResetBoundaryConditionsLinkId = new Uri("metadata#ResetBoundaryConditionsLink_2017.1", UriKind.Relative);

        /// <summary>
        /// Top level resource object for ResetBoundaryConditions
        /// </summary>
        public static readonly Uri ResetBoundaryConditionsId = new Uri("metadata#ResetBoundaryConditions_2017.1", UriKind.Relative);
        #endregion

        #region Search Resource

        /// <summary>
        /// Top level resource object for search and filter operations
        /// </summary>
        public static readonly Uri SearchResourcePersistentId = new Uri("metadata#Search_2017.1", UriKind.Relative);

        #endregion

        #region Save resource
        /// <summary>
        /// Save resource
        /// </summary>
        public static readonly Uri SavePersistentId = new Uri("metadata#Save_2017.1", UriKind.Relative);
        #endregion

        #region Validate resource
        /// <summary>
        /// Validate resource
        /// </summary>
        public static readonly Uri ValidatePersistentId = new Uri("metadata#Validate_2019.3", UriKind.Relative);
        #endregion

        #region Operation resource
        /// <summary>
        /// Operation resource
        /// </summary>
        public static readonly Uri OperationPersistentId = new Uri("metadata#OperationFactory_2017.1", UriKind.Relative);

        /// <summary>
        /// Wellhead Import resource
        /// </summary>
        public static readonly Uri WellheadImportPersistentId = new Uri("metadata#WellImport_2017.1", UriKind.Relative);

        /// <summary>
        /// Multi Wellhead Import resource
        /// </summary>
        public static readonly Uri MultiWellImportPersistentId = new Uri("metadata#MultiWellImport_2017.1", UriKind.Relative);

        /// <summary>
        /// Wellhead Export resource
        /// </summary>
        public static readonly Uri WellheadExportPersistentId = new Uri("metadata#WellExport_2017.1", UriKind.Relative);
        /// <summary>
        /// Multi Wellhead Export resource
        /// </summary>
        public static readonly Uri MultiWellExportPersistentId = new Uri("metadata#MultiWellExport_2017.1", UriKind.Relative);
        #endregion

        #region General resources
        /// <summary>
        /// Resource object providing information about units and measurements
        /// </summary>
        public static readonly Uri UnitPersistentId = new Uri("metadata#Units_2017.1", UriKind.Relative);
        /// <summary>
        /// Resource object providing information about variable types
        /// </summary>
        public static readonly Uri VariablePersistentId = new Uri("metadata#Variables_2017.1", UriKind.Relative);

        /// <summary>
        /// Predicate used with the units metadata; it is kept apart from the "_2017.1"-suffixed
        /// resource IDs because it carries no version.
        /// </summary>
        public static readonly Uri UnitPropertyPredicte = new Uri("metadata#Meta/UnitProperty", UriKind.Relative);

        /// <summary>
        /// Predicate used with the measurements metadata; like the unit predicate, it has no
        /// version suffix.
        /// </summary>
        public static readonly Uri MeasurementPropertyPredicte = new Uri("metadata#Meta/MeasurementProperty", UriKind.Relative);

        /// <summary>
        /// Model Settings resource
        /// </summary>
        public static readonly Uri ModelSettingsPersistentIdentifierId = new Uri("metadata#ModelSettings_2017.1", UriKind.Relative);
        #endregion

        #region Elevation and GFA resource
        /// <summary>
        /// Top level resource object for model elevation
        /// </summary>
        public static readonly Uri ElevationId = new Uri("metadata#Elevation_2017.1", UriKind.Relative);

        /// <summary>
        /// Top level resource object for model gas gradients
        /// </summary>
        public static readonly Uri GFAId = new Uri("metadata#GFA_2017.1", UriKind.Relative);
        #endregion

        #region Node conversion resource
        /// <summary>
        /// Top level resource object for node conversion
        /// </summary>
        public static readonly Uri NodeConvertId = new Uri("metadata#NodeConverter_2017.1", UriKind.Relative);

        /// <summary>
        /// Top level resource object for loading node from catalog
        /// </summary>
        public static readonly Uri LoadFromCatalogId = new Uri("metadata#LoadFromCatalog_2017.1", UriKind.Relative);

        /// <summary>
        /// Name of the link to the load node from master-template resource
        /// </summary>
        public static readonly Uri LoadFromCatalogLinkId = new Uri("metadata#LoadFromCatalogLink_2017.1", UriKind.Relative);

        /// <summary>
        /// Name of the link to the node conversion resource
        /// </summary>
        public static readonly Uri ConvertToWellHeadLinkId = new Uri("metadata#ConvertToWellHeadLink_2017.1", UriKind.Relative);

        /// <summary>
        /// Name of the link to the source conversion resource
        /// </summary>
        public static readonly Uri ConvertToSourceLinkId = new Uri("metadata#ConvertToSourceLink_2017.1", UriKind.Relative);

        /// <summary>
        /// Name of the link to the sink conversion resource
        /// </summary>
        public static readonly Uri ConvertToSinkLinkId = new Uri("metadata#ConvertToSinkLink_2017.1", UriKind.Relative);
        #endregion

        #region Link names to resources
        /// <summary>
        /// Name of the link to the GFA resource
        /// </summary>
        public static readonly Uri GFALinkId = new Uri("metadata#GFALink_2017.1", UriKind.Relative);

        /// <summary>
        /// Name of the link to the keywords from parent resource
        /// </summary>
        public static readonly Uri KeywordsLinkId = new Uri("metadata#KeywordsLink_2017.1", UriKind.Relative);

        /// <summary>
        /// Name of the link to the simulate resource from parent resource
        /// </summary>
        public static readonly Uri SimulateLinkId = new Uri("metadata#SimulateLink_2017.1", UriKind.Relative);

        /// <summary>
        /// Name of the link to the boundary pair factory from parent resource
        /// </summary>
        public static readonly Uri BoundaryPairFactoryLinkId = new Uri("metadata#BoundaryPairFactoryLink_2017.1", UriKind.Relative);

        /// <summary>
        /// Top level resource object for ESP Pump
        /// </summary>
        public static readonly Uri EspPumpsPersistentId = new Uri("metadata#EspPumps_2017.1", UriKind.Relative);

        #endregion

        #region Well Calibration

        /// <summary>
        /// Well Calibration resource
        /// </summary>
        public static readonly Uri WellCalibrationId = new Uri("metadata#WellCalibration_2017.1", UriKind.Relative);

        /// <summary>
        /// Name of the link to the well calibration resource
        /// </summary>
        public static readonly Uri WellCalibrationLinkId = new Uri("metadata#WellCalibrationLink_2017.1", UriKind.Relative);

        /// <summary>
        /// Name of the link to the well calibration result resource
        /// </summary>
        public static readonly Uri WellCalibrationResultsLinkId = new Uri("metadata#WellCalibrationResultsLink_2017.1", UriKind.Relative);

        #endregion

        #region Operation descriptions
        // This path is used to retrieve the operations supported on the root resource.

        /// <summary>
        /// Operations performed on the root resource
        /// </summary>
        public static readonly Uri RootOperationPersistentId = new Uri("metadata#get_root", UriKind.Relative);

        #region Keyword operations
        /// <summary>
        /// Operations performed on the ketwords resource
        /// </summary>
        public static readonly Uri NetworkKeywordOperationPersistentId = new Uri("metadata#get_keywords", UriKind.Relative);

        /// <summary>
        /// Operation to update the ketwords resource
        /// </summary>
        public static readonly Uri NetworkKeywordPostOperationPersistentId = new Uri("metadata#post_keywords", UriKind.Relative);
        #endregion

        #region OptimizerRequestMessage operations

        /// <summary>
        /// Operation to send the optimizer's request message to Prosper
        /// </summary>
        public static readonly Uri OptimizerRequestMessagePersistentId = new Uri("metadata#post_optimizerrequestmessage", UriKind.Relative);
        #endregion

        #region OptimizerDualString operations
        /// <summary>
        /// Operation to send the optimizer's DualString to Prosper
        /// </summary>
        public static readonly Uri OptimizerDualStringPersistentId = new Uri("metadata#post_dualstring", UriKind.Relative);
        #endregion

        #region OperationApplyResults operations
        /// <summary>
        /// Operation to send the optimizer's OperationApplyResults to Prosper
        /// </summary>
        public static readonly Uri OperationApplyResultsPersistentId = new Uri("metadata#post_operationapplyresults", UriKind.Relative);
        #endregion

        #region Shutdown Resource Operations
        /// <summary>
        /// Operation IDs follow the pattern "metadata#&lt;method&gt;_&lt;resource&gt;" in lower
        /// case. GetMethod resolves the real HTTP method from metadata and never from this name.
        /// </summary>
        public static readonly Uri ShutdownResourceOperationPersistentId = new Uri("metadata#post_shutdown", UriKind.Relative);
        #endregion

        #region Search Resource Operations
        /// <summary>
        /// The search resource exposes two operations on one resource, so callers must pick the
        /// filter or list operation ID explicitly.
        /// </summary>
        public static readonly Uri SearchResourceFilterOperationPersistentId = new Uri("metadata#post_search", UriKind.Relative);
        /// <summary>
        /// GET listing operation on the same search resource as the POST filter above.
        /// </summary>
        public static readonly Uri SearchResourceListOperationPersistentId = new Uri("metadata#get_search", UriKind.Relative);
        #endregion

        #region Node resource operations

        /// <summary>
        /// Get data from a node, identified by a branch name and segment index
        /// </summary>
        public static readonly Uri NodeResourceGetAllPropertiesOperationId = new Uri("metadata#get_node", UriKind.Relative);

        /// <summary>
        /// Patch boundary values on a node, identified by a branch name and segment index
        /// </summary>
        public static readonly Uri NodeResourcePatchOperationId = new Uri("metadata#patch_node", UriKind.Relative);

        /// <summary>
        /// Post node information that allow for the creation of a new node
        /// </summary>
        public static readonly Uri NodeResourcePostOperationId = new Uri("metadata#post_node", UriKind.Relative);

        /// <summary>
        /// Delete a node, identified by a branch name and segment index
        /// </summary>
        public static readonly Uri NodeResourceDeleteOperationId = new Uri("metadata#delete_node", UriKind.Relative);
        #endregion
        #region Template resource operation
        /// <summary>
        /// Save a parametrically derived template model
        /// </summary>
        public static readonly Uri TemplateResourcePostOperationId = new Uri("metadata#post_template", UriKind.Relative);
        #endregion
        #region Save and validate operations
        /// <summary>
        /// Save and validate are separate resources whose operations are both POST-style. Note that
        /// the validate resource ID carries version "_2019.3".
        /// </summary>
        public static readonly Uri SaveResourceOperationPersistentId = new Uri("metadata#post_save", UriKind.Relative);
        /// <summary>
        /// Paired with ValidatePersistentId, which uses version "_2019.3" while SavePersistentId
        /// uses "_2017.1".
        /// </summary>
        public static readonly Uri ValidateResourceOperationPersistentId = new Uri("metadata#post_validate", UriKind.Relative);
        #endregion
        #region Wellhead Import Resource Operations
        /// <summary>
        /// Single-well import; the multi-well variant uses a separate resource and operation ID.
        /// </summary>
        public static readonly Uri WellImportResourceOperationPersistentId = new Uri("metadata#post_wellimport", UriKind.Relative);
        #endregion

        #region Multi Wellhead Import Resource Operations
        /// <summary>
        /// Operation on MultiWellImportPersistentId. No link ID for it is declared here, unlike the
        /// single-well import.
        /// </summary>
        public static readonly Uri MultiWellImportResourceOperationPersistentId = new Uri("metadata#post_multiwellimport", UriKind.Relative);
        #endregion

        #region Wellhead Export Resource Operations
        /// <summary>
        /// Single-well export; the multi-well variant below is a different resource.
        /// </summary>
        public static readonly Uri WellExportResourceOperationPersistentId = new Uri("metadata#post_wellexport", UriKind.Relative);
        #endregion

        #region Multi Wellhead Export Resource Operations
        /// <summary>
        /// Operation on MultiWellExportPersistentId.
        /// </summary>
        public static readonly Uri MultiWellExportResourceOperationPersistentId = new Uri("metadata#post_multiwellexport", UriKind.Relative);
        #endregion

        #region Simulate Resource Operations
        /// <summary>
        /// The default simulate operation, used with SimulatePersistentId.
        /// </summary>
        public static readonly Uri SimulateResourceSimulateDefaultOperationPersistentId = new Uri("metadata#post_simulate", UriKind.Relative);
        #endregion

        #region Simulation Results Resource Operations
        /// <summary>
        /// Results are read with GET and removed with DELETE on the same resource ID, so each needs
        /// its own operation ID.
        /// </summary>
        public static readonly Uri SimulationResultsResourceDefaultOperationPersistentId = new Uri("metadata#get_simulationresults", UriKind.Relative);
        /// <summary>
        /// DELETE counterpart of the results GET above.
        /// </summary>
        public static readonly Uri SimulationDeleteResultsResourceDefaultOperationPersistentId = new Uri("metadata#delete_simulationresults", UriKind.Relative);
        #endregion

        #region AccessSimulations Resource Operations
        /// <summary>
        /// Used with AccessSimulationPersistentId.
        /// </summary>
        public static readonly Uri AccessSimulationResourceDefaultOperationPersistentId = new Uri("metadata#get_accesssimulation", UriKind.Relative);
        #endregion

        #region Unit resource operation
        /// <summary>
        /// Used with UnitPersistentId. Payload keys for the response are listed under Known keys
        /// (Units, Systems, Measurements).
        /// </summary>
        public static readonly Uri UnitsOperationPersistentId = new Uri("metadata#get_units", UriKind.Relative);
        #endregion
        #region Variable resource operation
        /// <summary>
        /// Used with VariablePersistentId.
        /// </summary>
        public static readonly Uri VariablesOperationPersistentId = new Uri("metadata#get_variables", UriKind.Relative);
        #endregion
        #region Module BoundaryPairFactory Operation
        /// <summary>
        /// Used with BoundaryPairFactoryId.
        /// </summary>
        public static readonly Uri BoundaryPairFactoryOperationPersistentId = new Uri("metadata#post_boundarypairfactory", UriKind.Relative);
        #endregion
        #region NetworkBranchNames Operation
        /// <summary>
        /// Used with NetworkBranchNamesId.
        /// </summary>
        public static readonly Uri NetworkBranchNamesOperationPersistentId = new Uri("metadata#post_networkbranchnames", UriKind.Relative);
        #endregion

        #region Model settings
        /// <summary>
        /// Operations performed on the modelsettings resource
        /// </summary>
        public static readonly Uri ModelSettingsOperationPersistentId = new Uri("metadata#get_modelsettings", UriKind.Relative);

        /// <summary>
        /// Operation to update the Model Settings resource
        /// </summary>
        public static readonly Uri ModelSettingsPatchOperationId = new Uri("metadata#patch_modelsettings", UriKind.Relative);
        #endregion

        #region Operation operation 
        /// <summary>
        /// Used with OperationPersistentId, whose fragment is "OperationFactory_2017.1".
        /// </summary>
        public static readonly Uri OperationOperationPersistentId = new Uri("metadata#post_operationfactory", UriKind.Relative);
        #endregion

        #region Sensitivity variable response
        /// <summary>
        /// Operations performed on the sensitivity variable resource
        /// </summary>
        public static readonly Uri SensitivityVariablesPostOperationId = new Uri("metadata#post_sensitivityvariables", UriKind.Relative);
        /// <summary>
        /// Operations performed on the IPR points resource
        /// </summary>
        public static readonly Uri IprPointsGetOperationId = new Uri("metadata#get_iprpoints", UriKind.Relative);
        #endregion

        #region CalculatedVariables
        /// <summary>
        /// Operations performed on the calculated variable resource
        /// </summary>
        public static readonly Uri CalculatedVariablesPostOperationId = new Uri("metadata#post_calculatedvariables", UriKind.Relative);
        #endregion

        #region ResetBoundaryConditions resource
        /// <summary>
        /// Operations performed on the ResetBoundaryConditions resource
        /// </summary>
        public static readonly Uri ResetBoundaryConditionsPostOperationId = new Uri("metadata#post_resetboundaryconditions", UriKind.Relative);
        #endregion

        /// <summary>
        /// Despite the "PersistentId" name, this is a POST operation ID. The elevation resource
        /// itself is ElevationId.
        /// </summary>
        public static readonly Uri ElevationPersistentId = new Uri("metadata#post_elevation", UriKind.Relative);

        /// <summary>
        /// POST operation ID for GFAId, even though it is named like a resource ID.
        /// </summary>
        public static readonly Uri GFAPersistentId = new Uri("metadata#post_gfa", UriKind.Relative);


        #region node conversion resource
        /// <summary>
        /// Operation to update the Node Converter resource
        /// </summary>
        public static readonly Uri NodeConverterResourcePostOperationId = new Uri("metadata#post_nodeconverter", UriKind.Relative);

        /// <summary>
        /// Operation to update the Node resource
        /// </summary>
        public static readonly Uri NodeConvertPostOperationId = new Uri("metadata#post_nodeconverter", UriKind.Relative);

        /// <summary>
        /// Operation to load node from catalog
        /// </summary>
        public static readonly Uri LoadFromCatalogPostOperationId = new Uri("metadata#post_loadfromcatalog", UriKind.Relative);
        #endregion

        #region ESP pump operations
        /// <summary>
        /// Used with EspPumpsPersistentId. The response payload key is EspCatalogPumpsPayload.
        /// </summary>
        public static readonly Uri EspPumpsOperationPersistentId = new Uri("metadata#get_esppumps", UriKind.Relative);
        #endregion

        #endregion

        #region Well Calibration Operations

        /// <summary>
        /// Operation to send the well calibration
        /// </summary>
        public static readonly Uri WellCalibrationPostOperationId = new Uri("metadata#post_wellcalibration", UriKind.Relative);

        /// <summary>
        /// Operation to get the well calibration
        /// </summary>
        public static readonly Uri WellCalibrationGetOperationId = new Uri("metadata#get_wellcalibration", UriKind.Relative);

        /// <summary>
        /// Top level resource well calibration results
        /// </summary>
        public static readonly Uri WellCalibrationResultsId = new Uri("metadata#WellCalibrationResults_2017.1", UriKind.Relative);

        /// <summary>
        /// Operations performed on the well calibration results resource
        /// </summary>
        public static readonly Uri WellCalibrationResultsGetOperationId = new Uri("metadata#get_wellcalibrationresults", UriKind.Relative);

        #endregion

        #region Protocol specifics

        #region Relationship identification
        /// <summary>
        /// The URI of a particular resource (relative to the root of the certificated mSDL and web server)
        /// is not encoded as an attribute or value, but implicitly given as the subject of the triple where
        /// all other datum of the Hydra resource are encapsulated in the predicated object. For this reason, 
        /// the following stategy must be used to extract a URI:
        /// - Find a resource that has a predicated object that matches the one provided here 
        /// - From that match, extract the subject, which is the actual URI. 
        /// </summary>
        /// <param name="rootResource">The predicate to use for searching</param>
        /// <param name="resourceId">The ID of the resource to find</param>
        /// <param name="metadata">The metadata</param>
        /// <param name="status">A placeholder for errors</param>
        /// <returns>Null if not found or an error is encountered. In that case, both the status and the result becomes in an inconsistent state.</returns>
        internal static Uri GetResourceUrl([NotNull] Uri rootResource, [NotNull] Uri resourceId, [NotNull] IWebApiInternalMetadata metadata, [NotNull] IStatus status)
        {
            // Errors raised while collecting candidates go into this nested region, but a failed
            // single-match check is signalled on the outer status instead, so callers that inspect
            // only one of the two may miss an error.
            var nested = status.EnterNestedRegion("Get triple subject", "Given the predicate " + rootResource + ", extract the subject.");
            // Matches local metadata objects whose predicate is the root resource and whose value
            // is the resource ID. The subject of each match is the resource address, because the
            // address is never stored as a value of its own.
            var objectsMatchingSpecification = MetadataManipulator.GetPredicatedObjectsInLocalMetadata(
                rootResource.ToString(),
                resourceId.ToString(),
                metadata,
                nested);

            // Nothing found is not signalled as an error here; the method just returns null.
            // Callers cannot tell "not present" from "lookup failed" unless the nested region
            // recorded something.
            var foundSomething = objectsMatchingSpecification.Any();
            if (!foundSomething)
            {
                return null;
            }

            // filter out the subject(/persistentId) of the matching object
            // SingleOrDefault throws an exception if there is more than one matching object id, protecting us
            // from gathering URIs that match our criteria by accident.
            var subject = objectsMatchingSpecification.SingleOrDefault();
            if (subject == null)
            {
                status.SignalError("Unable to find matching metadata nodes for resource " + resourceId);
                return null;
            }

            // The subject value is parsed as an absolute URI. A relative or malformed subject
            // makes this constructor throw UriFormatException.
            return new Uri(subject.Value());
        }

        /// <summary>
        /// An operation is hold references to a method, like POST, PATCH, GET
        /// This, together with the link to the URI is the information that allows us get 
        /// back data. Also, we need to be prepared to receive multiple methods per URI, as described in
        /// the Hydra specification.
        /// </summary>
        /// <param name="resourceId">The resource to get method for</param>
        /// <param name="operationId">The operation to use</param>
        /// <param name="metadata">Metadata space to look in</param>
        /// <param name="status">Placeholder for errors</param>
        /// <returns>A method (GET, POST, PATCH) as a string.</returns>
        internal static string GetMethod([NotNull] Uri resourceId, [NotNull] Uri operationId, IWebApiInternalMetadata metadata, IStatus status)
        {
            // All errors from this lookup are signalled on the nested region, not on the status
            // passed in.
            var nested = status.EnterNestedRegion("Send http request", "Generic request to the server");

            // Collects every supported-operation object declared for the resource in the global
            // metadata. Hydra allows one resource to carry several operations, for example GET and
            // PATCH on the same address.
            var operation = MetadataManipulator.GetPredicatedObjectsInGlobalMetadata(
                    resourceId.ToString(),
                    HydraSupportedOperationPredicate,
                    metadata,
                    nested);

            // The operation ID is relative, for example "metadata#get_node", and it is compared
            // after being resolved against the metadata base URI, so the base URI must match the
            // one the server used. If two supported operations resolve to the same IRI,
            // SingleOrDefault throws instead of returning null.
            var httpOperationDefinition = operation.SingleOrDefault(((e) => e.Value() == MetadataManipulator.ToAbsoluteIRI(metadata.BaseUri, operationId)));
            if (httpOperationDefinition == null)
            {
                nested.SignalError("Unable to find the operation " + operationId + " associated with resource " + resourceId);
                return null;
            }

            // Reads the Hydra method predicate of the chosen operation definition. The result is a
            // string such as "GET", "POST", "PATCH" or "DELETE".
            var definitionMethods = MetadataManipulator.GetPredicatedObjectsInGlobalMetadata(
                    httpOperationDefinition,
                    HydraMethodPredicate,
                    metadata,
                    nested).ToList();

            // An operation must declare exactly one HTTP method. Zero methods, or several, both
            // return null with an error, so the caller never has to pick between methods.
            if (definitionMethods.Count() != 1)
            {
                nested.SignalError("The operation definition " + operationId + " does not contain a unique HTTP method");
                return null;
            }

            // Only a null or missing result from this method means failure; the returned string is
            // passed on exactly as written in the metadata.
            return definitionMethods.Single().Value();
        }
        #endregion
        #region RDF model types
        /// <summary>
        /// XML Schema datatype IRIs, compared as exact strings against the range values in the
        /// metadata.
        /// </summary>
        public const string StringType = "http://www.w3.org/2001/XMLSchema#string";
        public const string BooleanType = "http://www.w3.org/2001/XMLSchema#boolean";
        public const string DoubleType = "http://www.w3.org/2001/XMLSchema#double";
        public const string IntegerType = "http://www.w3.org/2001/XMLSchema#integer";
        public const string DateTimeType = "http://www.w3.org/2001/XMLSchema#dateTime";

        // SubClass
        public const string HydraSubClassPredicate = "http://www.w3.org/2000/01/rdf-schema#subClassOf";

        // Property
        public const string HydraPropertyPredicate = "http://www.w3.org/ns/hydra/core#property";
        /// <summary>
        /// Full IRIs are required here, because GetMethod passes these predicates straight to the
        /// global metadata lookup without resolving them against a base URI.
        /// </summary>
        public const string HydraSupportedPropertyPredicate = "http://www.w3.org/ns/hydra/core#supportedProperty";
        /// <summary>
        /// The capital "L" in "Link" denotes the Hydra class, not a property.
        /// </summary>
        public const string HydraLinkPredicate = "http://www.w3.org/ns/hydra/core#Link";

        // Hydra
        public const string HydraLabelPredicate = "http://www.w3.org/2000/01/rdf-schema#label";
        /// <summary>
        /// The title and description come from the Hydra namespace, while label and range come from
        /// RDF Schema.
        /// </summary>
        public const string HydraDescriptionPredicate = "http://www.w3.org/ns/hydra/core#description";
        /// <summary>
        /// RDF Schema range, which is where a property's datatype, such as the XML Schema IRIs
        /// above, is stated.
        /// </summary>
        public const string HydraRangePredicate = "http://www.w3.org/2000/01/rdf-schema#range";
        /// <summary>
        /// Hydra title carries the embedded original property name, while
        /// ActualPropertyNamePredicate gives the actual one.
        /// </summary>
        public const string HydraTitlePredicate = "http://www.w3.org/ns/hydra/core#title";
        /// <summary>
        /// rdf:type is kept in the Hydra group even though it is an RDF term.
        /// </summary>
        public const string HydraTypePredicate = "http://www.w3.org/1999/02/22-rdf-syntax-ns#type";
        /// <summary>
        /// GetMethod uses this predicate to list the operations of a resource.
        /// </summary>
        public const string HydraSupportedOperationPredicate = "http://www.w3.org/ns/hydra/core#supportedOperation";
        /// <summary>
        /// GetMethod requires exactly one value under this predicate for each operation.
        /// </summary>
        public const string HydraMethodPredicate = "http://www.w3.org/ns/hydra/core#method";
        /// <summary>
        /// OWL oneOf, used to read enumerated value lists.
        /// </summary>
        public const string HydraOneOfPredicate = "http://www.w3.org/2002/07/owl#oneOf";
        #endregion
        #region Known keys
        // Version
        public const string Version = "_2017.1";
        /// <summary>
        /// These suffixes match the version parts of the metadata IDs above, for example
        /// "IprPoints_2017.3".
        /// </summary>
        public const string Version_2017DotThree = "_2017.3";
        /// <summary>
        /// No resource ID above uses "_2018.1".
        /// </summary>
        public const string Version_2018 = "_2018.1";
        /// <summary>
        /// Matches the optimizer resources, for example "OptimizerRequestMessage_2019.2".
        /// </summary>
        public const string Version_2019DotTwo = "_2019.2";

        //Responses
        public const string SimulationSuccessful = "SimulationSuccess";

        /// <summary>
        /// JSON key read during simulation progress updates.
        /// </summary>
        public const string SimulationProgress = "Progress";


        /// <summary>
        /// The keyword payload key is "Parts" rather than a name containing "Keyword".
        /// </summary>
        public const string EngineKeywordsPayload = "Parts";
        /// <summary>
        /// The request message is offered under two keys; the X64 key is a separate field and not
        /// an alias.
        /// </summary>
        public const string RequestMessagePayload = "RequestMessage";
        /// <summary>
        /// Separate key from RequestMessagePayload.
        /// </summary>
        public const string RequestMessageX64Payload = "RequestMessageX64";

        /// <summary>
        /// Top-level array keys in the units response.
        /// </summary>
        public const string UnitsPayload = "Units";

        /// <summary>
        /// Unit systems collection key.
        /// </summary>
        public const string SystemsPayload = "Systems";

        /// <summary>
        /// Lookup table collection key.
        /// </summary>
        public const string LookupTablePayload = "LookupTable";

        /// <summary>
        /// Top-level key for the variables response.
        /// </summary>
        public const string VariablesPayload = "Variables";

        /// <summary>
        /// Top-level key for the measurements collection.
        /// </summary>
        public const string MeasurementsPayload = "Measurements";

        /// <summary>
        /// Top-level key for the ESP pump catalog response.
        /// </summary>
        public const string EspCatalogPumpsPayload = "EspPumps";

        /// <summary>
        /// Several constants share the value "Name" (KeywordFileName, UnitName, MeasurementName,
        /// Name), so they are interchangeable on the wire.
        /// </summary>
        public const string KeywordFileName = "Name";
        /// <summary>
        /// Key for the keyword file body.
        /// </summary>
        public const string KeywordFileBody = "Body";
        /// <summary>
        /// The key is the literal HTTP header name "Content-Type", used here as a JSON field.
        /// </summary>
        public const string KeywordFileContent = "Content-Type";

        /// <summary>
        /// Keys of the keyword info object.
        /// </summary>
        public const string KeywordInfoUid = "Uid";
        /// <summary>
        /// Engine keyword field of a keyword info object.
        /// </summary>
        public const string KeywordInfoEngineKeyword = "EngineKeyword";
        /// <summary>
        /// Same value as BranchName below.
        /// </summary>
        public const string KeywordInfoBranchName = "BranchName";
        /// <summary>
        /// Engine label field of a keyword info object.
        /// </summary>
        public const string KeywordInfoEngineLabel = "EngineLabel";
        /// <summary>
        /// Same value as InvolvedEntity further down.
        /// </summary>
        public const string KeywordInfoInvolvedEntity = "InvolvedEntity";
        /// <summary>
        /// The value ends in "PstContent" while the constant name says "Pst".
        /// </summary>
        public const string KeywordInfoWellCurvePstContent = "WellCurvesPstContent";
        /// <summary>
        /// Key "Content" for the keyword PST content.
        /// </summary>
        public const string KeywordInfoPstContent = "Content";

        //Metadata

        public const string DataType = "DataType";

        //JsonAPI standard directives
        public const string Id = "@id";
        public const string Type = "@type";

        /// <summary>
        /// Generic success flag key, separate from SimulationSuccessful.
        /// </summary>
        public const string Success = "Success";

        //Units

        public const string UnitDisplaySymbol = "DisplaySymbol";

        /// <summary>
        /// Keys of a unit entry. Offset and Scale define how the unit converts.
        /// </summary>
        public const string UnitSymbol = "Symbol";

        /// <summary>
        /// Same value as the other "Name" keys.
        /// </summary>
        public const string UnitName = "Name";

        /// <summary>
        /// Same value as MeasurementDescription.
        /// </summary>
        public const string UnitDescription = "Description";

        /// <summary>
        /// Conversion offset of a unit.
        /// </summary>
        public const string UnitOffset = "Offset";

        /// <summary>
        /// Conversion scale of a unit.
        /// </summary>
        public const string UnitScale = "Scale";

        /// <summary>
        /// Links a unit to its measurement information.
        /// </summary>
        public const string UnitMeasurementInfo = "MeasurementInfo";

        /// <summary>
        /// Long display name key.
        /// </summary>
        public const string LongName = "LongName";

        //Measurements
        public const string Measurement = "Measurement";

        /// <summary>
        /// Keys of a measurement entry.
        /// </summary>
        public const string MeasurementName = "Name";

        /// <summary>
        /// Measurement description key.
        /// </summary>
        public const string MeasurementDescription = "Description";

        /// <summary>
        /// Same value as UnitsPayload.
        /// </summary>
        public const string MeasurementUnits = "Units";

        /// <summary>
        /// Key for user-defined units.
        /// </summary>
        public const string MeasurementCustomUnits = "CustomUnits";

        /// <summary>
        /// Key for the base measurement of a derived measurement.
        /// </summary>
        public const string MeasurementBaseMeasurement = "BaseMeasurement";

        /// <summary>
        /// Short display name key.
        /// </summary>
        public const string ShortName = "ShortName";

        /// <summary>
        /// Unit reference key.
        /// </summary>
        public const string Unit = "Unit";

        /// <summary>
        /// The constant is named System, which hides the System namespace inside this class; code
        /// here must write global::System to reach it.
        /// </summary>
        public const string System = "System";

        //EnginekeyWord

        public const string Branches = "Branches";

        /// <summary>
        /// Generic name key.
        /// </summary>
        public const string Name = "Name";

        //Variables

        public const string DisplayName = "DisplayName";

        /// <summary>
        /// Same wire value, "VariableType", as the VariableType constant.
        /// </summary>
        public const string SensitivityType = "VariableType";


        //EspPumps
        public const string ManufacturerName = "ManufacturerName";
        /// <summary>
        /// ESP pump catalog field keys.
        /// </summary>
        public const string Series = "Series";
        /// <summary>
        /// Diameter field of a catalog pump.
        /// </summary>
        public const string Diameter = "Diameter";

        /// <summary>
        /// The minimum and maximum flow rate fields bound a pump's operating range.
        /// </summary>
        public const string MinFlowrate = "MinFlowrate";

        /// <summary>
        /// Upper flow rate bound.
        /// </summary>
        public const string MaxFlowrate = "MaxFlowrate";

        /// <summary>
        /// Frequency field of a catalog pump.
        /// </summary>
        public const string Frequency = "Frequency";

        /// <summary>
        /// Base stage field of a catalog pump.
        /// </summary>
        public const string BaseStage = "BaseStage";

        /// <summary>
        /// Recommendation flag of a catalog pump.
        /// </summary>
        public const string IsNotRecommended = "IsNotRecommended";

        /// <summary>
        /// Array of curve points. Each point uses the Flowrate, Head, Efficiency and Power keys.
        /// </summary>
        public const string CurvePoints = "CurvePoints";

        /// <summary>
        /// Point flow rate.
        /// </summary>
        public const string Flowrate = "Flowrate";

        /// <summary>
        /// Point head.
        /// </summary>
        public const string Head = "Head";

        /// <summary>
        /// Point efficiency.
        /// </summary>
        public const string Efficiency = "Efficiency";

        /// <summary>
        /// Point power.
        /// </summary>
        public const string Power = "Power";

        /// <summary>
        /// Parameters for Well Calibration
        /// </summary>
        public const string Parameters = "Parameters";

        /// <summary>
        /// Test Parameter Names
        /// </summary>
        public const string TestParameters = "TestParameterNames";

        /// <summary>
        /// Calibration Parameter Names
        /// </summary>
        public const string CalibrationParameters = "CalibrationParameterNames";

        /// <summary>
        /// Test Data for Well Calibration
        /// </summary>
        public const string TestData = "TestData";

        /// <summary>
        /// Object Id for Calibration Test Data
        /// </summary>
        public const string TestObjectId = "TestObjectId";

        /// <summary>
        /// Date for Calibration Test Data
        /// </summary>
        public const string Date = "Date";

        /// <summary>
        /// Is active or not for Calibration Test Data
        /// </summary>
        public const string IsActive = "IsActive";

        /// <summary>
        /// Comments for Calibration Test Data
        /// </summary>
        public const string Comments = "Comments";

        /// <summary>
        /// Initial value for Calibration Parameter
        /// </summary>
        public const string InitialValue = "InitialValue";

        /// <summary>
        /// Max value for Calibration Parameter
        /// </summary>
        public const string MaxValue = "MaxValue";

        /// <summary>
        /// Min value for Calibration Parameter
        /// </summary>
        public const string MinValue = "MinValue";

        /// <summary>
        /// Key for Calibration PArameter
        /// </summary>
        public const string ParameterKey = "ParameterKey";

        /// <summary>
        /// Double value for Calibration Parameter
        /// </summary>
        public const string DoubleValue = "DoubleValue";

        /// <summary>
        /// Calibrate per parameter
        /// </summary>
        public const string Calibrate = "Calibrate";

        /// <summary>
        /// Test Data Points 
        /// </summary>
        public const string TestDataPoints = "TestDataPoints";

        /// <summary>
        /// Parameter Factors
        /// </summary>
        public const string ParameterFactors = "ParameterFactors";

        /// <summary>
        /// Case Name
        /// </summary>
        public const string CaseName = "CaseName";

        /// <summary>
        /// Matching Quality
        /// </summary>
        public const string MatchingQuality = "MatchingQuality";

        /// <summary>
        /// Tuning Parameters
        /// </summary>
        public const string TuningParameters = "TuningParameters";

        /// <summary>
        /// Measured
        /// </summary>
        public const string Measured = "Measured";

        /// <summary>
        /// Original Model
        /// </summary>
        public const string OriginalModel = "OriginalModel";

        /// <summary>
        /// Original Model Difference
        /// </summary>
        public const string OriginalModelDiff = "OriginalModelDiff";

        /// <summary>
        /// Calibrated
        /// </summary>
        public const string Calibrated = "Calibrated";

        /// <summary>
        /// Calibrated Difference
        /// </summary>
        public const string CalibratedDiff = "CalibratedDiff";

        /// <summary>
        /// Normalized
        /// </summary>
        public const string Normalized = "Normalized";

        /// <summary>
        /// Normalized Difference
        /// </summary>
        public const string NormalizedDiff = "NormalizedDiff";

        /// <summary>
        /// Initial
        /// </summary>
        public const string Initial = "Initial";

        /// <summary>
        /// Optimized
        /// </summary>
        public const string Optimized = "Optimized";

        /// <summary>
        /// Optimized Difference
        /// </summary>
        public const string OptimizedDiff = "OptimizedDiff";

        /// <summary>
        /// Well Calibration Results
        /// </summary>
        public const string ProfileData = "ProfileData";

        /// <summary>
        /// Index
        /// </summary>
        public const string Index = "Index";

        /// <summary>
        /// Variable
        /// </summary>
        public const string Variable = "Variable";

        /// <summary>
        /// Involved Entity
        /// </summary>
        public const string InvolvedEntity = "InvolvedEntity";


        /// <summary>
        /// Keys used in results payloads.
        /// </summary>
        public const string Case = "Case";

        /// <summary>
        /// Result values collection key.
        /// </summary>
        public const string ResultValues = "ResultValues";

        /// <summary>
        /// Same value as SensitivityType.
        /// </summary>
        public const string VariableType = "VariableType";

        /// <summary>
        /// Results collection key.
        /// </summary>
        public const string Results = "Results";

        /// <summary>
        /// Plot results collection key.
        /// </summary>
        public const string PlotResults = "PlotResults";

        //Simulation Results

        public const string Equipment = "Equipment";

        /// <summary>
        /// Simulation results equipment keys.
        /// </summary>
        public const string BranchEquipments = "BranchEquipments";

        /// <summary>
        /// Cases collection key.
        /// </summary>
        public const string Cases = "Cases";

        /// <summary>
        /// Plot cases collection key.
        /// </summary>
        public const string PlotCases = "PlotCases";

        /// <summary>
        /// Simulation message fields: the sequence number orders the messages.
        /// </summary>
        public const string SimulationMessages = "SimulationMessages";

        /// <summary>
        /// Ordering key of a simulation message.
        /// </summary>
        public const string SequenceNumber = "SequenceNumber";

        /// <summary>
        /// Message text key.
        /// </summary>
        public const string Message = "Message";

        /// <summary>
        /// Message time key.
        /// </summary>
        public const string Time = "Time";

        /// <summary>
        /// Message type key.
        /// </summary>
        public const string MessageType = "MessageType";

        /// <summary>
        /// Boundary conditions collection key.
        /// </summary>
        public const string BoundaryConditions = "BoundaryConditions";

        // Sensitivity request
        public const string BranchNames = "BranchNames";

        // Node resource
        public const string BranchName = "BranchName";
        /// <summary>
        /// The engine branch name is separate from the BranchName key.
        /// </summary>
        public const string EngineBranchName = "EngineBranchName";
        /// <summary>
        /// Boundary node flag key.
        /// </summary>
        public const string BoundaryNode = "BoundaryNode";

        // Node
        public const string Operation = "Operation";

        /// <summary>
        /// Node boundary keys. Each ratio key, such as GOR, OGR and GLR, is its own field.
        /// </summary>
        public const string UsePQCurve = "UsePQCurve";

        /// <summary>
        /// Water ratio toggle.
        /// </summary>
        public const string UseWaterRatio = "UseWaterRatio";

        /// <summary>
        /// Gas ratio toggle.
        /// </summary>
        public const string UseGasRatio = "UseGasRatio";

        /// <summary>
        /// Boundary temperature key.
        /// </summary>
        public const string Temperature = "Temperature";

        /// <summary>
        /// Boundary pressure key.
        /// </summary>
        public const string Pressure = "Pressure";

        /// <summary>
        /// Gas rate key.
        /// </summary>
        public const string GasFlowRate = "GasFlowRate";

        /// <summary>
        /// Liquid rate key.
        /// </summary>
        public const string LiquidFlowRate = "LiquidFlowRate";

        /// <summary>
        /// Mass rate key.
        /// </summary>
        public const string MassFlowRate = "MassFlowRate";

        /// <summary>
        /// Ratio key.
        /// </summary>
        public const string GOR = "GOR";

        /// <summary>
        /// Ratio key.
        /// </summary>
        public const string OGR = "OGR";

        /// <summary>
        /// Ratio key.
        /// </summary>
        public const string GLR = "GLR"; // gas liquiid ratio

        /// <summary>
        /// Water cut key.
        /// </summary>
        public const string WaterCut = "WaterCut";

        /// <summary>
        /// Ratio key.
        /// </summary>
        public const string GWR = "GWR";

        /// <summary>
        /// Ratio key.
        /// </summary>
        public const string WGR = "WGR";

        /// <summary>
        /// Surface condition flag.
        /// </summary>
        public const string IsSurfaceCondition = "IsSurfaceCondition";

        /// <summary>
        /// Flow rate type key.
        /// </summary>
        public const string FlowRateType = "FlowRateType";

        /// <summary>
        /// Bottom completion flag.
        /// </summary>
        public const string IsBottomCompletion = "IsBottomCompletion";

        /// <summary>
        /// Key field.
        /// </summary>
        public const string LGR = "LGR"; // SURFACE_LIFT_GAS_RATE

        //Perforations

        public const string CompletionName = "CompletionName";

        /// <summary>
        /// Perforation and settings keys.
        /// </summary>
        public const string Values = "Values";

        /// <summary>
        /// Segmentation print flag.
        /// </summary>
        public const string PipeSegmentationPrintSegmentationResult = "PipeSegmentationPrintSegmentationResult";

        /// <summary>
        /// Global correlation toggle.
        /// </summary>
        public const string UseGlobalFlowCorrelations = "UseGlobalFlowCorrelations";

        /// <summary>
        /// Global toggles for heat transfer and corrosion.
        /// </summary>
        public const string UseGlobalHeatTransfer = "UseGlobalHeatTransfer";
        /// <summary>
        /// Corrosion toggle.
        /// </summary>
        public const string UseGlobalCorrosionModel = "UseGlobalCorrosionModel";

        /// <summary>
        /// Segmentation length limit key.
        /// </summary>
        public const string PipeSegmentationMaxSegmentLength = "PipeSegmentationMaxSegmentLength";

        /// <summary>
        /// Reporting interval limit key.
        /// </summary>
        public const string PipeSegmentationMaxReportingInterval = "PipeSegmentationMaxReportingInterval";

        /// <summary>
        /// Emulsion inversion key.
        /// </summary>
        public const string MaxEmulsionInversionWaterCut = "MaxEmulsionInversionWaterCut";

        /// <summary>
        /// Pump speed factor key.
        /// </summary>
        public const string PumpSpeedFactor = "PumpSpeedFactor";

        // Sensitivity variables
        public const string SensitivityVariables = "SensitivityVariables";
        /// <summary>
        /// Calculated variables collection key.
        /// </summary>
        public const string CalculatedVariables = "CalculatedVariables";
        /// <summary>
        /// The value "WellCurvePerformancePwi" differs from the constant name.
        /// </summary>
        public const string WellCurvePwiVariable = "WellCurvePerformancePwi";

        // IPR points
        public const string HydraProperty = "HydraProperty";
        /// <summary>
        /// IPR point identifying keys.
        /// </summary>
        public const string BaseObject = "BaseObject";
        /// <summary>
        /// Property owner key.
        /// </summary>
        public const string PropertyOwner = "PropertyOwner";

        //GFA and elevation
        public const string Longitude = "Longitude";

        /// <summary>
        /// Coordinate key.
        /// </summary>
        public const string Latitude = "Latitude";

        /// <summary>
        /// Locations array key.
        /// </summary>
        public const string Locations = "Locations";

        /// <summary>
        /// Elevation value key.
        /// </summary>
        public const string Elevation = "Elevation";

        /// <summary>
        /// GFA value key.
        /// </summary>
        public const string GFA = "GFA";

        /// <summary>
        /// Conditions key.
        /// </summary>
        public const string Conditions = "Conditions";

        /// <summary>
        /// Node name key.
        /// </summary>
        public const string NodeName = "NodeName";
        #endregion
        #endregion
    }
}
