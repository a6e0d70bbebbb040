/*
 * Models a system performance run for a single well: its sensitivity variables and cases, its
 * boundary conditions, and the keyword text built from them. Boundary conditions come from the
 * well's active perforations that lie on a flow path and from well strings that may have an outlet
 * condition. They can be rebuilt from scratch, adjusted in place, or written back into the well's
 * perforations, injectors, zones and stream outlets. Sensitivity cases are enumerated by
 * combination helpers, and whether results hold sensitivities is kept as a named boolean option.
 * Boolean properties are read and written through the implementation object behind the facade, and
 * the dictionary hooks expose them for generic get and set by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class SystemPerformanceOperation : Operation, INetworkOperation, ISystemPerformanceOperation
    {
        /// <summary>
        /// Cap on sensitivity variables in permuted mode, returned by MaxSensitivityVariables when
        /// IsPermutedSensitivity is true.
        /// </summary>
        public const int MaxPermutedSensVariables = 5;

        /// <summary>
        /// Cap on sensitivity variables in row-based mode; Initialize also creates exactly this
        /// many variables for a new operation.
        /// </summary>
        public const int MaxRowBasedSensVariables = 10;

        [ExcludeFromCodeCoverage]
        public class SystemPerformanceOperationCreateArgs : ICreateArgs
        {
            public string name { get; set; }
        }

        #region Implementation

        /// <summary>
        /// Both constructors only forward to the base; the second one passes a null facade
        /// accessor.
        /// </summary>
        internal SystemPerformanceOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
        {
        }

        internal SystemPerformanceOperation(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
        {
        }

        /// <summary>
        /// Casts the base Implementation to the system performance interface; an implementation of
        /// another type throws InvalidCastException here.
        /// </summary>
        private IImplSystemPerformanceOperation Impl
        {
            get { return (IImplSystemPerformanceOperation)Implementation; }
        }

        public static System.Type InterfaceType
        {
            get { return typeof(IImplSystemPerformanceOperation); }
        }

        #endregion

        #region Boolean properties

        #region Boolean PropertyName

        [Description("Use permuted cases for sensitivity")]
        public bool IsPermutedSensitivity
        {
            get { return Impl.IsPermutedSensitivity; }
            set
            {
                // Util.WriteAccess is called before the value changes, and the old value is
                // captured so OnBoolPropertyUpdated receives it after the write.
                Util.WriteAccess(this);
                var oldValue = Impl.IsPermutedSensitivity; Impl.IsPermutedSensitivity = value; OnBoolPropertyUpdated(oldValue);
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Passes null to the host admin's ToFacade, so the result is whatever facade the host maps
        /// null to for this type.
        /// </summary>
        public virtual SystemPerformanceOperation NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<SystemPerformanceOperation>(null); }
        }
        
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Registers a getter by attribute name so generic code can read the flag without
            // knowing the concrete type.
            dict.Add("IsPermutedSensitivity", (me) => (((SystemPerformanceOperation)me).IsPermutedSensitivity));

            // Dictionary.Add throws on a duplicate key, so DurableId is added only when no other
            // registration has added it already.
            if (!dict.ContainsKey("DurableId"))
            {
                dict.Add("DurableId", (me) => (((SystemPerformanceOperation)me).DurableId));
            }
            
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // The indexer overwrites any earlier setter for the key; the unboxing cast throws
            // InvalidCastException when the value is not a bool.
            dict["IsPermutedSensitivity"] = (me, value) => ((SystemPerformanceOperation)me).IsPermutedSensitivity = (bool)value;
            
            base.SetAttributeValue(dict);
        }

#pragma warning disable 1591
        public override bool Equals(object o)
#pragma warning restore 1591
        {
            // A non-null object of another type returns false; otherwise, including when o is
            // null, the comparison goes to the == operator and its helper.
            var target = o as SystemPerformanceOperation;

            if ((null != o) && (null == target))
            {
                return false;
            }

            return this == target;
        }

#pragma warning disable 1591
        public override int GetHashCode()
#pragma warning restore 1591
        {
            // Hashes on DurableId, which keeps the hash consistent with identity-based equality
            // rather than with property values.
            return DurableId.GetHashCode();
        }

        public static bool operator != (SystemPerformanceOperation systemPerformanceOperation1, SystemPerformanceOperation systemPerformanceOperation2)
        {
            return !(systemPerformanceOperation1 == systemPerformanceOperation2);
        }

        public static bool operator == (SystemPerformanceOperation systemPerformanceOperation1, SystemPerformanceOperation systemPerformanceOperation2)
        {
            return (OdtDomainObjectBase.OperatorEqualEqualHelper(systemPerformanceOperation1, systemPerformanceOperation2));
        }

        #region Sensitivity

        public int MaxSensitivityVariables
        {
            // Example: with IsPermutedSensitivity true this returns 5, otherwise 10.
            get { return IsPermutedSensitivity ? MaxPermutedSensVariables : MaxRowBasedSensVariables; }
        }

        public override IEnumerable<SensitivityVariable> SensitivityVariables
        {
            get
            {
                // Take trims the stored list to the current mode's cap, so in permuted mode only
                // the first 5 of the 10 variables created by Initialize are visible.
                return SensitivityList.Take(MaxSensitivityVariables);
            }
        }

        #endregion

        #region Boundary Condition

        /// <summary>
        /// Raised by RemoveBoundaryConditionsOfBadPerforations after its delete transaction
        /// commits, carrying the removed pairs.
        /// </summary>
        public event EventHandler<BoundaryDeleteEventArgs> BoundaryConditionsDeletedEvent;

        public sealed class BoundaryDeleteEventArgs : EventArgs
        {
            public List<BoundaryPair> DeleteBoundaryPairList { get; set; }
        }

        /// <summary>
        /// Used both as the constant name and as the option name under which
        /// HasSensitivityInResults is stored.
        /// </summary>
        private const string HasSensitivityLabel = "HasSensitivityLabel";

        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);

            // Only a brand-new operation gets defaults; clones and loaded objects keep their own
            // flag and variables.
            if (isCreate && !isClone)
            {
                // when create a new operation
                IsPermutedSensitivity = true;

                var domainObjectHost = NuSystem.GetService<IDomainObjectHost>();

                // Ten variables are created, the row-based cap, so switching from permuted to
                // row-based mode exposes all ten without creating more.
                for (var i = 0; i < MaxRowBasedSensVariables; i++)
                {
                    var pipeStore = SensitivityVariableAccessor.GetFacadeAccessor(domainObjectHost).Create(DataSource);
                    pipeStore.VariableType = SensitivityVariableType.varSensitivity;
                    pipeStore.IsActive = true;
                    // Assigning Operation attaches the new variable to this operation, which is
                    // how SensitivityList comes to hold it.
                    pipeStore.Operation = this;
                }
            }
            // Subscribed on every Initialize, whether created, cloned or loaded, so each instance
            // reacts to changes of its BoundaryConditions property.
            Changing += OnUpdate;
        }

        private void OnUpdate(object sender, DomainObjectChangeEventArgs args)
        {
            // A change to BoundaryConditions triggers a full delete-and-rebuild from the well,
            // skipped while the operation has no Model.
            if (args.PropertyNames.Any(x => x == "BoundaryConditions") && Model != null)
            {
                LoadBoundaryConditionsFromModel();
            }
        }

        #endregion Boundary Condition

        public ISystemPerformanceSensitivityValueProvider CurrentKeywordSensitivityValueProvider { get; set; }

        /// <summary>
        /// Builds the combinations, clears CurrentKeywordSensitivityValueProvider, and returns only
        /// cases that contain at least one value.
        /// </summary>
        public IEnumerable<SystemPerformanceSensitivityValueAndCaseResultProvider> CaseResultProviders()
        {
            var possibleCombo = new SystemPerformanceSensitivityCombinations(this);
            // After this call HasSensitivityOnProperty returns false until a caller assigns a
            // provider again.
            CurrentKeywordSensitivityValueProvider = null;
            var totalCases = possibleCombo.PossibleCases.Where((c) => c.Count > 0).ToList();
            // With no non-empty case, a single empty provider is returned, so callers always get
            // at least one case to run.
            if (totalCases.Any() == false)
            {
                totalCases.Add(SystemPerformanceSensitivityValueAndCaseResultProvider.GetEmpty(this));
            }
            return totalCases;
        }

        /// <summary>
        /// Uses the counting variant of the combinations and returns a long, so a large case count
        /// does not overflow int.
        /// </summary>
        public long NumberOfCases()
        {
            var possibleCombo = new SystemPerformanceSensitivityCombinationsForCounting(this);
            return possibleCombo.CalculateNumberOfCases();
        }

        public void SaveSensitivitiesToResultStore(TaskExecution taskExecution)
        {
            var possibleCombo = new SystemPerformanceSensitivityCombinations(this);
            possibleCombo.SaveToResultStore(taskExecution);

            var possibleCases = CaseResultProviders();
            // True only when no case is empty; with no sensitivities CaseResultProviders yields
            // one empty case, so the flag becomes false. This call also clears
            // CurrentKeywordSensitivityValueProvider.
            HasSensitivityInResults = !possibleCases.Any(p => p.IsEmpty);
        }

        public IEnumerable<SystemPerformanceCaseGroup> CreateCaseGroupsFromVariable(string variableName)
        {
            var possibleCombo = new SystemPerformanceSensitivityCombinations(this);
            return possibleCombo.CreateCaseGroupInfoForVariable(variableName);
        }

        #region Result Properties

        public static bool GetHasSensitivityInResults(TaskExecution taskExecution)
        {
            // Resolves the operation from the task's configuration reference; a missing object or
            // one of another operation type gives ArgumentException.
            var operation = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Resolve<Operation>(new DurableId(taskExecution.ConfigurationReference)) as SystemPerformanceOperation;
            if (operation != null)
            {
                return operation.HasSensitivityInResults;
            }
            throw new ArgumentException();
        }

        public static bool UsePermutedCases(TaskExecution taskExecution)
        {
            var operation = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Resolve<Operation>(new DurableId(taskExecution.ConfigurationReference)) as SystemPerformanceOperation;
            if (operation != null)
            {
                return operation.IsPermutedSensitivity;
            }
            throw new ArgumentException();
        }
        #endregion

        public int MaxDegreeOfParallelism { get; set; } = 4;

        /// <summary>
        /// Stored as a BoolOption in Options, matched by name without regard to case; the getter
        /// returns false when no such option exists.
        /// </summary>
        public bool HasSensitivityInResults
        {
            get
            {
                var option = Options.Options.OfType<BoolOption>().FirstOrDefault(x => x.Name.Equals(HasSensitivityLabel, StringComparison.OrdinalIgnoreCase));
                return option != null && option.Value;
            }
            set
            {
                var option = Options.Options.OfType<BoolOption>().FirstOrDefault(x => x.Name.Equals(HasSensitivityLabel, StringComparison.OrdinalIgnoreCase));
                // Inside one transaction an existing option is locked before its value is written;
                // otherwise a new option is created in this DataSource, added to Options and
                // named.
                using (INuTransaction trans = NuDataManager.NewTransaction())
                {
                    if (option != null)
                    {
                        trans.Lock(option);
                    }
                    else
                    {
                        option = FacadeAccessor.Create<BoolOption>(DataSource);
                        option.Collection = Options;
                        option.Name = HasSensitivityLabel;
                    }
                    option.Value = value;
                    trans.Commit();
                }
            }
        }

        private bool MultiTubing
        {
            // True when the well head reports a two-tubing configuration.
            get { return (WellHead.IsTwoTubingConfiguration()); }
        }

        #region ---- IActivityPlotable method ----

        public bool UseSurfaceBoundaryConditions => true;

        public bool CanPublishBoundaryActiveStatus => false;

        public bool CanPublishInitialConditions => false;

        #endregion ---- IActivityPlotable method ----

        #region ---- PipesimCS methods and properties----

        public WellHead WellHead
        {
            // Returns null when the Context is not a WellHead, which the boundary methods below
            // dereference without checking.
            get => Context as WellHead;
            set => Context = value;
        }

        /// <summary>
        /// Example: permuted mode allows 100 values per variable, row-based mode 1000.
        /// </summary>
        public override int MaxSensitivityValues => IsPermutedSensitivity ? MaxSensValuesForPermuted : MaxSensValues;

        private const int MaxSensValues = 1000;

        private const int MaxSensValuesForPermuted = 100;

        /// <summary>
        /// Exposes the fixed limit of 1000 cases.
        /// </summary>
        public int MaxNumberOfCasesAllowed => MaxNumberOfCases;

        private const int MaxNumberOfCases = 1000;

        public override IEnumerable<WellHead> OperationWells
        {
            // The operation always covers exactly one well, yielded even if WellHead is null.
            get { yield return WellHead;}
        }

        public override IEnumerable<IOutputVariable> AdditionalOutputVariables
        {
            get
            {
                yield return StandardDomain.OutputVariables.StocktankWatercutatheel;
                yield return StandardDomain.OutputVariables.StocktankGasatHEEL;
                yield return StandardDomain.OutputVariables.StocktankOilatHEEL;
                yield return StandardDomain.OutputVariables.MassFlowrateatHEEL;
                yield return StandardDomain.OutputVariables.GasFlowrateatHEEL;
                yield return StandardDomain.OutputVariables.StocktankLiquidatHEEL;
                yield return StandardDomain.OutputVariables.LiquidFlowrateatHEEL;
                yield return StandardDomain.OutputVariables.StocktankGORAtHeel;
                yield return StandardDomain.OutputVariables.StocktankWatercutatheel;
                yield return StandardDomain.OutputVariables.ReservoirDrawdown;
            }
        }


        public override bool CanAddSensitivityVariableToList(SensitivityVariableDisplay sensitivityVariable, CalcVariableType calculatedVariableType)
        {
            // The calculated variable type is not consulted; only the variable's own validity
            // check against this operation decides.
            return sensitivityVariable.IsSensitivityVariableValid(this);
        }
      
        public override ICollection<Branch> GetAllBranches()
        {
            // Only the default network's branches for this operation's well are returned.
            return Model.DefaultNetwork.GetWellBranch(WellHead);
        }

        public IEnumerable<Equipment> BranchEquipments
        {
            get
            {
                // Flattens the nodes of every branch and removes duplicates, since equipment can
                // sit on more than one branch.
                return GetAllBranches().SelectMany(b => b.Nodes).Distinct();
            }
        }

        public override BoundaryPair CreateInflowBoundaryCondition(WellHead well, FluidLink inflow, ICollection<BoundaryPair> boundaryPairs)
        {
            // Returns null for a missing or not-good well, or for a well whose Id differs from
            // this operation's WellHead, so only this well gets inflow conditions.
            if ((well == null) || (!well.IsGood))
            {
                return null;
            }

            if (well.Id != WellHead.Id)
            {
                return null;
            }
            return base.CreateInflowBoundaryCondition(well, inflow, boundaryPairs);
        }

        public void FixBoundaryConditionName()
        {
            // Each well-stream boundary pair is renamed to its well string's StreamName when they
            // differ; the transaction commits only if something changed.
            using (INuTransaction trans = NuDataManager.NewTransaction())
            {
                bool commitTrans = false;
                foreach (var bp in BoundaryConditions.Where((c) => c.IsWellStreamNode))
                {
                    var wellstring = WellHead.DefaultBorehole.GetWellStringFromSource(bp.WellStreamNode);
                    if (wellstring != null && (!bp.Name.Equals(wellstring.StreamName)))
                    {
                        trans.Lock(bp);
                        bp.Name = wellstring.StreamName;
                        commitTrans = true;
                    }
                }
                if (commitTrans)
                {
                    trans.Commit();
                }
            }
        }

        public void LoadBoundaryConditionsFromModel()
        {
            // Uses a fresh transaction and a new DoNothingBoundaryPairs as the collection passed
            // down to the create methods.
            LoadBoundaryConditionsFromModel(NuDataManager.NewTransaction, new DoNothingBoundaryPairs());
        }

        public override void LoadBoundaryConditionsFromModel(Func<INuTransaction> transFactory, [NamedParameter] ICollection<BoundaryPair> boundaryPairs)
        {
            // Priming and the transaction wrap both steps, so deleting and rebuilding commit
            // together.
            using (FacadeAccessor.StartPriming())
            using (INuTransaction trans = transFactory())
            {
                // Existing conditions are deleted first so the rebuild cannot leave duplicates
                // beside the old pairs.
                DeleteExistingBoundaryConditions();
                CreateWellBoundaryCondition(WellHead, boundaryPairs);
                trans.Commit();
            }
        }

        public override void CreateWellStreamOutletBoundaryCondition(WellHead well, [NamedParameter] ICollection<BoundaryPair> boundaryPairs)
        {
            // Each well string that passes CanHaveOutletCondition gets a non-surface source
            // condition on its stream outlet, named after the stream and using the string's flow
            // direction.
            foreach (var ws in well.DefaultBorehole.WellStrings)
            {
                if (CanHaveOutletCondition(ws))
                {
                    var bp = CreateSourceBoundaryCondition(ws.StreamOutlet, well, boundaryPairs);
                    bp.IsSurfaceCondition = false;
                    bp.WellStreamNode = ws.StreamOutlet;
                    bp.Name = ws.StreamName;
                    bp.FlowDirectionType = ws.FlowDirectionType;
                }
            }
        }

        /// <summary>
        /// Null gives null, a WellString is matched through its stream outlet, and any other item
        /// is matched by reference against each pair's BoundaryNode.
        /// </summary>
        public BoundaryPair GetBoundaryPair(NamedItem namedItem)
        {
            if (namedItem == null)
                return null;

            if (namedItem is WellString ws)
                return GetBoundaryPairForWellStream(ws);

            return BoundaryConditions.FirstOrDefault(b => ReferenceEquals(namedItem, b.BoundaryNode));
        }

        public BoundaryPair GetBoundaryPairForWellStream(WellString wellString)
        {
            foreach (var bc in BoundaryConditions.Where((b) => b.IsWellStreamNode))
            {
                // Maps each well-stream pair back to its well string through the default borehole
                // and compares by Id, returning the first match.
                var ws = WellHead.DefaultBorehole.GetWellStringFromSource(bc.WellStreamNode);
                if (ws.Id == wellString.Id)
                {
                    return bc;
                }
            }
            return null;
        }

        /// <summary>
        /// Rules in order: a second tubing is excluded in a single-string well, a string without a
        /// valid section is excluded, and then the flow path open flags decide by tubing type.
        /// </summary>
        public bool CanHaveOutletCondition(WellString ws)
        {
            var ts = ws.ValidOrderedSections.FirstOrDefault();
            if ((WellHead.TubingConfig == TubingConfigType.SingleString) && (ws.TubingSectionsType == TubingSectionsType.SecondTubing))
            {
                return false;
            }

            if (ts == null)
            {
                return false;
            }

            switch (ws.TubingSectionsType)
            {
                case TubingSectionsType.Casing:
                    // Example: a casing string qualifies only when the Annulus flag is set, so a
                    // well open on TubingOne alone gives false here but true for its tubing
                    // string.
                    return WellHead.FlowPathOpenClosedType.HasFlag(WellHead.FlowPathOpenTypes.Annulus);
                case TubingSectionsType.Tubing:
                    return WellHead.FlowPathOpenClosedType.HasFlag(WellHead.FlowPathOpenTypes.TubingOne);
                case TubingSectionsType.SecondTubing:
                    return WellHead.FlowPathOpenClosedType.HasFlag(WellHead.FlowPathOpenTypes.TubingTwo);
                // Any other tubing type never gets an outlet condition.
                default:
                    return false;
            }
        }

        public override void CreateWellBoundaryCondition(WellHead well, ICollection<BoundaryPair> boundaryPairs)
        {
            // Only active perforations on the casing string are candidates;
            // CreatePerforationBoundaryCondition further skips those not on a flow path. Inflow
            // conditions are created before outlet conditions.
            var charPerfs = well.DefaultBorehole.CasingWellString.DownholeEquipment.OfType<Perforation>().Where(p => p.IsActive).ToList();
            foreach (var ch in charPerfs)
            {
                CreatePerforationBoundaryCondition(well, boundaryPairs, ch);
            }

            CreateWellStreamOutletBoundaryCondition(well, boundaryPairs);
        }

        /// <summary>
        /// Writes boundary values back into model objects in one transaction, locking each object
        /// before changing it; node types other than those handled below are left untouched.
        /// </summary>
        public void UpdateBackToModelFromBoundaryConditions()
        {
            using (INuTransaction trans = NuDataManager.NewTransaction())
            {
                foreach (var bc in BoundaryConditions)
                {
                    if (bc.IsWellStreamNode)
                    {
                        var ws = WellHead.DefaultBorehole.GetWellStringFromSource(bc.WellStreamNode);
                        trans.Lock(ws.StreamOutlet);
                        // A well-stream pair pushes its values into the stream outlet of the
                        // matching well string.
                        bc.UpdateSourceFromBoundaryCondition(ws.StreamOutlet);
                    }
                    else
                    {
                        switch (bc.BoundaryNode)
                        {
                            case Perforation perf:
                                trans.Lock(perf);
                                perf.ReservoirPressure = bc.Pressure;
                                perf.ReservoirTemperature = bc.Temperature;
                                bc.UpdateModelFluid(perf);
                                // Flow rates go to the WellHead, not the perforation, so with
                                // several perforation pairs the last one processed sets the well's
                                // rates.
                                trans.Lock(WellHead);
                                WellHead.GasFlowRate = bc.GasFlowRate;
                                WellHead.LiquidFlowRate = bc.LiquidFlowRate;
                                WellHead.MassFlowRate = bc.MassFlowRate;
                                WellHead.FlowRateType = bc.FlowRateType;
                                break;
                            case Injector injector:
                                trans.Lock(injector);
                                injector.IsActive = bc.IsActive;
                                injector.Temperature = bc.Temperature;
                                injector.GasFlowRate = bc.GasFlowRate;
                                injector.LiquidFlowRate = bc.LiquidFlowRate;
                                injector.MassFlowRate = bc.MassFlowRate;
                                injector.FlowrateType = bc.FlowRateType;
                                bc.UpdateModelFluid(injector);
                                break;
                            case Zone zone:
                                trans.Lock(zone);
                                zone.Temperature = bc.Temperature;
                                zone.Pressure = bc.Pressure;
                                break;
                        }
                    }
                }

                trans.Commit();
            }
        }

        #region PW Keyword

        /// <summary>
        /// Each keyword method builds a new SystemPerformanceKeywordProvider from this operation
        /// and delegates to it, so no provider state carries over between calls.
        /// </summary>
        public override string GetPwStaticLine(NamedItem completion)
        {
            var provider = new SystemPerformanceKeywordProvider(this);
            return provider.GetPwStaticLine(completion);
        }
        
        public override string GetTemperatureLine(NamedItem completion)
        {
            var provider = new SystemPerformanceKeywordProvider(this);
            return provider.GetTemperatureLine(completion);
        }

        public override string GetCompletionModelKeywordText(NamedItem completion, string subCode)
        {
            var provider = new SystemPerformanceKeywordProvider(this);
            return provider.GetCompletionModelKeywordText(completion, subCode);
        }

        public override string GetEspKeywordText(IImplESPDescription espDescription, string subCode)
        {
            var provider = new SystemPerformanceKeywordProvider(this);
            return provider.GetEspKeywordText(espDescription, subCode);
        }

        public override string GetKeywordText(NamedItem namedItem, string subCode)
        {
            var provider = new SystemPerformanceKeywordProvider(this);
            return provider.GetKeywordText(namedItem, subCode);
        }

        public override bool HasSensitivityOnProperty(NamedItem namedItem, string propertyName)
        {
            // False when no keyword sensitivity provider is set; otherwise the provider decides
            // per object and property.
            return CurrentKeywordSensitivityValueProvider != null && CurrentKeywordSensitivityValueProvider.HasDataForDomainObjectAndProperty(namedItem, propertyName);
        }

        public override object GetKeywordValue(NamedItem namedItem, string subCode)
        {
            var provider = new SystemPerformanceKeywordProvider(this);
            return provider.GetKeywordValue(namedItem, subCode);
        }

        /// <summary>
        /// Fluid property names checked by HasSensitivityOnFluidProperty.
        /// </summary>
        IEnumerable<string> sensitivityProperties = new List<string>
        {
            "CanistePolymerVelocity",
            "CanistePolymerFluidVelocity",
            "CanistePolymerLiquidHoldup",
            "CanisterWaterFraction",
            "CanisterWaterFluidVelocity",
            "CanisterWaterLiquidHoldup",
            "CanisterEmulsionVelocity",
            "CanisterEmulsionFluidVelocity",
            "CanisterEmulsionLiquidHoldup",
            "EmulsionPointEUcvLiq"
        };

        public bool HasSensitivityOnFluidProperty(NamedItem namedItem)
        {
            // True when any one of the listed properties has sensitivity data for the item.
            return sensitivityProperties.Any(propertyName => HasSensitivityOnProperty(namedItem, propertyName));
        }

        #endregion

        #endregion

        private void OnBoolPropertyUpdated(object oldPropertyValue)
        {
        }

        #region Private Methods

        private void CreatePerforationBoundaryCondition(WellHead well, ICollection<BoundaryPair> boundaryPairs, Perforation perf)
        {
            // A perforation that is inactive or not on any flow path gets no condition.
            if (!IsPerforationOnFlowPath(perf))
            {
                return;
            }
            
            var bp = CreateInflowBoundaryCondition(well, perf, boundaryPairs);
            bp.Name = perf.Name;
            // Production is the default direction, replaced only when the well allows exactly one
            // direction for this perforation.
            bp.FlowDirectionType = FlowDirectionType.Production;
            var perfPossibleDirection = WellHead.GetPossiblePerforationFlowDirectionTypes(perf);
            if (perfPossibleDirection.Count() == 1)
            {
                bp.FlowDirectionType = perfPossibleDirection.First();
            }
            bp.IsActive = true;
        }

        /// <summary>
        /// Removal runs first, so the creation step works from the pruned BoundaryConditions and
        /// adds only what is still missing.
        /// </summary>
        public void AdjustBoundaryConditions()
        {
            RemoveBoundaryConditionsOfBadPerforations();
            CreateAndUpdateBoundaryConditionsFromWellStrings();
        }

        /// <summary>
        /// Null and non-well-stream pairs give false; a well-stream pair gives true when its string
        /// is a long or inner string.
        /// </summary>
        private bool IsToBeDeleted(BoundaryPair boundaryPair)
        {
            if (boundaryPair == null)
            {
                return false;
            }

            if (!boundaryPair.IsWellStreamNode)
            {
                return false;
            }

            var ws = WellHead.DefaultBorehole.GetWellStringFromSource(boundaryPair.WellStreamNode);
            return ws.IsLongString || ws.IsInnerString;
        }

        /// <summary>
        /// Same filters as IsToBeDeleted, but true when the well string is a short or outer string.
        /// </summary>
        private bool IsBoundaryPairToBeDeleted(BoundaryPair boundaryPair)
        {
            if (boundaryPair == null)
            {
                return false;
            }

            if (!boundaryPair.IsWellStreamNode)
            {
                return false;
            }

            var ws = WellHead.DefaultBorehole.GetWellStringFromSource(boundaryPair.WellStreamNode);
            return ws.IsShortString || ws.IsOuterString;
        }

        private void RemoveBoundaryConditionsOfBadPerforations()
        {
            // Removes every pair that fails IsFlowPathOrHasOutlet, which covers well-stream
            // outlets that can no longer have a condition as well as perforations off the flow
            // path.
            var toDelete = BoundaryConditions.Where(boundaryPair => !IsFlowPathOrHasOutlet(boundaryPair)).ToList();
            // Nothing to remove means no transaction is opened and no event is raised.
            if (toDelete.Count == 0)
            {
                return;
            }

            using (INuTransaction trans = NuDataManager.NewTransaction())
            {
                FacadeAccessor.DeleteAll(toDelete);
                trans.Commit();
            }
            
            // Raised after the commit, so subscribers see the pairs already deleted from the
            // model.
            BoundaryConditionsDeletedEvent?.Invoke(this, new BoundaryDeleteEventArgs
            {
                DeleteBoundaryPairList = toDelete
            });
        }

        private void CreateAndUpdateBoundaryConditionsFromWellStrings()
        {
            // Snapshot of well strings that already have an outlet pair, taken before any new pair
            // is created.
            var wellstringOfBP = BoundaryConditions.Where(bc => bc.IsWellStreamNode).Select(bc => WellHead.DefaultBorehole.GetWellStringFromSource(bc.WellStreamNode)).ToList();
            using (INuTransaction trans = NuDataManager.NewTransaction())
            {
                // The operation itself is locked because new pairs are added to its boundary
                // collection.
                trans.Lock(this);
                var perfBoundaryConditions = BoundaryConditions.Where(bc => bc.IsCompletionNode);
                var possiblePerforations = WellHead.DefaultBorehole.CasingWellString.DownholeEquipment.OfType<Perforation>().Where(p => p.IsActive).ToList();

                // An active perforation is skipped when an existing completion pair already
                // references it; the rest are added only when on a flow path.
                foreach (var perf in possiblePerforations.Where(perf => perfBoundaryConditions.All(b => b.BoundaryNode != perf)))
                {
                    if (IsPerforationOnFlowPath(perf))
                    {
                        CreatePerforationBoundaryCondition(WellHead, new DoNothingBoundaryPairs(), perf);
                    }
                }

                foreach (var ws in WellHead.DefaultBorehole.WellStrings)
                {
                    if (CanHaveOutletCondition(ws) && !wellstringOfBP.Contains(ws))
                    {
                        // First is safe here because CanHaveOutletCondition already required at
                        // least one valid ordered section. This path names the pair after that
                        // section, not after the stream.
                        var ts = ws.ValidOrderedSections.First();
                        var bp = CreateSourceBoundaryCondition(ws.StreamOutlet, WellHead, new DoNothingBoundaryPairs());
                        bp.IsSurfaceCondition = false;
                        bp.WellStreamNode = ws.StreamOutlet;
                        bp.Name = ts.Name;
                        bp.FlowDirectionType = ws.FlowDirectionType;
                    }
                }

                trans.Commit();
            }
        }

        private bool IsFlowPathOrHasOutlet(BoundaryPair bc)
        {
            // A well-stream pair survives only while its string can still have an outlet
            // condition.
            if (bc.IsWellStreamNode)
            {
                var ws = WellHead.DefaultBorehole.GetWellStringFromSource(bc.WellStreamNode);
                if (!CanHaveOutletCondition(ws))
                {
                    return false;
                }
            }

            // Pairs whose node is not a perforation are kept; perforation pairs are kept only when
            // on a flow path.
            if (bc.BoundaryNode is not Perforation bcPerf)
            {
                return true;
            }

            return IsPerforationOnFlowPath(bcPerf);
        }

        private bool IsPerforationOnFlowPath(Perforation perf)
        {
            if (perf == null)
            {
                return false;
            }

            if (!perf.IsActive)
            {
                return false;
            }

            var onFlowPath = false;
            // Scans each flow path for an element whose parent is a perforation with the same Id
            // and stops at the first hit; a null or inactive perforation gives false before the
            // scan.
            foreach (var fp in WellHead.FlowPaths)
            {
                if (fp.Any(f => (f.ParentObject is Perforation p) && (p.Id == perf.Id)))
                {
                    onFlowPath = true;
                    break;
                }
            }
            return onFlowPath;
        }

        #endregion
    }
}
