/*
 * Serves a well calibration operation to the web API and runs actions on it. It lists the
 * operation's sorted test data with encoded links, its test and calibration parameters, and its
 * supported branch equipment as terminators. It can also create test data, reset one test's
 * boundary condition, and publish results for a test. It reads the latest task execution of the
 * operation's study to build one result case per test, plus a "Normalized" case when any test
 * converged. Every public method reports problems on the status it is given and returns a failed
 * option carrying an HTTP status code. GetCalibrationResults stores the caller's units in a field,
 * and the unit and variable helpers read that field while the result rows are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using Velroren.Ocean.Units;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.WellCalibration;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Units;
using Velroren.Production.Engineering.WebApi.Stingray.Variables;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// Its only state is the units field, which each GetCalibrationResults call overwrites before
    /// it does anything else.
    /// </summary>
    public class WellCalibrationResponse : IWellCalibrationResponse
    {
        /// <summary>
        /// The units table that the unit-symbol and variable-correction helpers read. While it is
        /// null, those helpers return empty unit symbols and uncorrected variable info.
        /// </summary>
        private IUnitsMeasurements _unitsMeasurements;

        /// <summary>
        /// Builds one wrapper per test data, in the operation's sorted order. If a test's durable
        /// id can't be encoded, that test still gets a wrapper with a null link, so one bad id does
        /// not fail the whole list.
        /// </summary>
        public IFallibleOption<IEnumerable<WellCalibrationTestDataWrapperResource>> GetTestData(
            Model.StandardDomain.WellCalibrationOperation wellCalibrationOperation, 
            IUrlHelper urlHelper, 
            Model.StandardDomain.IDomainObjectMetadataProvider provider, 
            IStatus status)
        {
            // A missing operation is treated as a client error (BadRequest), not a server error.
            // Every public method here starts with this same check.
            if (wellCalibrationOperation == null)
            {
                status.SignalError("WellCalibration operation not found");
                return FallibleOption.Failed<IEnumerable<WellCalibrationTestDataWrapperResource>>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            var sortedTestData = wellCalibrationOperation.SortedTestData;
            // ToList runs the encoding now, while the URL helper and status of this request are in
            // hand, rather than when the caller later enumerates the result.
            var resourceList = sortedTestData.Select(td =>
            {
                var encodedId = IdentityEncoder.Encode(urlHelper, td.DurableId, provider, status);
                var linkToTestData = encodedId.IsSome ? encodedId.Value : null;
                return new WellCalibrationTestDataWrapperResource(td, linkToTestData);
            }).ToList();

            return FallibleOption.Some<IEnumerable<WellCalibrationTestDataWrapperResource>>(resourceList);
        }

        /// <summary>
        /// Returns two lists in one resource: the test parameters, which all carry a false
        /// calibrate flag, and the calibration parameters, which carry the flag stored in the
        /// operation's parameter provider.
        /// </summary>
        public IFallibleOption<WellCalibrationParametersResource> GetTestParameters(
            Model.StandardDomain.WellCalibrationOperation wellCalibrationOperation, 
            Model.StandardDomain.IDomainObjectMetadataProvider provider, 
            IStatus status)
        {
            if (wellCalibrationOperation == null)
            {
                status.SignalError("WellCalibration operation not found");
                return FallibleOption.Failed<WellCalibrationParametersResource>(new HttpResponseException(HttpStatusCode.BadRequest));
            }
            // Refresh runs before either list is read, so both lists come from the operation's
            // refreshed state and match each other.
            wellCalibrationOperation.Refresh();

            // Get test parameters only
            var testParameterResources = GetTestParameterResources(wellCalibrationOperation);

            // Get calibration parameters only
            var calibrationParameterResources = GetCalibrationParameterResources(wellCalibrationOperation);

            // Both arguments are lazy or eager sequences built by the private helpers. The
            // test-parameter sequence is only evaluated when the resource enumerates it.
            var resource = new WellCalibrationParametersResource(testParameterResources, calibrationParameterResources);

            return FallibleOption.Some(resource);
        }

        /// <summary>
        /// Asks the operation to create a new test data and returns it. Any exception from the
        /// domain becomes an InternalServerError failure rather than escaping to the controller.
        /// </summary>
        public IFallibleOption<Model.StandardDomain.WellCalibrationTestData> CreateTestData(
            Model.StandardDomain.WellCalibrationOperation operation,
            IStatus status)
        {
            if (operation == null)
            {
                status.SignalError("WellCalibration operation not found");
                return FallibleOption.Failed<Model.StandardDomain.WellCalibrationTestData>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            try
            {
                var newTestData = operation.CreateTestData();
                return FallibleOption.Some(newTestData);
            }
            catch (Exception ex)
            {
                // The exception and a readable message are both signalled, so the status keeps the
                // stack details as well as a line a user can read. The same pattern is used in
                // every catch block of this class.
                status.SignalException(ex);
                status.SignalError($"Failed to create test data: {ex.Message}");
                return FallibleOption.Failed<Model.StandardDomain.WellCalibrationTestData>(new HttpResponseException(HttpStatusCode.InternalServerError));
            }
        }

        /// <summary>
        /// Uses only the equipment list from the tuple the operation returns. Each piece of
        /// equipment becomes a name plus an encoded link, and the link is null when encoding fails.
        /// </summary>
        public IFallibleOption<IEnumerable<TerminatorInfo>> GetTerminators(
            Model.StandardDomain.WellCalibrationOperation operation,
            IUrlHelper urlHelper,
            Model.StandardDomain.IDomainObjectMetadataProvider provider,
            IStatus status)
        {
            if (operation == null)
            {
                status.SignalError("WellCalibration operation not found");
                return FallibleOption.Failed<IEnumerable<TerminatorInfo>>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            try
            {
                var (branchEquipments, _) = operation.GetSupportedBranchEquipments();
                
                var terminators = branchEquipments.Select(equipment =>
                {
                    var encodedId = IdentityEncoder.Encode(urlHelper, equipment.DurableId, provider, status);
                    return new TerminatorInfo
                    {
                        Name = equipment.Name,
                        Link = encodedId.IsSome ? encodedId.Value : null
                    };
                });

                return FallibleOption.Some<IEnumerable<TerminatorInfo>>(terminators);
            }
            catch (Exception ex)
            {
                status.SignalException(ex);
                status.SignalError($"Failed to get terminators: {ex.Message}");
                return FallibleOption.Failed<IEnumerable<TerminatorInfo>>(new HttpResponseException(HttpStatusCode.InternalServerError));
            }
        }

        /// <summary>
        /// Resets the boundary condition of one named test. It returns true once the reset ran
        /// without throwing.
        /// </summary>
        public IFallibleOption<bool> ResetBoundaryConditions(
            Model.StandardDomain.WellCalibrationOperation operation,
            string testName,
            IStatus status)
        {
            if (operation == null)
            {
                status.SignalError("WellCalibration operation not found");
                return FallibleOption.Failed<bool>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            // Names are compared with ordinal, case-sensitive equality. If two tests share a name,
            // the first one in sorted order is reset. An unknown name gives BadRequest, not
            // NotFound.
            var testData = operation.SortedTestData.FirstOrDefault(td => td.GetTestName() == testName);
            if (testData == null)
            {
                status.SignalError($"Test data '{testName}' not found in WellCalibration operation");
                return FallibleOption.Failed<bool>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            try
            {
                testData.ResetBoundaryCondition();
                return FallibleOption.Some(true);
            }
            catch (Exception ex)
            {
                status.SignalException(ex);
                status.SignalError($"Failed to reset boundary conditions: {ex.Message}");
                return FallibleOption.Failed<bool>(new HttpResponseException(HttpStatusCode.InternalServerError));
            }
        }

        public IFallibleOption<bool> PublishCalibration(
            Model.StandardDomain.WellCalibrationOperation operation,
            string testName,
            bool isNormalized,
            IStatus status)
        {
            if (operation == null)
            {
                status.SignalError("WellCalibration operation not found");
                return FallibleOption.Failed<bool>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            // Results live in the study's task executions, so an operation with no study cannot
            // have anything to publish.
            if (operation.Study == null)
            {
                status.SignalError("No study found for this operation");
                return FallibleOption.Failed<bool>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            // Check if there's simulation output by looking for task execution
            // First try to get the most recent task execution for this operation
            var taskExecution = operation.Study.TaskExecutions
                .LastOrDefault(te => te.ConfigurationReference == operation.DurableId.ToString());
            
            // A task execution matches when its ConfigurationReference equals the text of the
            // operation's durable id. LastOrDefault picks the last match in the study's order. No
            // match means the simulation has not been run for this operation.
            if (taskExecution == null)
            {
                status.SignalError("No simulation results found for this operation. Please run the simulation first.");
                return FallibleOption.Failed<bool>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            try
            {
                var resultManager = new WellCalibrationResultManagerSync(taskExecution);
                // Test names and values are only readable after the results have loaded, so this
                // wait must come before any read from the manager.
                resultManager.WaitForResultsToLoad();
                
                var allTestNames = resultManager.TestNames.ToList();
                // An execution without test names is reported with its id, so the empty run can be
                // traced. The manager is disposed before returning on this path.
                if (!allTestNames.Any())
                {
                    status.SignalError($"No test names found in results. TaskExecution ID: {taskExecution.Id}");
                    resultManager.Dispose();
                    return FallibleOption.Failed<bool>(new HttpResponseException(HttpStatusCode.BadRequest));
                }

                var publishResults = new WellCalibrationPublishResults(resultManager, operation);
                
                // For normalized tests, use the first test name in the results
                var testNameForPublish = isNormalized
                    ? (resultManager.TestNames.FirstOrDefault() ?? testName)
                    : testName;
                // For a normalized publish, the first test name in the results replaces the
                // caller's name, because the normalized values are taken from that test. For
                // example, results [A, B] with testName B and isNormalized true publish A. When
                // isNormalized is false, B is published.
                var success = publishResults.Publish(testNameForPublish, isNormalized);
                
                resultManager.Dispose();

                // A false result from Publish means the chosen test had nothing publishable, so it
                // is reported as a client-side BadRequest rather than a server error.
                if (!success)
                {
                    status.SignalError($"Failed to publish calibration results for test '{testNameForPublish}'. Ensure the test case has converged results.");
                    return FallibleOption.Failed<bool>(new HttpResponseException(HttpStatusCode.BadRequest));
                }
                return FallibleOption.Some(true);
            }
            catch (Exception ex)
            {
                status.SignalException(ex);
                status.SignalError($"Failed to publish calibration results: {ex.Message}");
                return FallibleOption.Failed<bool>(new HttpResponseException(HttpStatusCode.InternalServerError));
            }
        }

        /// <summary>
        /// Builds the results resource from the latest matching task execution. Each test in the
        /// results becomes one case with matching-quality rows, tuning-parameter rows and profile
        /// arrays. When any test converged, an extra "Normalized" case is appended after them.
        /// </summary>
        public IFallibleOption<WellCalibrationResultsResource> GetCalibrationResults(
            Model.StandardDomain.WellCalibrationOperation operation,
            IUrlHelper urlHelper,
            Model.StandardDomain.IDomainObjectMetadataProvider provider,
            IUnitsMeasurements unitsMeasurements,
            IStatus status)
        {
            // The units are stored before the null checks, because the row converters and
            // BuildNormalizedTuningParameterRowsFromAllCases read the field rather than taking the
            // units as a parameter.
            _unitsMeasurements = unitsMeasurements;

            if (operation == null)
            {
                status.SignalError("WellCalibration operation not found");
                return FallibleOption.Failed<WellCalibrationResultsResource>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            // Check if there's simulation output
            if (operation.Study == null)
            {
                status.SignalError("No study found for this operation");
                return FallibleOption.Failed<WellCalibrationResultsResource>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            // Get the most recent task execution for this operation
            var taskExecution = operation.Study.TaskExecutions
                .LastOrDefault(te => te.ConfigurationReference == operation.DurableId.ToString());

            if (taskExecution == null)
            {
                status.SignalError("No simulation results found for this operation. Please run the simulation first.");
                return FallibleOption.Failed<WellCalibrationResultsResource>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            try
            {
                // Create result manager
                var resultManager = new WellCalibrationResultManagerSync(taskExecution);
                // The builder below reads from this manager, so loading must finish before the
                // builder is created.
                resultManager.WaitForResultsToLoad();

                // Create builder for matching quality and tuning parameter data
                var builder = new WellCalibrationResultsBuilder(resultManager);
                var testNames = builder.GetTestNames().ToList();

                // No test names means the execution has no usable output, which is reported as
                // BadRequest.
                if (!testNames.Any())
                {
                    status.SignalError("No test results found");
                    resultManager.Dispose();
                    return FallibleOption.Failed<WellCalibrationResultsResource>(new HttpResponseException(HttpStatusCode.BadRequest));
                }

                // Build results for each test case
                var testCaseResults = new List<WellCalibrationCaseResultResource>();

                // Cases are added in the builder's test-name order. Each case is labelled with the
                // builder's display name rather than the raw test name.
                foreach (var testName in testNames)
                {
                    var matchingQualityData = builder.BuildMatchingQualityData(testName);
                    var tuningParameterData = builder.BuildTuningParameterData(testName);

                    // Convert matching quality data to resource format
                    var matchingQualityRows = matchingQualityData.Select(ConvertToMatchingQualityResource).ToList();

                    // Convert tuning parameter data to resource format
                    var tuningParameterRows = tuningParameterData.Select(ConvertToTuningParameterResource).ToList();

                    // Build profile data for charting (using ProfileResults extension point)
                    var profileResults = resultManager.GetProfileResults(testName);
                    // This is null when the test has no profile or no arrays, and the case
                    // resource then carries null profile data.
                    var profileData = BuildProfileData(profileResults);
                    var displayName = builder.GetDisplayName(testName);

                    var testCaseResult = new WellCalibrationCaseResultResource(
                        displayName,
                        matchingQualityRows,
                        tuningParameterRows,
                        profileData);

                    testCaseResults.Add(testCaseResult);
                }

                // Add normalized results as a separate case if available
                var convergedTestNames = resultManager.ConvergedTestNames().ToList();
                // The Normalized case is only added when at least one test converged. Its tuning
                // rows come from the converged tests alone, not from every test.
                if (convergedTestNames.Any())
                {
                    // Build normalized matching quality data (from all converged test cases)
                    var normalizedMatchingQualityRows = BuildNormalizedMatchingQualityRowsFromAllCases(resultManager, convergedTestNames, operation);
                    
                    // Build normalized tuning parameter data (from all converged test cases)
                    var normalizedTuningParameterRows = BuildNormalizedTuningParameterRowsFromAllCases(resultManager, convergedTestNames, operation);
                    
                    // Build profile data for normalized case (using ProfileResults extension point)
                    Dictionary<string, Dictionary<string, List<double>>> normalizedProfileData = null;
                    // The normalized arrays are taken from the first converged test's profile. The
                    // profile data stays null unless that profile reports normalized results.
                    var normalizedProfile = resultManager.GetProfileResults(convergedTestNames.First());
                    if (normalizedProfile != null && normalizedProfile.HasNormalizedResults)
                    {
                        normalizedProfileData = new Dictionary<string, Dictionary<string, List<double>>>
                        {
                            ["Normalized"] = ConvertArrayDimensionMap(normalizedProfile.NormalizedArrays)
                        };
                    }

                    // The case name "Normalized" is the same label that BuildProfileData uses for
                    // its normalized arrays key.
                    var normalizedResult = new WellCalibrationCaseResultResource(
                        "Normalized",
                        normalizedMatchingQualityRows,
                        normalizedTuningParameterRows,
                        normalizedProfileData);

                    testCaseResults.Add(normalizedResult);
                }

                // The manager is disposed only after every case has been read from it, including
                // the normalized profile.
                resultManager.Dispose();

                var resource = new WellCalibrationResultsResource(testCaseResults);
                return FallibleOption.Some(resource);
            }
            catch (Exception ex)
            {
                status.SignalException(ex);
                status.SignalError($"Failed to get calibration results: {ex.Message}");
                return FallibleOption.Failed<WellCalibrationResultsResource>(new HttpResponseException(HttpStatusCode.InternalServerError));
            }
        }

        /// <summary>
        /// Maps each applicable test parameter to an entry whose calibrate flag is always false.
        /// The Select is lazy and runs when the entries are enumerated.
        /// </summary>
        private IEnumerable<WellCalibrationParameterEntryResource> GetTestParameterResources(Model.StandardDomain.WellCalibrationOperation wellCalibrationOperation)
        {
            var applicableParameters = wellCalibrationOperation.ApplicableTestParameters();
            
            return applicableParameters.Select(p => new WellCalibrationParameterEntryResource(
                p.Name,
                p.ParameterKey,
                false, // Test parameters don't have calibration flags
                p.Measurement));
        }

        /// <summary>
        /// Wraps the flagged tuples built by GetCalibrationParametersWithFlags as parameter
        /// entries, one entry per tuple and in the same order.
        /// </summary>
        private IEnumerable<WellCalibrationParameterEntryResource> GetCalibrationParameterResources(Model.StandardDomain.WellCalibrationOperation wellCalibrationOperation)
        {
            var calibrationKeysWithFlags = GetCalibrationParametersWithFlags(wellCalibrationOperation);
            
            return calibrationKeysWithFlags.Select(p => new WellCalibrationParameterEntryResource(
                p.Name,
                p.ParameterKey,
                p.Calibrate,
                p.Measurement));
        }

        /// <summary>
        /// Pairs each applicable calibration parameter with the Calibrate flag of the provider's
        /// parameter for the same key. The list is filled eagerly, so the provider is queried once
        /// per parameter during this call.
        /// </summary>
        private IEnumerable<(string Name, string ParameterKey, bool Calibrate, string Measurement)> GetCalibrationParametersWithFlags(
            Model.StandardDomain.WellCalibrationOperation wellCalibrationOperation)
        {
            var applicableParameters = wellCalibrationOperation.ApplicableCalibrationParameters();
            var calibrationKeysWithFlags = new List<(string Name, string ParameterKey, bool Calibrate, string Measurement)>();

            foreach (var param in applicableParameters)
            {
                var calibrationParam = wellCalibrationOperation.WellCalibrationParameterProvider.GetCalibrationParameterFromKey(param.ParameterKey);
                calibrationKeysWithFlags.Add((param.Name, param.ParameterKey, calibrationParam.Calibrate, param.Measurement));
            }

            return calibrationKeysWithFlags;
        }

        /// <summary>
        /// Collapses three cases into null: no result set, no item for the name and type, and a NaN
        /// value. For example, a DoubleValue of NaN gives null, and 3.5 gives 3.5.
        /// </summary>
        private double? GetResultValue(WellCalibrationScalarResults results, string name, string itemType)
        {
            if (results == null)
                return null;

            var item = results[name, itemType];
            if (item == null)
                return null;

            var value = item.DoubleValue;
            return double.IsNaN(value) ? (double?)null : value;
        }

        private IEnumerable<WellCalibrationMatchingQualityRowResource> BuildNormalizedMatchingQualityRowsFromAllCases(
            IWellCalibrationResultManager resultManager,
            List<string> testNames,
            Model.StandardDomain.WellCalibrationOperation operation)
        {
            var rows = new List<WellCalibrationMatchingQualityRowResource>();

            // Normalized results are stored in WellCalibrationCaseResultResource with TestCaseName = "Normalized"
            // No need to add additional Original/Normalized rows here

            return rows;
        }

        /// <summary>
        /// Builds the Normalized case's tuning rows. The keys come from the first converged test
        /// only. If that test holds any non-NaN normalized value, its normalized values are used
        /// directly. Otherwise each key's optimized value is averaged across all converged tests.
        /// </summary>
        private IEnumerable<WellCalibrationTuningParameterRowResource> BuildNormalizedTuningParameterRowsFromAllCases(
            IWellCalibrationResultManager resultManager,
            List<string> testNames,
            Model.StandardDomain.WellCalibrationOperation operation)
        {
            var rows = new List<WellCalibrationTuningParameterRowResource>();

            if (!testNames.Any())
                return rows;

            var firstTestResults = resultManager[testNames.First()];
            if (firstTestResults == null)
                return rows;

            // This key list drives both branches below. A key that exists only in later tests
            // never produces a row.
            var availableKeys = firstTestResults.GetAvailableParameterKeys().ToList();

            // Check if normalized results exist
            var hasNormalized = availableKeys.Any(pk =>
            {
                var item = firstTestResults[pk, WellCalibrationResultConstants.Normalized];
                return item != null && !double.IsNaN(item.DoubleValue);
            });

            // The check passes if even one key has a normalized value. Keys without one are then
            // skipped rather than averaged.
            if (hasNormalized)
            {
                // Use normalized results directly
                foreach (var paramKey in availableKeys)
                {
                    
                    // Map numeric keys to names
                    var testParamPropertyName = paramKey;
                    // Keys found in the labels map are shown by their mapped name. Any other key
                    // is shown as it stands, and that name is also used for the variable lookup.
                    if (WellCalibrationResultConstants.ResultsConstantsLabelsMap.TryGetValue(paramKey, out var friendlyName))
                    {
                        testParamPropertyName = friendlyName;
                    }
                    
                    var normalizedValue = GetResultValue(firstTestResults, paramKey, WellCalibrationResultConstants.Normalized);
                    var measurement = GetMeasurementFromScalarItem(firstTestResults, paramKey);
                    var unitInfo = GetUnitDisplaySymbol(measurement);
                    var correctedVariableInfo = GetCorrectedVariableInfo(testParamPropertyName, measurement);
                    
                    // Keys with no normalized value in the first test get no row in this branch.
                    if (normalizedValue.HasValue)
                    {
                        // The normalized value fills both the optimized and the normalized
                        // columns. Initial and the differences are left null, since there is no
                        // single original model for the combined case.
                        var row = new WellCalibrationTuningParameterRowResource(
                            parameterName: testParamPropertyName,
                            unit: unitInfo,
                            initial: null,
                            optimized: normalizedValue,
                            optimizedDiff: null,
                            normalized: normalizedValue,
                            normalizedDiff: null,
                            variable: correctedVariableInfo);
                        rows.Add(row);
                    }
                }
            }
            else
            {
                // Calculate average of optimized results
                var paramSums = new Dictionary<string, double>();
                // Holds the display name for each key that received an average. It is read back
                // when the rows are built in the second loop.
                var paramKeyMap = new Dictionary<string, string>();
                // Holds the first measurement found for each key. It is kept separately because a
                // test may supply a measurement even when it has no optimized value.
                var paramMeasurements = new Dictionary<string, string>(); // Capture measurement from actual data
                
                foreach (var paramKey in availableKeys)
                {
                    // Only tests with a non-NaN optimized value count. For example, tests with
                    // values 2.0, 4.0 and NaN give a sum of 6.0 and a count of 2, so the average
                    // is 3.0.
                    double sum = 0;
                    int count = 0;
                    
                    foreach (var testName in testNames)
                    {
                        var results = resultManager[testName];
                        if (results != null)
                        {
                            var value = GetResultValue(results, paramKey, WellCalibrationResultConstants.Optimized);
                            if (value.HasValue)
                            {
                                sum += value.Value;
                                count++;
                            }
                            
                            // Capture measurement from actual scalar item if not already captured
                            if (!paramMeasurements.ContainsKey(paramKey))
                            {
                                // GetMeasurementFromScalarItem falls back to "Dimensionless" and
                                // never returns an empty string, so the first test with results
                                // fixes each key's measurement.
                                var measurement = GetMeasurementFromScalarItem(results, paramKey);
                                if (!string.IsNullOrEmpty(measurement))
                                {
                                    paramMeasurements[paramKey] = measurement;
                                }
                            }
                        }
                    }

                    // A key with no optimized value in any test gets no average and therefore no
                    // row.
                    if (count > 0)
                    {
                        paramSums[paramKey] = sum / count;
                        
                        // Map numeric keys to WellCalibrationTestParameterProperty names
                        var testParamPropertyName = paramKey;
                        if (WellCalibrationResultConstants.ResultsConstantsLabelsMap.TryGetValue(paramKey, out var friendlyName))
                        {
                            testParamPropertyName = friendlyName;
                        }
                        paramKeyMap[paramKey] = testParamPropertyName;
                    }
                }

                foreach (var kvp in paramSums)
                {
                    var paramKey = kvp.Key;
                    
                    // Get measurement from captured data
                    var measurement = paramMeasurements.TryGetValue(paramKey, out var measure) ? measure : string.Empty;
                    // A key with no captured measurement gets an empty unit symbol, and
                    // GetCorrectedVariableInfo then returns its variable info uncorrected.
                    var unitInfo = GetUnitDisplaySymbol(measurement);
                    var testParamPropertyName = paramKeyMap[paramKey];
                    var variableInfo = GetCorrectedVariableInfo(testParamPropertyName, measurement);
                    
                    // The average fills both the optimized and the normalized columns, as in the
                    // direct branch.
                    var row = new WellCalibrationTuningParameterRowResource(
                        parameterName: testParamPropertyName,
                        unit: unitInfo,
                        initial: null,
                        optimized: kvp.Value,
                        optimizedDiff: null,
                        normalized: kvp.Value,
                        normalizedDiff: null,
                        variable: variableInfo);
                    rows.Add(row);
                }
            }

            return rows;
        }

        /// <summary>
        /// Returns an empty string when there is no measurement or no units table. Otherwise it
        /// looks up the measurement's default unit and prefers that unit's display symbol from the
        /// units table. It then falls back to the unit's own display symbol, then its symbol. If no
        /// unit is found, or the lookup throws, the measurement name itself is returned.
        /// </summary>
        private string GetUnitDisplaySymbol(string measurement)
        {
            if (string.IsNullOrEmpty(measurement) || _unitsMeasurements == null)
                return string.Empty;

            try
            {
                // Get the default unit for this measurement type
                var defaultUnit = UnitHelpers.GetUnit(measurement);
                if (defaultUnit == null)
                    return measurement;

                // Try to get the display symbol from _unitsMeasurements
                if (_unitsMeasurements.UnitsBySymbol.TryGetValue(defaultUnit.Symbol, out var unitInfo))
                {
                    return unitInfo.DisplaySymbol ?? string.Empty;
                }

                // Fallback to unit's display symbol
                return defaultUnit.DisplaySymbol ?? defaultUnit.Symbol ?? string.Empty;
            }
            catch (Exception)
            {
                return measurement;
            }
        }

        /// <summary>
        /// Looks up the variable by its full display name first. If that fails, it retries with the
        /// first word dropped. A name with no space, or one starting with a space, gets no retry,
        /// and null is returned when both lookups miss.
        /// </summary>
        private VariableInfo GetVariableInfo(string displayName)
        {
            if (string.IsNullOrEmpty(displayName))
                return null;

            // First try to get the full display name, which already uses smart unit conversion
            var variableInfo = VariablesApiFacade.GetWellCalibrationVariableInfo(displayName);
            if (variableInfo != null)
                return variableInfo;

            // If that fails, try to remove just the first "Displayed Unit" part
            // e.g., "kPa Pressure Buildup Bottom Hole Pressure" -> "Pressure Buildup Bottom Hole Pressure"
            var firstSpaceIndex = displayName.IndexOf(' ');
            if (firstSpaceIndex > 0)
            {
                var variableName = displayName.Substring(firstSpaceIndex + 1);
                variableInfo = VariablesApiFacade.GetWellCalibrationVariableInfo(variableName);
                if (variableInfo != null)
                    return variableInfo;
            }

            return null;
        }

        /// <summary>
        /// Gets VariableInfo but corrects the measurement and unit to match the actual stored measurement type.
        /// This ensures consistency between scalar value display units and chart profile units.
        /// </summary>
        private VariableInfo GetCorrectedVariableInfo(string displayName, string actualMeasurement)
        {
            // The variable info found by name is returned unchanged whenever a correction cannot
            // be made: no actual measurement, no units table, a measurement that already matches,
            // or a measurement or unit missing from the table.
            var variableInfo = GetVariableInfo(displayName);
            if (variableInfo == null || string.IsNullOrEmpty(actualMeasurement))
                return variableInfo;
                
            if (_unitsMeasurements == null)
                return variableInfo;
            
            // If the variable's measurement already matches, no correction needed
            if (variableInfo.Measurement != null && variableInfo.Measurement.Name == actualMeasurement)
                return variableInfo;
            
            // Create a corrected VariableInfo with the actual measurement type
            // but preserve the variable's display name and variable type
            if (!_unitsMeasurements.MeasurementsByName.TryGetValue(actualMeasurement, out var actualMeasurementInfo))
                return variableInfo;
            
            // Find the unit for the actual measurement
            var defaultUnit = UnitHelpers.GetUnit(actualMeasurement);
            if (defaultUnit == null)
                return variableInfo;
            
            // A copy is made only when both the measurement and its default unit resolve in the
            // units table. The copy keeps the variable's identity fields and swaps in that
            // measurement and unit.
            if (!_unitsMeasurements.UnitsBySymbol.TryGetValue(defaultUnit.Symbol, out var actualUnitInfo))
                return variableInfo;
            
            // Create corrected VariableInfo with same name/type but correct measurement/unit
            return new VariableInfo
            {
                Id = variableInfo.Id,
                Name = variableInfo.Name,
                ShortName = variableInfo.ShortName,
                LongName = variableInfo.LongName,
                EngineName = variableInfo.EngineName,
                DataType = variableInfo.DataType,
                VariableType = variableInfo.VariableType,
                Measurement = actualMeasurementInfo,
                Unit = actualUnitInfo
            };
        }

        /// <summary>
        /// Adds a unit symbol and corrected variable info, both derived from the row's measurement,
        /// to the builder's matching-quality data. The measured, model and difference values are
        /// copied across unchanged.
        /// </summary>
        private WellCalibrationMatchingQualityRowResource ConvertToMatchingQualityResource(WellCalibrationMatchingQualityData data)
        {
            var unitInfo = GetUnitDisplaySymbol(data.Measurement);
            var variableInfo = GetCorrectedVariableInfo(data.Name, data.Measurement);

            return new WellCalibrationMatchingQualityRowResource(
                data.Name,
                unitInfo,
                measured: data.Measured,
                originalModel: data.OriginalModel,
                originalModelDiff: data.OriginalModelDiff,
                calibrated: data.Calibrated,
                calibratedDiff: data.CalibratedDiff,
                normalized: data.Normalized,
                normalizedDiff: data.NormalizedDiff,
                variable: variableInfo
            );
        }

        /// <summary>
        /// Reads the measurement from the first scalar item that has one, checking the original,
        /// optimized and normalized types in that order. It returns "Dimensionless" when none has a
        /// measurement.
        /// </summary>
        private static string GetMeasurementFromScalarItem(WellCalibrationScalarResults results, string paramKey)
        {
            // WellCalibrationTestParameterResult doesn't have Measurement,
            // so we need to get it from a scalar item (WellCalibrationScalarItemResult) which has it
            var types = new[] { WellCalibrationResultConstants.Original, WellCalibrationResultConstants.Optimized, WellCalibrationResultConstants.Normalized };
            foreach (var type in types)
            {
                var scalarItem = results[paramKey, type];
                if (scalarItem != null && !string.IsNullOrEmpty(scalarItem.Measurement))
                {
                    return scalarItem.Measurement;
                }
            }
            return "Dimensionless";
        }

        /// <summary>
        /// The tuning-parameter counterpart of ConvertToMatchingQualityResource. It adds a unit
        /// symbol and corrected variable info from the row's measurement, and copies the values
        /// unchanged.
        /// </summary>
        private WellCalibrationTuningParameterRowResource ConvertToTuningParameterResource(WellCalibrationTuningParameterData data)
        {
            var unitInfo = GetUnitDisplaySymbol(data.Measurement);
            var variableInfo = GetCorrectedVariableInfo(data.Name, data.Measurement);

            return new WellCalibrationTuningParameterRowResource(
                data.Name,
                unitInfo,
                initial: data.Initial,
                optimized: data.Optimized,
                optimizedDiff: data.OptimizedDiff,
                normalized: data.Normalized,
                normalizedDiff: data.NormalizedDiff,
                variable: variableInfo
            );
        }

        /// <summary>
        /// Maps raw OV array keys to the friendly names used in the profile data.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> OvKeyToFriendlyName =
            new System.Collections.Generic.Dictionary<string, string>
            {
                { "OV_Pressure", "Pressure" },
                { "OV_Temperature", "Temperature" },
                { "OV_Elevation", "Elevation" },
                { "OV_Measured_Depth", "MeasuredDepth" }
            };

        /// <summary>
        /// Groups a test's profile arrays under "Original", "Calibrated" (built from the optimized
        /// arrays) and "Normalized". Normalized arrays are added only when the profile reports
        /// normalized results.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<double>>> BuildProfileData(WellCalibrationProfileResults profileResults)
        {
            if (profileResults == null)
                return null;

            var dataDictionary = new Dictionary<string, Dictionary<string, List<double>>>();

            if (profileResults.OriginalArrays.Any())
                dataDictionary["Original"] =
                    ConvertArrayDimensionMap(profileResults.OriginalArrays);

            if (profileResults.OptimizedArrays.Any())
                dataDictionary["Calibrated"] =
                    ConvertArrayDimensionMap(profileResults.OptimizedArrays);

            if (profileResults.HasNormalizedResults && profileResults.NormalizedArrays.Any())
                dataDictionary["Normalized"] =
                    ConvertArrayDimensionMap(profileResults.NormalizedArrays);

            // Returns null instead of an empty dictionary, so a missing profile and a profile
            // without arrays look the same to the client.
            return dataDictionary.Any() ? dataDictionary : null;
        }

        /// <summary>
        /// Converts a case's raw arrays into a map keyed by friendly name; keys without a
        /// friendly name are kept as they are, and arrays without values are skipped.
        /// </summary>
        private static Dictionary<string, List<double>> ConvertArrayDimensionMap(
            IReadOnlyDictionary<string, Model.StandardDomain.ArrayDimension> arrays)
        {
            var result = new Dictionary<string, List<double>>();
            foreach (var kvp in arrays)
            {
                var ovKey = kvp.Key;
                var dimension = kvp.Value;
                
                // Entries with a null dimension or null values are skipped rather than sent as
                // empty series.
                if (dimension?.DoubleValues == null)
                    continue;

                // Keys without a mapped name are kept as they are.
                var friendlyName = OvKeyToFriendlyName.TryGetValue(ovKey, out var mapped) ? mapped : ovKey;
                // Indexer assignment is used instead of Add, so if two keys end up with the same
                // name, the later array replaces the earlier one rather than throwing. ToList
                // copies the values into a new list.
                result[friendlyName] = dimension.DoubleValues.ToList();
            }
            return result;
        }
    }
}
