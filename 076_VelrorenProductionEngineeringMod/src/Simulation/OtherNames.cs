// Other names that the simulation files give their own types. Each name is joined to the
// one type that plays its role, read from how the files use it. One line per name.
// The engine instance: OperationEngine is built with (EngineSettings, bool primeEngine,
// IEnginePathProviderService) and has the events, messages, Results, Operation, RunOperation,
// SetOperationLines, SetESPOperationLines, SetESPSpeed and StartEngineClient that the callers use.
global using PipesimEngine = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.OperationEngine;
global using PipesimEngineBase = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.OperationEngine;
global using EngineInstanceBase = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.OperationEngine;
global using EngineInstance = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.OperationEngine;
global using ManagedEngineInstance = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.OperationEngine;
global using kv26l7i8wbmpsm = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.OperationEngine;
// The equipment an engine call names by Name and Type: IEquipmentDescription.
global using EquipmentDescriptor = Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.IEquipmentDescription;
// The pool of idle engine instances of an ESP design (GetIdleEngineInstance, CreateEngineInstanceItem, AddToPool).
global using EngineFactory = Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.EngineInstancePool;
// The ESP design's engine instances (GetOrCrateEngineInstance, CreateAndInitializeEngineInstances, CreateNewResult).
global using EngineInstanceManager = Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.ESPDesignEngineFactory;
// The context of an ESP design sub-operation (SetupESPDesignOperationContext returns it).
global using OperationContext = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.ESPDesignContext;
// The engine input kept for an ESP design sub-operation: the EngineInput that ESPDesignInputGenerator builds.
global using ESPDesignEngineInput = Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.EngineInput;
// The ESP design's run actor (Create(service, logic, operation, settings, callbacks), AddDisposableToken, Cancel): ESPDesignOperationExecutor.
global using ESPDesignOperationRunAsyncActor = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.ESPDesignOperationExecutor;
// A main code with its sub codes (GetMainCode, AppendSubCodeKeyword, AddExtraLineBefore, ToKeyword): MainCodeKeyword.
global using fal1s51nawazaj4ild5yu = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.MainCodeKeyword;
global using KeywordBuilder = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.MainCodeKeyword;
global using KeywordSection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.MainCodeKeyword;
// The main codes in order, added by a collection initializer of sections and lists of sections: MainCodeCollection.
global using KeywordBlock = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.MainCodeCollection;
// The rate main code (AppendGas, AppendLiquid, AppendMass): RateKeyword.
global using FluidDensitySection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.RateKeyword;
// The plug-in main code (AppendPluginFileName, AppendName, AppendFunctionName, ...): PluginKeyword.
global using UserDllKeywordWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.PluginKeyword;
// The plot main code (AppendCasedata, AppendJobdata, AppendXycase): XyPlotMainCode.
global using PlotKeywordSection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.XyPlotMainCode;
// The case set main code (AppendAlpha, AppendBeta): CaseSetMainCode.
global using MulticaseKeywordSection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.CaseSetMainCode;
// The U-factor main code (AppendUFactor): UFactorMainCode.
global using UFactorSection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.UFactorMainCode;
// The optimised parameters' main code (new(KeyCounter, bool), AppendOpt, AppendHardcodeKeyword): WellCalibrationOptKeyword.
global using ParameterKeywordSection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.WellCalibrationOptKeyword;
// The literals a keyword converter writes with (LineSeparator): ILiteralsProvider.
global using IKeywordLiteralsProvider = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.ILiteralsProvider;
// What gives the keyword converter of a model item (GetKeywordConverter(ModelItem)): IKeywordConverterProvider.
global using IKeywordConverterFactory = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.IKeywordConverterProvider;
// The Seabed-independent parts of an operation's input writer (BaseWriter ctor, GenerateFullInputLines): OperationWriter.
global using uo_nv64rs8 = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.OperationWriter;
global using InputWriterBase = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.OperationWriter;
global using ModelItemInputWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.OperationWriter;
global using StandardDomainSimulationEngineWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.OperationWriter;
global using FullInputWriterBase = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.OperationWriter;
global using SingleWarningItemWriterBase = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.OperationWriter;
global using BaseOperationWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.OperationWriter;
// The writer of a whole operation's input (new(operation, mainCodeItems, outputVariables, ignoreInactive), GenerateSingleBranchInputLines).
global using OperationInputWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.r4lycfs_boabnjrwnc;
// The network input writer whose branch hooks (CanSkipBranchForOptimizer, ProcessBoundaryBranch, ...) the optimizer's writer overrides.
global using PredictionVectorWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.NetworkSimulationInputWriter;
// The status of an operation (BasicCalibrationModel.GetOperationStatus) that the calibration validators extend.
global using OperationValidatorBase = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.BasicCalibrationModel;
// Main code sections under other names: any section, the note (AppendMaincode, AppendLabel, AppendText), the match and U-factor codes.
global using MainCodeItem = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.MainCodeKeyword;
global using KeywordSectionCode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.MainCodeKeyword;
global using PushMainCodeLineItem = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.NoteMainCode;
global using DataTermSectionCode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.NoteMainCode;
global using OptimizeMainCodeItem = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.MatchMainCode;
global using OptionsMainCodeItem = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.UFactorMainCode;
global using ListSectionOptions = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.UFactorMainCode;
global using VcorrMainCodeItem = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.VcorrKeywordWriter;
global using HcorrMainCodeItem = Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.HcorrKeywordWriter;
// The data comparison's keyword converter (new(pluginServices), ToKeywords(operation)): DataComparisonKeywordsBuilder.
global using DataComparisonKeywordConverter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.DataComparisonKeywordsBuilder;
// The base of the single ESP design steps (new(operation, runner, settings), OnResults, OnResultsPending, RunOperationAsync).
global using EspDesignOperationBase = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.ESPDesignSingleOperationBase;
// The engine that runs one input file (new(settings, prime, pathProvider), RunOperation, events): OperationEngine.
global using SimulationEngine = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.OperationEngine;
// The key the engine instance pool compares its configuration by: EngineKey.
global using dup14ecsgtgk9di86ae7 = Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.EngineKey;
// The base of the completion writers (GenerateProfileLines(condition), MainCode, Perforation, AddSubCodeAndValue, ...): g1r94qq_d172o0n4.
global using PerforationContainerWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.CompletionWriter.g1r94qq_d172o0n4;
// The operation a completion writer is built for, named as the model's Operation elsewhere.
global using PetroleumOperation = Velroren.Production.Engineering.Model.StandardDomain.Operation;
// The writer of the advanced wells of a network (their profile, branch and boundary lines, and the non-well branches written with them).
global using NSBranchInputHandler = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformanceWriter;
global using NetworkWriterAdvancedWellHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformanceWriter;
// The equipment description of a model item that the result parsers wrap (new(INamedExtension)): EquipmentDescription.
global using NamedExtensionWrapper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.EquipmentDescription;
