// Other names that the system-performance writer files give their own types. Each name is
// joined to the one type that plays its role, read from how the files use it: the constructor a
// call gives, the members it reads, the base a class calls. One line per name.
// Branch collection (ISysPerformanceBranchCollection; AdvancedWellBranchCollection implements it).
global using SystemPerformanceBranchCollection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using SysPerformanceBranchCollection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using GeneratedBranchCollection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using BranchCollection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using SpBranches = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using TubingBranchCollection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using tsmf3sjr9ythhe6j8pnc2rp3ulalbaz = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using ISysPerfomanceBranchesCollection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using SysPerformanceBranches = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using SystemPerformanceBranches = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using SimulationBranchCollection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using IPerformanceBranches = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using IBranchCollection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using IBranchesCollection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using SpDataCollection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using WellBranches = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using FlowPathBranches = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using FlowPathsVoCollection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
global using IAdvancedWellBranchProvider = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ISysPerformanceBranchCollection;
// A branch seen through its interface, and the branch base (Branch).
global using ISystemPerformanceBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.ISysPerformanceBranch;
global using IAdvancedWellBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.ISysPerformanceBranch;
global using AdvancedWellBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch;
global using SysPerformanceBranchBase = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch;
global using NodeToNodeBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch;
global using StandardBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch;
global using SimulationBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch;
global using SpBranchInfo = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch;
global using IBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch;
global using WellBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch;
global using PerforationBottomNodeBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch;
// A branch between two nodes of a flow path, built with its flow direction (SystemPerformanceBranchBase).
global using SysPerfoBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.SystemPerformanceBranchBase;
global using SystemPerfBranchBase = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.SystemPerformanceBranchBase;
global using FlowingUnitBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.SystemPerformanceBranchBase;
global using FlowDirectionDependentBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.SystemPerformanceBranchBase;
global using JunctionNodeBasedSysBranchInfo = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.SystemPerformanceBranchBase;
global using WellStringPerformanceBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.SystemPerformanceBranchBase;
global using SystemBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.SystemPerformanceBranchBase;
global using SysPerformanceBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.SystemPerformanceBranchBase;
global using h4wns8qkkpzpjzog9nogjeezha9t = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.SystemPerformanceBranchBase;
global using z022h3he2_1vjd9z5fwo_093kee1x91ur = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.SystemPerformanceBranchBase;
global using SimulatableBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.SystemPerformanceBranchBase;
global using FlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch;
// Branch kinds by the constructor the callers give (the class with that constructor and role).
global using PressureNodeBranchInformation = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.StreamBranch;
global using WellBranchNodePoints = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.StreamBranch;
global using EspPressureNodeBranchInformation = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.UlsmWellTubingTopToEspBranch;
global using StraightFlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.PerforationBranch;
global using FromFcvToPerfStraightFlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.SlidingSleeveFcvBranchInfo;
global using ToPerfStraightFlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.DistPerfSegmentBranch;
global using TubingBottomBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.DistPerfSegmentBranch;
global using DistributedPerforationBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.DistPerfSegmentBranch;
global using PerforationJunctionBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.DistPerfSegmentBranch;
global using FromGasLiftValveToPerfStraightFlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.ChokeGlvPerforationBranch;
global using BothDownholeSeparatorFlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.WSJPerformanceBranch;
global using FromTubingBottomToPerfFlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.TubingFlowingUnitBranch;
global using GlvBranchDirection = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.TubingFlowingUnitBranch;
global using WsjWsa2Branch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.TubingFlowingUnitBranch;
global using FromSingAJunctionToPerfStraightFlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.BspPerfNodeBranch;
global using SlidingSleeveToSingJunctionFlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.StandardSinglePipeBranch;
global using BothSlidingSleevesFlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.StandardSinglePipeBranch;
global using ToTailTopStraightFlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.TubingToTailPipeBranch;
global using ToTubingBottomOrTailPipeStraightFlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.TubingBottomToSlidingSleeveBranch;
global using SlidingSleeveCbBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.TubingBottomToSlidingSleeveBranch;
global using SlidingSleeveBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.TubingBottomToSlidingSleeveBranch;
global using FromTubingBottomToFcvFlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.TailPipeBranchInfo;
global using FromFcvToSingAJunctionFlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.TailPipeBranchInfo;
global using FromTubingBottomToGasLiftValveFlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.DualStringGlvBranchDirection;
global using TubingBottomToSingFlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.MasterNodeTovirtualShortStringESPBranch;
global using EspBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.MasterNodeTovirtualShortStringESPBranch;
global using EspFlowEqualDiameter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.ToolstringTailPipeBranch;
global using FromTubingBottomToTailTopFlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.TubingBottomToTailPipeBranch;
global using ToSSStraightFlowPathBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.FcvBranch;
global using StraightFlowPathBranchToFlowPathNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.GasLiftValveBranch;
global using InvalidFlowPathBranchForEsp = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.EspSeparatorBranch;
global using ConcentricBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.ConcentricDownholeBranch;
global using fe1v6kb10rbkrh1t2gfkz3s93vt6u_9qi12hxs49qup7k8 = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.GasLiftValveToGasLiftValveBranch;
global using u658upace0vka6y34l1dj8x54p1y = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.SlidingSleeveToSlidingSleeveBranch;
// Flow path nodes of the branches (SteppedInflowFlowPathNode; with a perforation node: PerforationToTopNodeFlowPathNode).
global using JunctionNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
global using JunctionFlowPathNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
global using TubingNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
global using PerforationBottomPathNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
global using TubingJunctionFlowPathNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
global using PerfPathNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
global using IFlowPathNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
global using FlowJunctionNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
global using EquipmentConnectionNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
global using BranchJunctionNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
global using SysPerformanceNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
global using GenericPathNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
global using BranchFlowPathNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
global using TubingJunction = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
global using GroundLevel = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
global using FcvFlowPathNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
global using tjtfz4ceq_2hedte08ku = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
global using WSJPerforationNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.PerforationToTopNodeFlowPathNode;
global using PerforationJunction = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.PerforationToTopNodeFlowPathNode;
global using SplitTubingJunctionFlowPathNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.PerforationToTopNodeFlowPathNode;
// Boundary lines (BoundaryLine, the namespace's class of the same name; junction lines with no boundary pair: Flowline).
global using BoundaryLineBase = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine.BoundaryLine;
global using BranchBoundaryLine = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine.BoundaryLine;
global using SimulationBranchComponentBase = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine.BoundaryLine;
global using SimulationBoundaryTagFlowNodeBase = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine.BoundaryLine;
global using BoundaryLineWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine.BoundaryLine;
global using JunctionBoundaryLine = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine.Flowline;
global using PressureBoundaryLine = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine.Flowline;
global using PressureDropReportPressureOnly = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine.Flowline;
global using FluidSourceBoundary = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine.PerforationBoundaryLine;
global using StandardBoundaryLine = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine.WellStringBoundaryLine;
global using PressureDropReportHeatTransfer = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine.EspBoundaryLine;
// Branch types and junction segment types.
global using SystemBranchType = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SysPerformanceBranchTypes;
global using BranchType = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SysPerformanceBranchTypes;
global using WellBoreBranchType = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SysPerformanceBranchTypes;
global using SystemBranchKind = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SysPerformanceBranchTypes;
global using SystemPerformanceBranchType = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SysPerformanceBranchTypes;
global using ihpi2juehv457x5z = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SysPerformanceBranchTypes;
global using BranchLocationType = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.TubingJunctionSegmentTypes;
// Junction names (TubingJunctionHelper).
global using BranchHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.TubingJunctionHelper;
global using NamingHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.TubingJunctionHelper;
global using JunctionNodeHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.TubingJunctionHelper;
global using SystemPerformanceBranchHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.TubingJunctionHelper;
global using BranchNodeNameHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.TubingJunctionHelper;
global using JunctionNames = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.TubingJunctionHelper;
global using SystemPerformanceNames = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.TubingJunctionHelper;
global using BranchJunctionHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.TubingJunctionHelper;
global using FlowBranchHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.TubingJunctionHelper;
global using ModelHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.TubingJunctionHelper;
global using JunctionNodeNaming = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.TubingJunctionHelper;
global using iazevlumq8iwz1bo1e05322n1 = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.TubingJunctionHelper;
// Helpers and creators, by constructor and members.
global using IBranchNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.IConnectedBranchInfo;
global using IntraBranchesCommonNodeInfo = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.IConnectedBranchInfo;
global using IConnectedBranchesInfo = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.IConnectedBranchInfo;
global using ConnectedBranchesInfo = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BranchNode;
global using BranchInfo = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.ConxnAt3NodesHelper;
global using BranchFlowDirectionHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.ConxnAt3NodesHelper;
global using conxn7at3n3hexr6lbo_0vlt4v3pug7j9xslt3o = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.ConxnAt3NodesHelper;
global using SourceBoundaryPairProvider = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BranchCreators.TubingBottomNodeCreator;
global using NetworkBranchValidator = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.NetworkTopologyAnalyzer;
global using DualStringGlInfoImpl = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.DualGlvInfo;
global using SystemPerformanceResources = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.DualGlvInfo;
global using FlowDirectionUpdaterBase = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.Concentric.SysPerfBranchModelerAbstract;
global using InnerShorterThanOuter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.Concentric.ConcentricBranchFlow;
global using InnerLongerThanOuter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.Concentric.ConcentricFlowDirectionUpdater;
global using UnitSystem = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.DualFlowBranchHelper;
global using FlowPathUtility = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.DualFlowBranchHelper;
global using DistributedPerforationsNodeHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.DualFlowBranchHelper;
global using SystemPerformanceBranchResultProcessor = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.KeyEquipmentDataHelper;
global using SystemBranchCreator = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BranchCreators.FunctionalPipesSystemPerformanceBranchCreator;
global using BoundaryAndProfileCreator = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BranchCreators.GlivFcvBranchCreator;
global using MultipleTubingBranchCreator = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BranchCreators.BranchCreatorsHelper;
global using PerfBranchCreator = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BranchCreators.JunctionMapper;
global using BranchBranchCreator = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BranchCreators.JunctionMapper;
global using FlowPathCasingsCreator = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BranchCreators.SlidingSleeveGasLiftValveBranchCreator;
global using SystemPerformanceBranchInfoProvider = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ProfileCreator;
global using BranchList = System.Collections.Generic.List<Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch>;
global using FlowingNodePositionHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.FlowNodeHelper;
global using SimulationBranchNodeHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.FlowNodeHelper;
global using EspFcvBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.TubingFlowingUnitBranch;
global using Concentric_DistPerfSegmentFlowDirectionHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.Concentric.SysPerfBranchModelerAbstract;
global using Logs = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Language;
global using GlobalConstants = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SPConstants;
global using BranchTypesEnum = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.TubingJunctionSegmentTypes;
global using PressureNodeBranchDirectionFlowPathNodeTypeIsRelative = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BranchCreators.SlidingSleeveGasLiftValveBranchCreator;
global using SplitPerforationHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.PerforationBranch;
global using FluidExtensions = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.BaseFluidsWriter;
global using KeywordTags = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EngineKeywordTags;
global using BranchDescriptor = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.TubingBoundaryCoordinates;
global using NodeLocationType = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.TubingJunctionSegmentTypes;
global using SpOperationWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.NetworkSimulationInputWriter;
global using AdvancedWellProfileWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.r4lycfs_boabnjrwnc;
global using GasLiftValveBranchInformation = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.GasLiftValveBranch;
global using IUpwardAndDownwardBoundaryConditionsDataProvider = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.TubingFlowingUnitBranch;
global using x9u6zbaud73hu_e3vi85ekys_3 = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.SystemPerformanceBranch;
global using krcvn4r2mrreal6_uu_kqdp_kdhb686e9671yocsaw = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.TubingFlowingUnitBranch;
global using FusionBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.StandardSinglePipeBranch;
global using EngineKeyWord = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters.EngineKeyword;
global using SplitTerminatedBranchInfo = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.PerforationBranch;
// Other names that the operation writers give their own types. One line per name.
// The keyword converter factory of the operation input writer (GetKeywordConverter(item)).
global using KeywordConverterFactory = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.KeywordConverters.MultiphaseBoosterKeywordConverterFactory;
// The single branch input writer (new(operation, outputVariables, uidGenerator, ignoreInactive), GenerateSingleBranchInputLines).
global using SingleBranchInputWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.r4lycfs_boabnjrwnc;
// The fluid writers (new(operation, mainCodeItems, ignoreInactive), GenerateFullInputLines(fluid), GenerateUseFluidLines).
global using FluidInputWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.BaseFluidsWriter;
global using EngineFluidChemical = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.BaseFluidsWriter;
// The network input writers (new(operation, outputVariables, boundaries, ignoreInactive), GenerateNetworkSimulationInputLines, KeywordInfoMap).
global using NodeCollectionWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.NetworkSimulationInputWriter;
global using OutputWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.NetworkSimulationInputWriter;
// The fluid section writers (new(operation, workingDirectory, ignoreInactive), GenerateInputLines(model, fluids), RefrencedFiles).
global using AHJWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.FluidWriter;
global using SubModelHeaderWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.FluidWriter;
// The writers' shared lines (GetUnitSystemLine, WriteGeothermalOption, NewLine): BaseWriter.
global using EngineWriterHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.BaseWriter;
global using WellsWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.BaseWriter;
// The MD/TVD conversions along a trajectory (GetTVDFromMD, GetMDFromTVD, GetTVDFromMDString): TvdConverter.
global using TrajectoryDepthConverter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.TvdConverter;
global using TrajectoryCommon = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.TvdConverter;
global using WellPathUtility_Spatial = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.TvdConverter;
// The segment lines of a perforation between two flow path nodes (new(flowPath, node, nextNode, writer, surveys, visited, measuredData), GenerateSegmentLines).
global using FlowLineSegmentsWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.PerforationSegmentLinesGenerator;
// The pump writers of the well equipment (new(operation, mainCodeItems, [lines,] uidGenerator, keywordInfo, ignoreInactive), GenerateFullInputLines, RecombineGasAtWellHead).
global using PCPProfileLineGenerator = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.PcpFullInputWriter;
global using RodProfileLineGenerator = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.RodPumpWriter;
// The operations' sub code keyword book (AddSubCodeKeyword, AddTrackPressureLine, ...): OperationExtensions.
global using SubCodeKeywordHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.OperationExtensions;
global using OperationInputFileWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.OperationExtensions;
global using OperationInputHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.OperationExtensions;
global using SubCodesKeywordUpdater = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.OperationExtensions;
// The writers' shared lines under another name (CommentCharacter, GetUnitSystemLine, WriteGeothermalOption): BaseWriter.
global using KeywordWriterHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.BaseWriter;
// The operation input writer (new(operation, mainCodeItems, outputVariables, ignoreInactive), NumCases, GenerateNodalAnalysisInputLines).
global using OperationFileWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.r4lycfs_boabnjrwnc;
// The nodal analysis limits (new(limits), MaxRateValue, MaxRateMeasurement): NodalAnalysisLimitsHelper.
global using OperationLimitHelper = Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals.NodalAnalysisLimitsHelper;
global using VFPTableWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.r4lycfs_boabnjrwnc;
global using SingleBranchInputFormatWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.r4lycfs_boabnjrwnc;
global using OperationDataTransfer = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.r4lycfs_boabnjrwnc;
global using LimitsMaxRate = Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals.NodalAnalysisLimitsHelper;
// The logger's namespace, named by its last part (Logger.LogCategories).
global using Logger = Velroren.Production.Engineering.Model.Infrastructure.Logger;
// The single advanced well's profile, branch and boundary lines (new(dataProvider, uidGenerator), GetProfileLines, GetBranchLines, GetBoundaryLines).
global using PAT = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.ProfileCreator;
// The well's type (WellType), under the name the operation input writer gives it.
global using WellHepWellType = Velroren.Production.Engineering.Model.StandardDomain.WellType;
// The well optimizer's network writers: its fluid section (new(operation, workingDirectory, ignoreInactive), GenerateInputLines, RefrencedFiles),
// its network lines (new(operation, outputVariables, boundaries, ignoreInactive), GenerateNetworkSimulationInputLines, WellProfileLines)
// and the lines that name the model in its head (Append(model, sb, level)).
global using NetworkSimWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.FluidWriter;
global using NetworkOutputWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.NetworkSimulationInputWriter;
global using UnitsWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.ModelCommentWriter;
// The single branch input writer under the names the operation services give it (new(operation, [mainCodeItems,] outputVariables, ignoreInactive), GenerateSingleBranchInputLines(lines, includeEngineKeywords)).
global using QLRequestDataWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.r4lycfs_boabnjrwnc;
global using SingleBranchOperationWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.r4lycfs_boabnjrwnc;
global using RockFlowPowerWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.r4lycfs_boabnjrwnc;
global using WellCurvesOperationInputWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.r4lycfs_boabnjrwnc;
global using PipesimWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.r4lycfs_boabnjrwnc;
// The well calibration keyword writer (new(resultProvider, optKeywordProvider), ToKeywords, KeyCounter) and the operation lines (GenerateOperationLines(operation, out mainCodeItems, sensitivities)).
global using WellCalibrationWriterVisitor = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration.WellCalibrationKeywordWriter;
global using EngineInputInternalHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.OperationLinesGenerator;
// The model calibration operations' start (Initialize(operation): the flowline survey data of the calibration) and their single branch writer.
global using OperationValidator = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.GlobalSensitivitySurveyDataProvider;
global using DataComparisonWriter = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.r4lycfs_boabnjrwnc;
// The ESP design sub-operations: their result readers (the profile results of a pressure/temperature run; the operating point, inflow and outflow of a nodal run),
// their operation lines (GenerateOperationLinesFor...), the ESP node at pump depth (new(wellHead, espDescription, md)) and the nodal point at the pump (CreateNodalPointAtPump...).
global using IntakeRateESPDesignSubResultReader = Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.ESPDesignProfileResultCollector;
global using ESPDesignPumpPerformancePointsReader = Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.ESPDesignSystemResultCollector;
global using OperationLineGenerator = Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.ESPDesignSubOperationInputWriter;
global using FlowingBottomholePressureNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.ESPFlowPathNode;
global using NodalPointFlowPathNode = Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.PumpNodalPointFlowPathNode;
// The ESP design operation helper (CreateESPDescription..., SetupESPDesignOperationContext, InitializeEngineInstance): ESPDesignInitializer.
global using ESPDesignOperationHelper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.ESPDesignInitializer;
global using ESPDesignOperationEventArgsFactory = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.ESPDesignOperationEventArgs;
// The engine instance handed out for a run (lease.Engine, MarkAvailable): EngineInstanceItem.
global using EngineLease = Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.EngineInstanceItem;
// The engine instance that runs an ESP design sub-operation, as the sender of its output and finish events (Operation, Results).
global using ESPDesignOperationOutputData = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.OperationEngine;
// The tracker of the variables that a system performance run's results hold (ProcessProfile, ProcessScalarVariable, ProfileVariables, NodeVariables).
global using ResultVariableTracker = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance.SystemPerformanceRunCallback;
// The well curves operation service, as the builder of the optimizer's well curve keywords (SetOutputVars, GetKeywordsForOptimizer).
global using WellCurveKeywordsBuilder = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCurvesOperationService;
// The collector of the network input's branch, boundary and profile lines, branch by branch (new(allBranchLineWriters, hasAdvancedWells, processor, branches), Populate): BranchLineWriterHelper.
global using NetworkInputLineWriterDelegate = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.BranchLineWriterHelper;
