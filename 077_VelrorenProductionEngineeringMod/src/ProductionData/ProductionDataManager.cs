/*
 * Builds a JSON request naming the production-data properties of one well or of a whole network,
 * downloads a model-update JSON from the cloud, and writes the returned values into the workspace
 * model inside one transaction. The static Update picks well or network mode and creates an
 * instance through WellUpdater or NetworkUpdater. While RequestString is built, that instance
 * fills _allProperties and _handledPropertyGenerators. The instance Update then fetches the
 * response and passes it to SetUpdatedProperties, which matches each response entry to a request
 * property and records per-property outcomes in a status report. All generators share one
 * coordinator, whose collected messages are shown only after a successful commit.
 */
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Cloud;
using Velroren.Production.Engineering.Model.Cloud.ProductionData;
using Velroren.Production.Engineering.Model.Cloud.Utils;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Delfi;
using Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.DomainObjects;
using Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData.UpdateStatus;
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData
{
    public class ProductionDataManager
    {
        public string RequestString { get; private set; }

        private string ProdOpsStudyName { get; set; }

        /// <summary>
        /// Every requested property keyed by its Key; each starts as Missing and is flipped by
        /// matching response entries, so whatever remains Missing after applying is reported as
        /// missing.
        /// </summary>
        private readonly Dictionary<string, ProductionDataPropertyRequest> _allProperties = new Dictionary<string, ProductionDataPropertyRequest>();
        
        /// <summary>
        /// Generators that produced at least one property; only these get FinalizeUpdate after the
        /// response is applied.
        /// </summary>
        private readonly HashSet<BasePropertyGenerator> _handledPropertyGenerators = new HashSet<BasePropertyGenerator>();

        /// <summary>
        /// Maps a well equipment type to the generator that lists its properties; generators here
        /// are asked per well through GetProperties(well).
        /// </summary>
        private readonly Dictionary<Type, BasePropertyGenerator> _supportedWellItems;
        /// <summary>
        /// Surface generators are asked without a well through GetProperties(); Choke and
        /// HeatExchanger appear in both maps as separate generator instances sharing the same
        /// coordinator.
        /// </summary>
        private readonly Dictionary<Type, BasePropertyGenerator> _supportedSurfaceItems;

        private readonly ProductionDataCoordinator _coordinator;

        /// <summary>
        /// Private so that instances come only from WellUpdater or NetworkUpdater, which build
        /// RequestString right after construction.
        /// </summary>
        private ProductionDataManager()
        {
            _coordinator = new ProductionDataCoordinator();

            _supportedWellItems = new Dictionary<Type, BasePropertyGenerator>
            {
                {typeof(WellHead),         new WellProductionData(_coordinator)},
                {typeof(ESP),              new EspProductionData(_coordinator)},
                {typeof(PCP),              new PcpProductionData(_coordinator)},
                {typeof(GasLiftInjection), new GasliftInjectionProductionData(_coordinator)},
                {typeof(RodPump),          new RodPumpProductionData(_coordinator)},
                {typeof(Choke),            new ChokeProductionData(_coordinator)},
                {typeof(Perforation),      new CompletionProductionData(_coordinator)},
                {typeof(HeatExchanger),    new HeatExchangerProductionData(_coordinator)},
            };

            _supportedSurfaceItems = new Dictionary<Type, BasePropertyGenerator>
            {
                {typeof(Choke),            new ChokeProductionData(_coordinator)},
                {typeof(Source),           new SourceProductionData(_coordinator)},
                {typeof(Sink),             new SinkProductionData(_coordinator)},
                {typeof(Compressor),       new CompressorProductionData(_coordinator)},
                {typeof(GenericPump),      new GenericPumpProductionData(_coordinator)},
                {typeof(CheckValve),       new CheckValveProductionData(_coordinator)},
                {typeof(Model),            new ModelProductionData(_coordinator)},
                {typeof(HeatExchanger),    new HeatExchangerProductionData(_coordinator)},
            };
        }

        /// <summary>
        /// Builds the request for a single well; an entityId, when given, replaces the well name in
        /// the request.
        /// </summary>
        public static ProductionDataManager WellUpdater(WellHead well, string studyName, string entityId)
        {
            var result = new ProductionDataManager();
            result.RequestString = result.GetWellProperties(well, entityId);
            result.ProdOpsStudyName = studyName;
            return result;
        }

        public static ProductionDataManager NetworkUpdater(string studyName)
        {
            var result = new ProductionDataManager();
            result.RequestString = result.GetNetworkProperties();
            result.ProdOpsStudyName = studyName;
            return result;
        }

        /// <summary>
        /// Entry point for the web API: applies defaults, runs a well or network update and returns
        /// a report of property statuses, messages and new production log entries.
        /// </summary>
        [UsedByWebApi]
        public static UpdateProductionDataStatusReport Update(string modelType, string studyName, string modelUpdateUrl, string dataPartition, string token, string appKey, string entityId = null)
        {
            var status = new UpdateProductionDataStatusReport();

            if (string.IsNullOrEmpty(studyName))
            {
                // Default study name, so ResetProdOpsStudy always has a study to reset when called
                // through this path.
                studyName = "ProdOps Operational";
            }

            status.StudyName = studyName;

            if (string.IsNullOrEmpty(appKey))
            {
                appKey = DelfiServerService.GetAppKey();
            }

            var type = GetModelType(modelType);

            NuLogger.RegisterLogger(status);
            // The status report receives NuLogger output only while this block runs; the token
            // unregisters it on every exit, including the early return below.
            using (new DisposableToken(() => NuLogger.UnregisterLogger(status)))
            {
                // Snapshot of existing logs so only the entries added by this update are copied
                // into the report afterwards.
                var logsBefore = new HashSet<ProductionLogData>(WorkspaceDataRoot.Current.Model.ProductionDataLogs?.Logs ?? Enumerable.Empty<ProductionLogData>());
                if (type == WorkspaceType.Well)
                {
                    var criteria = new WellHeadAccessor.QueryCriteria() { IsTemplate = false };
                    var wells = WorkspaceDataRoot.Current.Model.DataSource.Query<WellHead>(criteria).ToList();
                    // Well mode needs exactly one non-template well, e.g. a workspace with zero or
                    // two wells logs the count and returns the report without any update.
                    if (wells.Count != 1)
                    {
                        var message = string.Format("Need exactly one well to update the production data. Found:{0}", wells.Count);
                        ContextCoreLogger.Error(message, "Production data update", LogCategories.Common);
                        NuLogger.Error(message, LogCategories.Cloud);
                        return status;
                    }

                    UpdateWell(wells.First(), dataPartition, token, appKey, modelUpdateUrl, studyName, status, entityId);
                }
                else
                {
                    UpdateNetwork(dataPartition, token, appKey, modelUpdateUrl, studyName, status);
                }
                status.Logs.AddRange(WorkspaceDataRoot.Current.Model.ProductionDataLogs?.Logs.Where(log => !logsBefore.Contains(log)) ?? Enumerable.Empty<ProductionLogData>());
                return status;
            }
        } 

        /// <summary>
        /// Only "pipesim-network", compared case-insensitively, selects Network; null, empty or any
        /// other text falls back to Well.
        /// </summary>
        private static WorkspaceType GetModelType(string modelType)
        {
            var result = WorkspaceType.Well;
            if (!string.IsNullOrEmpty(modelType))
            {
                if (string.Equals(modelType, "pipesim-network", StringComparison.InvariantCultureIgnoreCase))
                    result = WorkspaceType.Network;
            }
            return result;
        }

        private static  void UpdateWell(WellHead well, string partitionId, string token, string appKey, string modelUpdateUrl, string proOpsStudyName, UpdateProductionDataStatusReport status, string entityId)
        {
            var updateManager = WellUpdater(well, proOpsStudyName, entityId);
            updateManager.Update(partitionId, token, appKey, modelUpdateUrl, status);
        }

        private static void UpdateNetwork(string partitionId, string token, string appKey, string modelUpdateUrl, string proOpsStudyName, UpdateProductionDataStatusReport status)
        {
            var updateManager = NetworkUpdater(proOpsStudyName);
            updateManager.Update(partitionId, token, appKey, modelUpdateUrl, status);
        }

        /// <summary>
        /// Convenience overload whose status report is created here and discarded, leaving the
        /// returned string as the only outcome.
        /// </summary>
        public string SetUpdatedProperties(string prodProperties)
        {
            return SetUpdatedProperties(prodProperties, new UpdateProductionDataStatusReport());
        }

        /// <summary>
        /// Returns an empty string on success, "No production data." when there is nothing to
        /// apply, or the exception message when applying fails.
        /// </summary>
        public string SetUpdatedProperties(string prodProperties, UpdateProductionDataStatusReport status)
        {
            if (string.IsNullOrWhiteSpace(prodProperties))
            {
                // Empty input still counts as success in the report; every request property is
                // then reported as missing.
                return ReportError(status);
            }

            // Model change notifications stay suspended for the whole apply, including the commit.
            using (WorkspaceDataRoot.Current.Model.SuspendAllChanges())
            {
                try
                {
                    // Tries a bare JSON array of properties first; if that throws, as it does for
                    // a JSON object, the wrapped response format is tried.
                    var response = DeserializeOldFormat(prodProperties) ?? DeserializeNewFormat(prodProperties);
                    if (response == null)
                    {
                        return ReportError(status);
                    }

                    var responseCopy = new ProductionDataResponse() { Properties = response.Properties };
                    if (!responseCopy.Properties.Any())
                    {
                        return ReportError(status);
                    }

                    using (var t = NuDataManager.NewTransaction())
                    {
                        // Null entries and entries carrying an Error are skipped entirely, so
                        // their request properties stay Missing.
                        foreach (var dataResponseProperty in responseCopy.Properties.Where(d => d != null && string.IsNullOrEmpty(d.Error)))
                        {
                            var dataProperty = GetDataPropertyRequest(dataResponseProperty);
                            if (dataProperty == null)
                            {
                                // Response entries with no matching request are kept in the report
                                // and later logged as unused.
                                status.UnusedResponseProperties.Add(dataResponseProperty);
                                continue;
                            }

                            // Applies the value through the request's own action in the shared
                            // transaction, then copies the response's status onto the request for
                            // reporting.
                            dataProperty.Action(dataResponseProperty, t);
                            dataProperty.UpdateStatus = dataResponseProperty.UpdatedStatus;
                        }

                        // Both reports read the UpdateStatus values set in the loop above, so they
                        // must run after it.
                        ReportMissingProperties(status);
                        ReportUpdateStatusForWebAPI(status);
                        // Study reset and generator finalization share the transaction with the
                        // property writes, so they are committed together with them.
                        ResetProdOpsStudy(t);

                        foreach (var generator in _handledPropertyGenerators)
                        {
                            generator.FinalizeUpdate(t);
                        }

                        t.Commit();

                        // Set only after Commit returns; an exception before this leaves the flag
                        // untouched and returns through the catch below.
                        status.Succeeded = true;
                    }

                    // Coordinator messages are displayed only after a successful commit.
                    _coordinator.DisplayMessages();

                    return String.Empty;
                }
                catch (Exception e)
                {
                    // Any failure inside the block is logged and its message returned instead of
                    // thrown.
                    ContextCoreLogger.Error("Update production data failed", e, "Operational data");
                    return e.Message;
                }
            }
        }

        /// <summary>
        /// Returns null only when the text is not a valid array; the caller then tries the other
        /// format.
        /// </summary>
        private static ProductionDataResponse DeserializeOldFormat(string prodProperties)
        {
            try
            {
                return new ProductionDataResponse() { Properties = JsonConvert.DeserializeObject<ProductionDataPropertyResponse[]>(prodProperties) };
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static ProductionDataResponse DeserializeNewFormat(string prodProperties)
        {
            try
            {
                return JsonConvert.DeserializeObject<ProductionDataResponse>(prodProperties);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Copies each request property into the web API report, converting its internal status
        /// with GetStatusType.
        /// </summary>
        private void ReportUpdateStatusForWebAPI(UpdateProductionDataStatusReport status)
        {
            foreach (var dataProperty in _allProperties.Values.Select(baseDataProperty => new ProductionDataProperty { Equipment = baseDataProperty.Equipment, PropertyName = baseDataProperty.Property, Type = baseDataProperty.Type, DisplayName = baseDataProperty.DisplayName, UpdateStatus = GetStatusType(baseDataProperty.UpdateStatus) }))
            {
                status.Properties.Add(dataProperty);
            }
        }

        /// <summary>
        /// Records the no-data warning both for display through the coordinator and in the report,
        /// and logs every request property as missing.
        /// </summary>
        private string ReportError(UpdateProductionDataStatusReport status)
        {
            _coordinator.AddContextWarningMessage("No production data.");
            status.Messages.Add(new ProductionDataUpdateMessage("No production data.", ProductionDataMessageTypes.Warning));
            status.Succeeded = true;
            ReportMissingProperties(status);
            return "No production data.";
        }

        /// <summary>
        /// Looks up the request by exact Key first; without a key match, an entry that is valid
        /// without an id is matched through MatchResponse.
        /// </summary>
        private ProductionDataPropertyRequest GetDataPropertyRequest(ProductionDataPropertyResponse response)
        {
            var key = response.Key;
            ProductionDataPropertyRequest result;
            if (_allProperties.TryGetValue(key, out result))
            {
                return result;
            }

            if (!response.IsValidWithoutId)
            {
                return null;
            }
            var kvps = _allProperties.Where(kvp => kvp.Value.MatchResponse(response)).ToList();
            if (!kvps.Any())
            {
                return null;
            }

            var dataProperty = kvps.First().Value;
            // With several candidates, the first in dictionary enumeration order wins and a
            // warning names the match count and the chosen key.
            if (kvps.Count > 1)
            {
                NuLogger.Warn($"Missing id for {response.Name}{response.Key}, found number of matches: {kvps.Count}, chose: {dataProperty.Key}");
            }

            return dataProperty;
        }

        /// <summary>
        /// Any status not listed below, including Missing itself, maps to Missing.
        /// </summary>
        private ProductionDataPropertyUpdateStatusTypes GetStatusType(UpdateStatusTypes status)
        {
            switch (status)
            {
                case UpdateStatusTypes.OutOfRange:
                    return ProductionDataPropertyUpdateStatusTypes.OutOfRange;
                case UpdateStatusTypes.CannotCommit:
                    return ProductionDataPropertyUpdateStatusTypes.CannotCommit;
                case UpdateStatusTypes.Updated:
                    return ProductionDataPropertyUpdateStatusTypes.Updated;
                default :
                    return ProductionDataPropertyUpdateStatusTypes.Missing;
            }
        }

        /// <summary>
        /// Only writes info logs; the report itself is not changed here.
        /// </summary>
        private void ReportMissingProperties(UpdateProductionDataStatusReport status)
        {
            foreach (var dataProperty in _allProperties.Values.Where(x => x.UpdateStatus == UpdateStatusTypes.Missing))
            {
                var message = $"Missing {dataProperty.Id}, {dataProperty.Type}, {dataProperty.Equipment}\\{dataProperty.DisplayName}";
                NuLogger.Info(message);
            }

            foreach (var unusedProperty in status.UnusedResponseProperties)
            {
                var message = $"Property in response not used: {unusedProperty.Id}, {unusedProperty.Type}, {unusedProperty.Name}\\{unusedProperty.Property.Name}";
                NuLogger.Info(message);
            }
        }

        /// <summary>
        /// Skipped when no study name is set; otherwise resets the named study within the caller's
        /// transaction.
        /// </summary>
        private void ResetProdOpsStudy(INuTransaction t)
        {
            if (string.IsNullOrEmpty(ProdOpsStudyName))
            {
                return;
            }

            var manager = new ProductionDataStudyManager(ProdOpsStudyName, t);
            manager.Reset();
        }

        /// <summary>
        /// Returns an empty string when no generator yields a property, which makes the instance
        /// Update stop before any download.
        /// </summary>
        private string GetWellProperties(WellHead well, string entityId)
        {
            var wellRequest = new ProductionDataWellRequest
            {
                Well = string.IsNullOrEmpty(entityId) ? well.Name : entityId,
                Properties = PopulateProperties(well).ToArray()
            };

            if (!wellRequest.Properties.Any())
            {
                return string.Empty;
            }

            // NetworkProperties stays null and is left out of the JSON because null values are
            // ignored when serializing.
            var requestStructure = new ProductionDataNetworkRequest { NetworkProperties = null };
            requestStructure.WellProperties = new[] { wellRequest };

            var settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            var result = JsonConvert.SerializeObject(requestStructure, settings);

            return result;
        }

        /// <summary>
        /// The network name is the project file name without extension, e.g. a project path ending
        /// in "Field.pips" gives "Field".
        /// </summary>
        private string GetNetworkProperties()
        {
            Model model = WorkspaceDataRoot.Current.Model;

            // Well requests are materialized first, so well properties enter _allProperties before
            // surface properties.
            var wellProperties = GetWellRequests().ToArray();
            var networkProperties = PopulateNetworkProperties().ToArray();

            var requestStructure = new ProductionDataNetworkRequest
            {
                Network = Path.GetFileNameWithoutExtension(model.ProjectFullPath),
                WellProperties = wellProperties,
                NetworkProperties = networkProperties
            };
            // Empty only when neither wells nor surface equipment yield any property.
            if (!requestStructure.WellProperties.Any() && !requestStructure.NetworkProperties.Any())
            {
                return string.Empty;
            }
            var settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            var result = JsonConvert.SerializeObject(requestStructure, settings);

            return result;
        }

        /// <summary>
        /// Both early returns only log an error; the status report keeps no message and
        /// SetUpdatedProperties is never reached.
        /// </summary>
        private void Update(string partitionId, string token, string appKey, string modelUpdateUrl, UpdateProductionDataStatusReport status)
        {
            if (string.IsNullOrEmpty(RequestString))
            {
                string message = "Did not find any property to update";
                NuLogger.Error(message, LogCategories.Cloud);
                return;
            }

            // Only the URL, token, app key and data partition come from the caller; the other
            // inputs are fixed to empty or false.
            var propertyUpdateInputHelper = new CloudLaunchInputData
            {
                ModelUpdateUrl = modelUpdateUrl,
                AccessToken = token,
                EntityId = string.Empty,
                AppKey = appKey,
                CallbackUrl = string.Empty,
                DataPartitionId = partitionId,
                ModelId = string.Empty,
                ExportAllWells = false
            };
            var modelDownloadHelper = new ModelDownloadUpload(propertyUpdateInputHelper, new CloudTokenService());
            var getModelUpdateResult = modelDownloadHelper.GetModelUpdateJSON();

            if (string.IsNullOrEmpty(getModelUpdateResult))
            {
                string message = "Failed to get any property for model update";
                NuLogger.Error(message, LogCategories.Cloud);
                return;
            }

            SetUpdatedProperties(getModelUpdateResult, status);
        }

        /// <summary>
        /// Lazy iterator: properties are registered in _allProperties only as the sequence is
        /// enumerated, so callers force it with ToArray.
        /// </summary>
        private IEnumerable<ProductionDataPropertyRequest> PopulateProperties(WellHead well)
        {
            foreach (var generator in _supportedWellItems)
            {
                var properties = generator.Value.GetProperties(well).ToList();
                if (properties.Any())
                {
                    // A generator counts as handled once it yields a property for any well.
                    _handledPropertyGenerators.Add(generator.Value);
                }

                foreach (var p in properties)
                {
                    AddDataProperty(p);
                    yield return p;
                }
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate Key, so two properties with the same key abort
        /// building the request.
        /// </summary>
        private void AddDataProperty(ProductionDataPropertyRequest dataProperty)
        {
            _allProperties.Add(dataProperty.Key, dataProperty);
            dataProperty.UpdateStatus = UpdateStatusTypes.Missing;
            LogWellPropertyMap(dataProperty);
        }

        /// <summary>
        /// Writes one debug line per registered property, only when detailed logging is enabled.
        /// </summary>
        private void LogWellPropertyMap(ProductionDataPropertyRequest dataProperty)
        {
            if (!IsDetailedLogEnabled())
                return;
            NuLogger.Debug($"Id: {dataProperty.Id}, property:{dataProperty.Property},  name: {dataProperty.Equipment}, type: {dataProperty.Type}");
        }

        /// <summary>
        /// Same registration pattern as PopulateProperties, but for surface equipment across the
        /// whole model.
        /// </summary>
        private IEnumerable<ProductionDataPropertyRequest> PopulateNetworkProperties()
        {
            foreach (var generator in _supportedSurfaceItems)
            {
                var properties = generator.Value.GetProperties().ToList();
                if (properties.Any())
                {
                    _handledPropertyGenerators.Add(generator.Value);
                }

                foreach (var p in properties)
                {
                    AddDataProperty(p);
                    yield return p;
                }
            }

        }

        /// <summary>
        /// Every non-template well is asked for properties; wells that yield none are left out of
        /// the request.
        /// </summary>
        private IEnumerable<ProductionDataWellRequest> GetWellRequests()
        {
            Model model = WorkspaceDataRoot.Current.Model;

            var query = new WellHeadAccessor.QueryCriteria() { IsTemplate = false };
            var allWells = model.DataSource.Query<WellHead>(query);
            foreach (var well in allWells)
            {
                var oneWellResult = new ProductionDataWellRequest
                {
                    Well = well.Name,
                    Properties = PopulateProperties(well).ToArray()
                };
                if (!oneWellResult.Properties.Any())
                {
                    continue;
                }
                yield return oneWellResult;
            }
        }

        /// <summary>
        /// Any non-whitespace value of the PIPESIM_LOG_HTTP_DETAILS environment variable turns
        /// detailed logging on.
        /// </summary>
        private static bool IsDetailedLogEnabled()
        {
            return !string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable("PIPESIM_LOG_HTTP_DETAILS"));
        }
    }
}
