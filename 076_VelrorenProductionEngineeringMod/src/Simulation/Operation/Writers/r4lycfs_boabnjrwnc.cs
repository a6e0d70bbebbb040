using JetBrains.Annotations;
using Newtonsoft.Json;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.KeywordConverters;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    /// <summary>
    ///     This class transforms an operation into an input file
    /// </summary>
    internal partial class r4lycfs_boabnjrwnc : uo_nv64rs8
    {
        /// <summary>
        ///     We never instantiate this class without an operation.
        /// </summary>
        public r4lycfs_boabnjrwnc(StandardDomain.Operation operation, IEnumerable<IOutputVariable> outputVariables, bool ignoreInactive)
            : this(operation, ReadOnlyDictionaryExtension.Empty<string, string>(), outputVariables, ignoreInactive)
        { }

        /// <summary>
        ///     We never instantiate this class without an operation.
        /// </summary>
        public r4lycfs_boabnjrwnc(StandardDomain.Operation operation, IEnumerable<IOutputVariable> outputVariables, EngineUIDGenerator engineUIDGenerator, bool ignoreInactive)
            : this(operation, ReadOnlyDictionaryExtension.Empty<string, string>(), outputVariables, ignoreInactive)
        {
            _engineUIDGenerator = engineUIDGenerator;
        }

        /// <summary>
        ///     We never instantiate this class without an operation.
        /// </summary>
        public r4lycfs_boabnjrwnc(StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, IEnumerable<IOutputVariable> outputVariables, bool ignoreInactive) : this(operation, mainCodeItems, outputVariables, new KeywordConverterFactory(), ignoreInactive)
        { }

        /// <summary>
        ///     Needed for constructing an input file generator which is not based on an Operation
        /// </summary>
        /// <param name="operation">Operation for the writer. Can be filled in later for a writer without an operation.</param>
        /// <param name="mainCodeItems">Items used to put in main code.</param>
        /// <param name="outputVariables">Items which specify which output variables are to be saved in the .out file.</param>
        /// <param name="keywordConverterFactory">A factory for creating key word converter.</param>
        public r4lycfs_boabnjrwnc(StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, IEnumerable<IOutputVariable> outputVariables, IKeywordConverterFactory keywordConverterFactory, bool ignoreInactive) : base(operation, mainCodeItems, ignoreInactive)
        {
            _desiredOutputs = outputVariables;
            _keywordConverterFactory = keywordConverterFactory;
        }

        private IWellTubingInfo _wellTubingInfoCache;
        private readonly IEnumerable<IOutputVariable> _desiredOutputs;
        private readonly IKeywordConverterFactory _keywordConverterFactory;
        private Action<StringBuilder> _additionalLinesWriter;

        /// <summary>
        /// Well and branch output line
        /// </summary>
        public IAdvancedWellWriterInfo AdvancedWellWriterInfo { get; private set; }

        public Dictionary<WellHead, Tuple<int, string>> WellProfileLines
        {
            get
            {
                return _wellProfileLines;
            }
        }

        /// <summary>
        /// Whether inactive non-injection wells may still be written
        /// </summary>
        public bool InactiveWelIsValid { get; set; } = false;
        /// <summary>
        ///     Some callers may want to output the Pipesim.Backup_Scenario function line.  This is possibly because this file
        ///     could be loaded/output in an interactive session and may find it convenient to have the old settings backed up <br />
        ///     Either way, we created a bit to control whether to write the old settings. The writer DOES NOT RESET THIS BIT
        ///     AFTER WRITING!
        /// </summary>
        public bool NeedToWritePipesimBuildLine { get; set; } = true;
        /// <summary>
        ///     False to output all the eng keywords, true to output only 'FRIEND PIPESIM' required keywords
        /// </summary>
        public bool OutputEngOnly { get; set; }
        /// <summary>
        /// To specify whether injection well, if this is specified, no need to rely on 
        /// WellHead.IsInjection. null means it's ignored
        /// </summary>
        public bool? IsBranchInjection { get; set; }
        private bool IsMultiBranch
        {
            get { return Operation is ModelCalibrationOperation; }
        }

        public int NumCases { get; set; }

        #region AdvancedWellWriterHandling

        /// <summary>
        /// Sets the well tubing information
        /// </summary>
        public void SetWellTubingInfo(IWellTubingInfo helper)
        {
            _wellTubingInfoCache = helper;
        }

        public void SetAdvancedWellWriterInfo(IAdvancedWellWriterInfo advancedWellWriterInfo)
        {
            this.AdvancedWellWriterInfo = advancedWellWriterInfo;
        }

        public IWellTubingInfo GetWellTubingInfo(Borehole bore)
        {
            return _wellTubingInfoCache = _wellTubingInfoCache ?? new WellStringTopBottomHelper(bore);
        }
        #endregion

        public bool IsActiveItem(NamedItem item)
        {
            var well = item as WellHead;

            //Branch path should be output in the following cases
            //1) if it's active whatever the well type
            //2) most of all wells hold a type but injection well types. So a typed well is 
            // equivalent to a well whose type is null. This means all typed active wells are 
            // accepted. 
            if (well==null||IsInjection(well))
            {
                return item.IsActive;
            }

            //3) It's possible that inactive well can be written. This happens only for non-injection wells
            // which have no inflow information.
            return item.IsActive || InactiveWelIsValid;
        }

        /// <summary>
        /// This is appended to the flow path if the consumer (such as res sim) is ok with and/or is
        /// expecting a user defined node
        /// </summary>
        /// <param name="node">The node to add</param>
        public void AddUserDefinedEquipmentNode(UserDefinedFlowPathNode node)
        {
            _userDefinedInFlowPath.Add(node);
        }


        private readonly HashSet<UserEquipmentEntryPoint> _userEquipmentModelEntryPoints = new HashSet<UserEquipmentEntryPoint>();
        private readonly StringBuilder _userNamedFluids = new StringBuilder();
        private readonly List<UserDefinedFlowPathNode> _userDefinedInFlowPath = new List<UserDefinedFlowPathNode>();
        private readonly Dictionary<double, Func<string>> _prodXYWriters = new Dictionary<double, Func<string>>();
        private readonly HashSet<Type> _profileOperationTypes = new HashSet<Type>
        {
            typeof(PressureTempProfileOperation),
            typeof(NodalAnalysisOperation)
        };
        private PipeKeywordWriter.KeywordWriterGasLiftTemperatureCorrection _gasLiftTemperatureCorrectionWriter = new PipeKeywordWriter.KeywordWriterGasLiftTemperatureCorrection();
        private readonly Dictionary<Type, Func<WellHead, StandardDomain.Operation, bool>> _gasLiftWellFilters = new Dictionary<Type, Func<WellHead, StandardDomain.Operation, bool>>
        {
            { typeof(GLDesignOperation), HasGasLiftInjection },
            { typeof(GLDipOperation), HasGasLiftInjection },
            { typeof(GLResponseOperation), HasGasLiftInjection },
            { typeof(GLDiagnosticsOperation), HasGasLiftDiagnosticsData }
        };
        private readonly Dictionary<Type, Func<WellHead, StandardDomain.Operation, bool>> _gasLiftWellAcceptors = new Dictionary<Type, Func<WellHead, StandardDomain.Operation, bool>>
        {
            { typeof(GLDesignOperation), (head, operation) => true },
            { typeof(GLDipOperation), (head, operation) => true },
            { typeof(GLResponseOperation), (head, operation) => true },
            { typeof(GLDiagnosticsOperation), (head, operation) => true }
        };
        private readonly Dictionary<WellHead, Tuple<int, string>> _wellProfileLines = new Dictionary<WellHead, Tuple<int, string>>();

        /// <summary>
        /// Generates the input lines for a single branch.
        /// The writer will not generate pipeline connectivity information and only use the branch passed in.
        /// </summary>
        /// <param name="operationLines">
        /// The string of Pipesim code which is specific to the type of Operation or the capabilities of the visual
        /// user can be passed via this string parameter. Example values which could be passed here: a single line
        /// similar to the Pipesim first line of a Pipesim input file taken from a saved Pipesim case. Or, an Op_File
        /// directive.
        /// </param>
        /// <param name="boundaries">Boundary conditions to use for the branch.</param>
        /// <param name="includeEngineKeywords">Whether to include engine keywords or not.</param>
        /// <returns>Pipesim Input file format contained within a string</returns>
        public string GenerateSingleBranchInputLines(string operationLines, bool includeEngineKeywords, Dictionary<NamedItem, IBoundaryPairExtension> boundaries)
        {
            boundaryConditions = boundaries;
            ApplyWellHeadBoundaryConditions(this.Operation, null, boundaries);
            return GenerateSingleBranchOperationLines(operationLines, null);
        }

        public string GenerateSingleBranchInputLines(string operationLines, bool includeEngineKeywords)
        {
            boundaryConditions = CollectBoundaryConditions(this.Operation, null, null);
            return GenerateSingleBranchOperationLines(operationLines, null);
        }

        /// <summary>
        /// Generates the input lines for a gas lift design model.
        /// </summary>
        public string GenerateSingleBranchInputLinesGLDesign(string operationLines, bool includeEngineKeywords, Action<List<NamedItem>> overridePathAction, Func<WellHead, FluidLink> DeepestInflowFunc, Action<Dictionary<NamedItem, IBoundaryPairExtension>> addBoundaryConditionsAction)
        {           
            boundaryConditions = CollectBoundaryConditions(this.Operation, DeepestInflowFunc, addBoundaryConditionsAction);
            return GenerateSingleBranchOperationLines(operationLines, overridePathAction);
        }

        /// <summary>
        ///     Generates the input lines for a single branch.
        ///     The writer will not generate pipeline connectivity information and only use the path/branch passed in.
        /// </summary>
        /// <param name="point">The point to gen input lines for.</param>
        /// <param name="operationLines">
        ///     The string of Pipesim code which is specific to the type of Operation or the capabilities of the visual
        ///     user can be passed via this string parameter. Example values which could be passed here: a single line similar
        ///     to the Pipesim first line of a Pipesim input file taken from a saved Pipesim case. Or, an Op_File directive.
        /// </param>
        /// <param name="includeEngineKeywords">Whether to include engine keywords or not.</param>
        /// <returns name="Input file">Pipesim Input file format contained within a string</returns>
        public string GenerateNodalAnalysisInputLines(MeasurementPoint point, string operationLines, bool includeEngineKeywords)
        {
            var operation = this.Operation as NodalAnalysisOperation;
            if (operation == null)
            {
                throw new InvalidDataException(Strings.NodalAnalysisOperationNotInputForInputLinesGeneration);
            }
            if (DataHelper.IsNullObject(operation.Producer))
            {
                throw new NullReferenceException(Strings.ProducerNotSpecified);
            }


            var path = GenerateActivePathFromProducerDeepestInflow(operation, this.Operation.Model.DefaultNetwork, point);

            this.boundaryConditions = CollectBoundaryConditions(operation, null, null);
            return this.GenerateSingleBranchInputLines(operation, operationLines, path);
        }

        /// <summary>
        /// Copy the files referenced by sub-writers to this writer's RefrencedFiles set.
        /// </summary>
        /// <param name="w">The writer to copy from.</param>
        private void CopyReferencedFiles(uo_nv64rs8 w)
        {
            foreach (var kvp in w.RefrencedFiles)
            {
                RefrencedFiles.Add(kvp);
            }
        }
        /// <summary>
        /// Conveniece method to check IsInjection with IsBranchInjection
        /// </summary>
        public bool IsInjection(WellHead well)
        {
            return IsBranchInjection ?? well.IsInjection;
        }
        /// <summary>
        ///      This method writes out the syntax for a single branch based on a group of NamedItems 
        /// </summary>
        /// <param name="path">The single branch specification.</param>
        /// <returns>Pipesim Input file format contained within a string</returns>
        public string GenerateSingleBranchInputLines(IDictionary<NamedItem, IBoundaryPairExtension> theBoundaryConditions, IEnumerable<NamedItem> path, string profileName, bool includeOpFile, string operationLines, bool includeBranchFluids, bool includeEngineKeywords, IEnumerable<MeasuredDataPoint> measuredDataPoints, ref HashSet<Fluid> usedFluidSet, AdvancedWellProfileLineProvider profileProvider)
        {
            boundaryConditions = theBoundaryConditions;            
            var ef = new StringBuilder(4096);

            string opFileName, branchPvt, branchLines;
            var branchNetwork = GenerateBranchLinesFromNamedItems(path, measuredDataPoints, ref usedFluidSet, out opFileName, out branchPvt, out branchLines, profileProvider);

            var fluidW = new BaseFluidsWriter(this.Operation, MainCodeItems, IgnoreInactive) {CurrentWorkingDirectory = CurrentWorkingDirectory};

            var fluidLines = new StringBuilder(2048);
            if (includeBranchFluids)
            {
                foreach (var f in usedFluidSet)
                {
                    fluidLines.Append(fluidW.GenerateFullInputLines(f));
                }
            }            

            CopyReferencedFiles(fluidW);
            var bfStr = fluidLines.ToString();            

            if (NeedToWritePipesimBuildLine)
            {
                ef.AppendFormat(Strings.Writer_PipesimBuildInfoLine, Helper.VersionInfo, DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString(), PipesimNamespace);
            }            

            ef.Append(Strings.Writer_StandaloneBranch)
                .Append(profileName)
                .AppendLine();
            ef.AppendLine(Strings.Writer_FormEngine);
            
            ef.AppendLine(GetUnitSystemLine(ModelUnitConverterFactory.CurrentUnitSystem, this.OutputEngOnly));
            ef.AppendLine(string.Format(Strings.Writer_CompositionFlagOption, this.Model.DefaultCompositionPPMethod.GetHashCode(), this.Model.DefaultCompositionTHMethod.GetHashCode()));

            if (!(Operation is NetworkSimOperation) && !(Operation is WellOptimizerOperation))
            {
                var useModelMultiphaseFit = this.Model.GetBoolOption(MatchingDataFittingPackage.ModelOptionName_UserModelMultiphaseFitCorrelation);
                if (useModelMultiphaseFit.HasValue && useModelMultiphaseFit.Value)
                {
                    ef.AppendLine(Strings.Writer_UserModelMultiphaseFitOption);
                }
                JsonOptionWriter.Append(this.Operation.Model, ef, this.NumCases);
                ef.Append(new OptionWriter(this.Operation).GetOptionLine());
                var efficiency = this.Operation.Model.GetDefaultOption(ModelOption.MULTIPHASE_PRESSURE_EFFICIENCY);
                if (efficiency.HasValue && !DataHelper.AlmostEqual(efficiency, 0.97222))
                {
                    ef.AppendFormat(Strings.Writer_MultiphaseEfficiency, efficiency);
                }
                ef.AppendLine();

                // let add Geothermal option
                var geothermalModel = (int)this.Operation.Model.GetDefaultOption(ModelOption.GeothermalModel, 0); /* Geothermal Model off */
                WriteGeothermalOption(ef, geothermalModel);
            }

            if (this.Model.DefaultErosionModel == ErosionModel.API14e)
            {
                ef.AppendLine(Strings.Writer_ErosionalVelocityConstant +
                              EnumHelper.EnumMemberValue(this.Model.DefaultErosionModel) +
                              " " +
                              EngineHelper.Format(Strings.MetricUnit_FullErosionConstant, Strings.Erosion_ErosionalVelocityConstant, this.Model.DefaultErosionalVelocityConstant, false, ""));
            }

            if (this.Model.ErosionLimits.IsValid())
            {
                ef.AppendLine();
                var l1 = EngineHelper.Format(Strings.MetricUnit_FullErosionConstant, Strings.Erosion_ErosionRatio, this.Model.ErosionLimits.Negligible, false, "");
                var l2 = EngineHelper.Format(Strings.MetricUnit_FullErosionConstant, Strings.Erosion_ErosionRatio, this.Model.ErosionLimits.Low, false, "");
                var l3 = EngineHelper.Format(Strings.MetricUnit_FullErosionConstant, Strings.Erosion_ErosionRatio, this.Model.ErosionLimits.Moderate, false, "");
                var l4 = EngineHelper.Format(Strings.MetricUnit_FullErosionConstant, Strings.Erosion_ErosionRatio, this.Model.ErosionLimits.High, false, "");
                var l = Strings.Erosion_ErosionRatioLimits + l1 + Strings.Erosion_Limits_Separator + l2 + Strings.Erosion_Limits_Separator + l3 + Strings.Erosion_Limits_Separator + l4 + Strings.Erosion_Limits_End;
                ef.AppendLine(l);
            }

            if (this.Operation.SupportsCorrosion && this.Operation.Model.CorrosionModel != CorrosionModel.None)
            {
                var w = new CorrosionModelWriter(this.Model, this.Model, true);
                var corrosionLines = w.Write();
                ef.Append(corrosionLines);
            }

            // add MAOP
            var maopWriter = new MAOPModelWriter(this.Model, this.Model, true);
            var maopLines = maopWriter.Write();
            ef.Append(maopLines);


            ef.AppendLine();
            ef.Append(Strings.Writer_Mainmodel);
            ef.AppendLine();

            // Pipesim operation can be set to attempt to load a .OP file. Use this to run the op.
            if (includeOpFile && !string.IsNullOrWhiteSpace(opFileName))
            {
                var operationLine = string.Format(Strings.Writer_OpFileSimulation, opFileName);
                ef.AppendLine(operationLine);
                ef.AppendLine();
            }
            AppendSingleBranchKeywords(includeOpFile, operationLines, ef);

            ef.AppendLine(Strings.Writer_EngineOpNetwork);
            ef.AppendLine(Strings.Writer_Pipesim_Fluids);
            ef.AppendLine(Strings.Writer_EngineOpNetwork);
            ef.AppendLine(bfStr);
            ef.AppendLine(branchPvt);
            if (!string.IsNullOrEmpty(branchLines))
            {
                ef.AppendLine(branchLines);
            }

            var plugingLines = GetPluginLines();
            foreach (var line in plugingLines)
            {
                if (!string.IsNullOrEmpty(line))
                {
                    ef.AppendLine(line);
                }
            }

            AppendAlhanatiEvaluationLines(ef);
            AppendModelSingleBranchKeywords(includeEngineKeywords, ef);
            ef.Append(branchNetwork);
            ef.AppendLine().AppendLine(Strings.Writer_EndEngineOpNetwork);
            return ef.ToString();
        }

        /// <summary>
        /// Appends the AD optimizer evaluation lines for single branch profile operations that use the Alhanati option.
        /// </summary>
        /// <param name="ef"></param>
        private void AppendAlhanatiEvaluationLines(StringBuilder ef)
        {
            HashSet<Type> operationsNotAllowedAD = new HashSet<Type>()
            {
                typeof(PressureTempProfileOperation),
                typeof(SystemAnalysisOperation),
                typeof(NodalAnalysisOperation),
                typeof(WellCurvesOperation),
            };

            if (operationsNotAllowedAD.Contains(Operation.GetType()))
            {
                SingleBranchOperation operation = Operation as SingleBranchOperation;
                if (operation!=null && operation.IsAlhanati)
                {
                    ef.AppendLine(@"OPTI METH=AD EVAL
ENDOPTI
");
                }
            }
        }

        /// <summary>
        /// Get the user plugin lines.
        /// </summary>
        private IEnumerable<string> GetPluginLines()
        {
            List<string> pluginLines = new List<string>();
            IPluginService pluginService = ServiceDirectory.GetService<IPluginService>();
            if (pluginService == null) return pluginLines;

            List<string> result = pluginService.ConfiguredEntryPoints.OfType<UserProfileEntryPoint>()
                .Select(r => r.Name.Substring(0, r.Name.Length >= 8 ? 8 : r.Name.Length).ToLower()).ToList();
            List<string> hasOptionPlugins = new List<string>();
            foreach (var entryPoint in pluginService.ConfiguredEntryPoints.OfType<UserProfileEntryPoint>().Where(x => x.LinkageInfo == LinkageInfo.UserProfile31 || x.LinkageInfo == LinkageInfo.UserProfile32))
            {
                string filename;
                if(entryPoint.IsSelected)
                {
                    filename = entryPoint.GetPluginFileName();
                    string nameOnly = GetSelectPluginFile(entryPoint, result);
                    result.Add(nameOnly);
                    pluginLines.Add(entryPoint.GenerateInputLines(nameOnly));
                    if (entryPoint.LinkageInfo == LinkageInfo.UserProfile31)
                    {
                        pluginLines.Add(entryPoint.GenerateUserProfileOptionInputLines(nameOnly));
                    }

                    //For one plugin file with several methods we only need the options to show once!
                    if (!hasOptionPlugins.Contains(filename))
                    {
                        hasOptionPlugins.Add(filename);
                        
                        var optionplugin =
                            pluginService.ConfiguredEntryPoints.OfType<UserProfileEntryPoint>().FirstOrDefault(
                                x => x.LinkageInfo == LinkageInfo.UserProfile33 && x.GetPluginFileName() == filename);

                        string pluginName = GetSelectPluginFile(optionplugin, result);
                        result.Add(pluginName);

                        if (optionplugin != null)
                        {
                            pluginLines.Add(optionplugin.GenerateInputLines(pluginName));
                        }                        
                    }
                }
            }

            return pluginLines;
        }


    }
}
