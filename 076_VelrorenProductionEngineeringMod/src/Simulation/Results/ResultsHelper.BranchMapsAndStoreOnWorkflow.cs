/*
 * Collects simulation output files into stored results and keeps per-operation branch lookup maps
 * for the results generator. StoreOnWorkflow checks its inputs, finds the task execution, gathers
 * the .case, .nwx and .pro files that share the input file's base name, adds visualization and VFP
 * table files for some operation types, and then creates one result inside an event scope and a
 * transaction. SetBranchEquipmentMap fills three maps keyed by operation id. The Get methods read
 * those maps only when no system performance case result is supplied, and read that result's own
 * maps otherwise.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using Infrastructure;
    using Infrastructure.Basics;
    using Infrastructure.Data;
    using Infrastructure.System;
    using Infrastructure.Transaction;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.CommonInterfaces;
    using Velroren.Production.Engineering.Model.StandardDomain.Extensions;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
    using Velroren.Production.Engineering.Model.StandardDomain.Units;


    #endregion

    /// <summary>
    /// Contains static helper methods to be used with the results generator.
    /// </summary>
    public static partial class ResultsHelper
    {
        #region Public Methods and Operators

        /// <summary>
        /// Adds additional elements to the toggle for the output tab
        /// </summary>
        /// <param name="operation">Workflow item for which toggle elements to be added</param>
        /// <returns>New toggle string</returns>
        private static string GetOutputTabStringForTask(IOperation operation)
        {
            // Checks run in this order and the first matching type wins, so an operation whose
            // type matches more than one check gets the string of the earliest one; any other type
            // gives an empty string.
            if (operation is NetworkSimOperation)
            {
                return CoreResourceStrings.TASK_OPERATION_NETWORK_SIMULATION_OUTPUT;
            }

            if (operation is NodalAnalysisOperation)
            {
                return CoreResourceStrings.TASK_OPERATION_NODAL_SIMULATION_OUTPUT;
            }

            if (operation is PressureTempProfileOperation)
            {
                return CoreResourceStrings.TASK_OPERATION_PT_PROFILE_GENERATION_OUTPUT;
            }

            if (operation is VFPTablesOperation)
            {
                return CoreResourceStrings.TASK_OPERATION_VFP_TABLES_EXPORT_OUTPUT;
            }

            if (operation is SystemAnalysisOperation)
            {
                return CoreResourceStrings.TASK_OPERATION_SYSTEM_ANALYSIS_OUTPUT;
            }

            if (operation is DataMatchingOperation)
            {
                return CoreResourceStrings.TASK_OPERATION_DATA_MACTHING_OUTPUT;
            }

            if (operation is DataComparisonOperation)
            {
                return CoreResourceStrings.TASK_OPERATION_DATA_COMPARISON_OUTPUT;
            }

            if (operation is WellCurvesOperation)
            {
                return CoreResourceStrings.TASK_OPERATION_INFLOWVECTOR_GENERATION_OUTPUT;
            }

            if (operation is SystemPerformanceOperation)
            {
                return CoreResourceStrings.TASK_OPERATION_SYSTEM_PERFORMANCE_RESULTS_OUTPUT;
            }

            return string.Empty;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Builds new entities through the result service from each source entity's id and type
        /// instead of reusing the source objects, so the output has the same count and order as the
        /// input; a null input list throws.
        /// </summary>
        internal static List<InvolvedEntity> CreateInvolvedEntityList(IResultService resultService, List<InvolvedEntity> involvedEntitiesList)
        {
            var clonedInvolvedEntities = new List<InvolvedEntity>(involvedEntitiesList.Count);
            involvedEntitiesList.ForEach(x => clonedInvolvedEntities.Add(resultService.CreateInvolvedEntity(x.EntityId, x.EntityType)));

            return clonedInvolvedEntities;
        }

        /// <summary>
        /// Looks up the text for a simulator error code in OceanMeasurementCache through GetOrAdd,
        /// with PipesimToOceanMeasurement supplying the value for a code that has no entry yet.
        /// </summary>
        internal static string PipesimToModelErrorString(int pipesimError)
        {
            return OceanMeasurementCache.GetOrAdd(pipesimError, PipesimMeasurements.PipesimToOceanMeasurement);
        }

        /// <summary>
        /// Replaces any maps already stored under the same operation id. The equipment map is
        /// rebuilt as a new dictionary with new filtered lists, so the caller's lists are not
        /// changed. The topology and info maps are stored as the same dictionary objects the caller
        /// passed in.
        /// </summary>
        public static void SetBranchEquipmentMap(object operationId, Dictionary<string, IList<INamedExtension>> branchEquipmentMap, Dictionary<string, Tuple<INamedExtension, INamedExtension>> branchTopologyMap, Dictionary<string, NetworkBranchInfoForResults> branchInfoMap)
        {
            Dictionary<string, IList<INamedExtension>> branchEquipmentMapForTask = new Dictionary<string, IList<INamedExtension>>();
            // The type test is exact, so only objects whose runtime type is CheckValve itself are
            // dropped, and subclasses stay in the list; for example, a branch holding a choke, a
            // CheckValve and a pipe keeps the choke and the pipe.
            foreach (KeyValuePair<string, IList<INamedExtension>> pipesimItemAndBranchNameEntry in branchEquipmentMap)
            {
                //Exclude the list of attached ccv for a branch from the equipment list because no need to display ccv status
                List<INamedExtension> equipmentsForBranchExceptCheckValve = pipesimItemAndBranchNameEntry.Value.Where(x => x.GetType() != typeof(CheckValve)).ToList();
                //Make the reverse lookup dictionary BranchName VS PSEClassAndName
                branchEquipmentMapForTask[pipesimItemAndBranchNameEntry.Key] = equipmentsForBranchExceptCheckValve;
            }
            // Keyed by operationId, which the Get methods below must pass with the same value (and
            // the same equality) to find these entries again.
            BranchEquipmentMaps[operationId] = branchEquipmentMapForTask;

            //Make the dictionary BranchName VS fromto
            BranchTopologyMaps[operationId] = branchTopologyMap;
            //Make the dictionary BranchName VS NetworkBranchInfoForResults
            BranchInfoMaps[operationId] = branchInfoMap;
        }

        /// <summary>
        /// A non-null case result takes priority and operationId is then ignored; otherwise the
        /// stored map for the id is returned.
        /// </summary>
        public static Dictionary<string, NetworkBranchInfoForResults> GetBranchInfoMap(object operationId, ISystemPerformanceCaseResult systemPerformanceCaseResult)
        {
            if (systemPerformanceCaseResult != null)
            {
                return systemPerformanceCaseResult.OperationBranchInfoMap;
            }
            Dictionary<string, NetworkBranchInfoForResults> networkBranchInfoMap;
            // The return value of TryGetValue is discarded, so the result depends on the out value
            // being left null when the id has no entry.
            BranchInfoMaps.TryGetValue(operationId, out networkBranchInfoMap);
            return networkBranchInfoMap;
        }
        /// <summary>
        /// Same priority as GetBranchInfoMap: the case result's map when one is given, else the map
        /// stored by SetBranchEquipmentMap, or null when the id was never stored.
        /// </summary>
        public static Dictionary<string, IList<INamedExtension>> GetBranchEquipmentMap(object operationId, ISystemPerformanceCaseResult systemPerformanceCaseResult)
        {
            if (systemPerformanceCaseResult != null)
            {
                return systemPerformanceCaseResult.OperationBranchEquipmentMap;
            }
            else
            {
                Dictionary<string, IList<INamedExtension>> branchEquipmentMap;
                if (BranchEquipmentMaps.TryGetValue(operationId, out branchEquipmentMap))
                {
                    return branchEquipmentMap;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns, per branch name, the pair stored as its topology; the case result's map wins
        /// over the stored one, and a missing id yields null.
        /// </summary>
        public static Dictionary<string, Tuple<INamedExtension, INamedExtension>> GetBranchTopologyMap(object operationId, ISystemPerformanceCaseResult systemPerformanceCaseResult)
        {
            if (systemPerformanceCaseResult != null)
            {
                return systemPerformanceCaseResult.OperationBranchTopologyMap;
            }
            else
            {
                Dictionary<string, Tuple<INamedExtension, INamedExtension>> branchTopologyMap;
                if (BranchTopologyMaps.TryGetValue(operationId, out branchTopologyMap))
                {
                    return branchTopologyMap;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the task execution the result was attached to, or null with errorString set. A
        /// null operation or a blank path gives InternalError, and a missing execution gives the
        /// results-not-created message. On success errorString stays null.
        /// </summary>
        internal static TaskExecution StoreOnWorkflow(IOperationExtension operation, string inputFilePath, ISystemPerformanceCaseResult systemPerformanceCaseResult, out string errorString)
        {
            errorString = null;
            // Checked before anything else, so no service is fetched and no file is read for
            // invalid input.
            if (operation == null || string.IsNullOrWhiteSpace(inputFilePath))
            {
                errorString = CoreResourceStrings.InternalError;
                return null;
            }

            InvolvedEntity involvedEntity = null;

            var resultService = NuSystem.GetService<IResultService>();

            // involved entity for results for simulation activity is the activity itself while for other cases it is the model
            if (operation.Context != null)
            {
                // When the operation has a Context the result is linked to that context; otherwise
                // it is linked to the operation's Model.
                involvedEntity = resultService.CreateInvolvedEntity(operation.Context);
            }
            else
            {
                involvedEntity = resultService.CreateInvolvedEntity(operation.Model);
            }
            // an execution was inserted to represent the result of the process
            TaskExecution execution = FindTaskExecution(operation);
            // Without an execution there is nothing to attach the result to, so the method stops
            // before touching any file.
            if (execution == null)
            {
                errorString = CoreResourceStrings.RunTimeError_ResultsNotCreatedPropertly;
                return null;
            }

            // generate the dataitems
            var dataItems = new List<DataItem>();

            // Every companion file is looked up next to the input file with the same base name;
            // for example, D:\work\Case1.inp leads to D:\work\Case1.case, D:\work\Case1.nwx and
            // D:\work\Case1.pro.
            var resultFileName = Path.GetFileNameWithoutExtension(inputFilePath);

            var directoryName = Path.GetDirectoryName(inputFilePath);

            //store case file data 
            var sourceCaseFilePath = string.Format("{0}{1}{2}.case", directoryName, Path.DirectorySeparatorChar, resultFileName);
            // A missing file is skipped without error, so the result may hold any subset of the
            // three input files, including none of them.
            if (File.Exists(sourceCaseFilePath))
            {
                // The data item is read from a temporary copy with the temp postfix, which is
                // overwritten if it exists and deleted once the stream is disposed, so the source
                // file itself is never opened here.
                var nwxFilePath = sourceCaseFilePath + NuConstants.TEMP_FILE_POSTFIX;
                File.Copy(sourceCaseFilePath, nwxFilePath, true);
                using (FileStream stream = new FileStream(nwxFilePath, FileMode.Open))
                {
                    var binDataItem = resultService.CreateBinaryDataItem(CoreResourceStrings.RunTimeError_CaseFileDataItemName, CoreResourceStrings.RunTimeError_BinaryDataType, ResultConstant.INPUT_FILE_HEADER_CASE, stream);
                    stream.Close();
                    dataItems.Add(binDataItem);
                }
                File.Delete(nwxFilePath);
            }

            //store nwx file data 
            var sourceNwxFilePath = string.Format("{0}{1}{2}.nwx", directoryName, Path.DirectorySeparatorChar, resultFileName);
            // Same copy, read and delete steps as for the .case file, with the NWX name and
            // header.
            if (File.Exists(sourceNwxFilePath))
            {
                var nwxFilePath = sourceNwxFilePath + NuConstants.TEMP_FILE_POSTFIX;
                File.Copy(sourceNwxFilePath, nwxFilePath, true);
                using (FileStream stream = new FileStream(nwxFilePath, FileMode.Open))
                {
                    var binDataItem = resultService.CreateBinaryDataItem(CoreResourceStrings.RunTimeError_NWXFileDataItemName, CoreResourceStrings.RunTimeError_BinaryDataType, ResultConstant.INPUT_FILE_HEADER_NWX, stream);
                    stream.Close();
                    dataItems.Add(binDataItem);
                }
                File.Delete(nwxFilePath);
            }

            //store pro file data 
            var sourceProFilePath = string.Format("{0}{1}{2}.pro", directoryName, Path.DirectorySeparatorChar, resultFileName);
            // Same copy, read and delete steps again, for the .pro file with its own name and
            // header.
            if (File.Exists(sourceProFilePath))
            {
                var proFilePath = sourceProFilePath + NuConstants.TEMP_FILE_POSTFIX;
                File.Copy(sourceProFilePath, proFilePath, true);
                using (FileStream stream = new FileStream(proFilePath, FileMode.Open))
                {
                    var binDataItem = resultService.CreateBinaryDataItem(CoreResourceStrings.RunTimeError_ProFileDataItemName, CoreResourceStrings.RunTimeError_BinaryDataType, ResultConstant.INPUT_FILE_HEADER_PRO, stream);
                    stream.Close();
                    dataItems.Add(binDataItem);
                }
                File.Delete(proFilePath);
            }

            // Plot and operation visualization files are added only for network simulation, VFP
            // table and system performance operations; each call gets 0 and an empty string array.
            if (operation is NetworkSimOperation || operation is VFPTablesOperation 
                || operation is SystemPerformanceOperation)
            {
                dataItems.AddRange(AddPlotVisualizationFiles(inputFilePath, resultService, 0, new string[0]));
                dataItems.AddRange(AddOperationVisualizationFiles(inputFilePath, resultService, 0, new string[0], operation));
            }
            // Runs after the shared files, so VFP data items come last in the list the result is
            // created from.
            if (operation is VFPTablesOperation)
            {
                PopulateVfpTableDataItem(execution, operation, directoryName, resultFileName, resultService, dataItems);
            }

            // The result and the case result notification happen inside one event scope and one
            // transaction, and Commit is reached only when both calls return without throwing.
            using (resultService.NewEventScope())
            {
                using (INuTransaction trans = NuDataManager.NewTransaction())
                {
                    Result simulatorResult = resultService.CreateResult(execution, RandomSubstitutions.ResourceManager.GetString("Result_MainResultsFilename"), RandomSubstitutions.ResourceManager.GetString("Result_MainResultsDescription"), null, string.Empty, new[] { involvedEntity }, dataItems, false, operation.GetType());
                    if (systemPerformanceCaseResult != null)
                    {
                        // Tells the system performance case result about the new result as its
                        // output summary; this happens only when a case result was passed in.
                        systemPerformanceCaseResult.ResultCreated(simulatorResult, execution, SystemPerformanceResultTypes.OutputSummary);
                    }
                    trans.Commit();
                }
            }
            return execution;
        }

        /// <summary>
        /// Only called from StoreOnWorkflow for VFP table operations, so the as-cast below gives a
        /// non-null value on that path. Appends the table file and, for REEF3T production tables
        /// with temperature, the temperature profile file.
        /// </summary>
        private static void PopulateVfpTableDataItem(TaskExecution execution, IOperationExtension operation, string directoryName, string resultFileName, IResultService resultService,
            List<DataItem> dataItems)
        {
            VFPTablesOperation vfpTablesOperation = operation as VFPTablesOperation;
            // Pads the table number to two digits: 7 becomes "07", while 12 stays "12".
            string numberForFile = vfpTablesOperation.TableNumber < 10 ? "0" : "";
            numberForFile += vfpTablesOperation.TableNumber.ToString();
            // The injection or production header code is chosen by GenerateInjectionTable and goes
            // into the .tpd file name.
            var fileTypeCode = vfpTablesOperation.GenerateInjectionTable ? ResultConstant.VFP_TABLE_HEADER_INJECTION : ResultConstant.VFP_TABLE_HEADER_PRODUCTION;
            var sourceVfpFilePath = string.Format("{0}{1}{2}.{3}.tpd", directoryName, Path.DirectorySeparatorChar, resultFileName, fileTypeCode, numberForFile);
            // Any table type other than REEF3T uses a .data file named with the padded table
            // number instead, for example Case1.07.data.
            if (vfpTablesOperation.TableType != ReservoirTableType.TableREEF3T)
            {
                sourceVfpFilePath = string.Format("{0}{1}{2}.{3}.data", directoryName, Path.DirectorySeparatorChar, resultFileName, numberForFile);
            }
            // The folder service is optional: when none is registered the file is still stored as
            // a data item, it just isn't copied to the VFP folder.
            var vfpFolderService = ServiceDirectory.GetService<IVfpFolderService>();
            if (File.Exists(sourceVfpFilePath))
            {
                if (vfpFolderService != null)
                {
                    // The last argument is true only for Eclipse tables; the copy goes under the
                    // execution's task name.
                    vfpFolderService.CopyFile(sourceVfpFilePath, execution.TaskName, vfpTablesOperation.TableType == ReservoirTableType.TableEclipse);
                }
                // Same temporary copy approach as in StoreOnWorkflow: read from a copy with the
                // postfix, then delete the copy after the stream is disposed.
                var vfpFilePath = sourceVfpFilePath + NuConstants.TEMP_FILE_POSTFIX;
                File.Copy(sourceVfpFilePath, vfpFilePath, true);
                using (FileStream stream = new FileStream(vfpFilePath, FileMode.Open))
                {
                    var vfpDataItem = resultService.CreateBinaryDataItem(ResultConstant.VFP_TABLE_FILE_DATAITEM_NAME, ResultConstant.VFP_TABLE_FILE_DATAITEM_TYPE, ResultConstant.VFP_TABLE_FILE_DATAITEM_HEADER, stream);
                    stream.Close();
                    dataItems.Add(vfpDataItem);
                }
                File.Delete(vfpFilePath);
            }
            // The temperature profile is gathered only for REEF3T tables that are production
            // tables and have IncludeTemperature set.
            if (vfpTablesOperation.TableType == ReservoirTableType.TableREEF3T && !vfpTablesOperation.GenerateInjectionTable && vfpTablesOperation.IncludeTemperature)
            {
                // For table number 7 this gives Case1.Profile07.prf next to the input file.
                var temperaturePath = string.Format("{0}{1}{2}.Profile{3}.prf", 
                    directoryName, Path.DirectorySeparatorChar, resultFileName, numberForFile);
                if (File.Exists(temperaturePath))
                {
                    if (vfpFolderService != null)
                    {
                        // Inside this branch the table type is REEF3T, so the Eclipse flag passed
                        // here is always false.
                        vfpFolderService.CopyFile(temperaturePath, execution.TaskName, vfpTablesOperation.TableType == ReservoirTableType.TableEclipse);
                    }
                    var tempFilePath = temperaturePath + NuConstants.TEMP_FILE_POSTFIX;
                    File.Copy(temperaturePath, tempFilePath, true);
                    using (FileStream stream = new FileStream(tempFilePath, FileMode.Open))
                    {
                        var temperatureDataItem = resultService.CreateBinaryDataItem(ResultConstant.REEF3T_TEMPERATURE_TBL_FILE_DATA_ITEM_NAME, ResultConstant.VFP_TABLE_FILE_DATAITEM_TYPE, ResultConstant.REEF3T_TEMPERATURE_TBL_FILE_DATA_ITEM_HEADER, stream);
                        stream.Close();
                        dataItems.Add(temperatureDataItem);
                    }
                    File.Delete(tempFilePath);
                }
            }
        }

        /// <summary>
        /// Returns true when the path has no directory part. Otherwise it builds the path with the
        /// same directory and base name and the extension from the constant, and returns true only
        /// when that file does not exist.
        /// </summary>
        private static bool CheckResultsPmcxFile(string filePath)
        {
            var fileDirectory = Path.GetDirectoryName(filePath);
            if (string.IsNullOrEmpty(fileDirectory))
            {
                return true;
            }
            var fileName = Path.GetFileNameWithoutExtension(filePath);
            var outputFile = Path.Combine(fileDirectory, fileName);
            outputFile = Path.ChangeExtension(outputFile, px0zpegxuxeqtubur4db);
            return !File.Exists(outputFile);
        }
        #endregion

    }
}
