using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using static Velroren.Production.Engineering.Model.StandardDomain.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Export;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// NodalAnalysisOperation.
    /// </summary>
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class NodalAnalysisOperation : SingleBranchOperation, IOperationOutletPressure, INodalAnalysisOperation
    {
        /// <summary>
        /// True if nodal point is at the very end of a branch.
        /// </summary>
        /// <returns></returns>
        public bool IsSurfaceNodalPointAtWellHeadAndBranchEnd()
        {
            if (MeasurementPoint == null)
            {
                return false; 
            }

            if (MeasurementPoint.WellString != null)
            {
                return false;
            }

            WellHead wellHead = Context as WellHead;
            if (wellHead == null)
            {
                return false;
            }

            if (BranchTerminator != wellHead)
            {
                return false;
            }

            return wellHead.GetConnections().SelectMany(c => c.Measurements).OfType<NodalMeasurementPoint>().Any();
        }

        /// <summary>
        /// Gets whether the model is trilinear and if it's gas.
        /// </summary>
        public (bool IsTrilinearTransientModel, bool IsTrilinearGasModel) IsGasTrilinearTransientModel()
        {
            WellHead wellHead = Producer as WellHead;

            //IPR perforation is always the first active perf
            if (wellHead == null || !wellHead.Perforations.Any(p => p.IsActive))
            {
                return (false, false);
            }
            Perforation topPerf = wellHead.Perforations.Where(p => p.IsActive).OrderBy(p => p.Location.Depth).First();

            TrilinearTransientModel trilinearInflow = topPerf.CompModel as TrilinearTransientModel;
            if (trilinearInflow != null)
            {
                return (true, trilinearInflow.IsGasModel);
            }

            return (false,false);
        }

        /// <summary>
        /// Gets the number of cases from the combination of inflow and outflow sensitivity values set, or 0 if no count is needed
        /// </summary>
        /// <returns></returns>
        public override int GetNumCases(IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            if (!NeedToCalculatedNumCases())
            {
                return 0;
            }

            int wellStreamCount = 0;
            int systemCount = 0;

            foreach (ISensitivityVariableExtension sensVar in sensitivities
                                                            .Where(sensVar => !DataHelper.IsNullObject(sensVar.BaseObject) && !string.IsNullOrWhiteSpace(sensVar.DisplayName)))
            {
                // inflow count (wellStreamCount) = if (VariableType == SensitivityVariableType.varInflow)
                if (sensVar.VariableType == SensitivityVariableType.varInflow)
                {
                    wellStreamCount += sensVar.ValuesList.Count(v => v != null && DataHelper.IsNotNaN(v.Value));
                }

                // outflow count (systemCount)   = if (VariableType == SensitivityVariableType.varOutflow) 
                if (sensVar.VariableType == SensitivityVariableType.varOutflow)
                {
                    systemCount += sensVar.ValuesList.Count(v => v != null && DataHelper.IsNotNaN(v.Value));
                }
            }

            return Math.Max(wellStreamCount, 1) * Math.Max(systemCount, 1);
        }

        /// <summary>
        /// Reset sens if it's gas lift.
        /// </summary>
        /// <param name="sensType"></param>
        public override void ResetSensitivityIfIsGaslift(SensitivityVariableType sensType)
        {
            WellHead th = Producer as WellHead;
            if (th != null)
            {
                foreach (SensitivityVariable variable in SensitivityList.Where(s => s != null && s.BaseObject != null))
                {
                    var propValue = variable.BaseObject as SpecialSensObject;
                    if (propValue != null)
                    {
                        if (propValue.SensitivityType == SpecialSensObjectType.GasliftData)
                        {
                            //its an input to which is linked gaslift or a SpecialSensObject, gaslift data 
                            variable.Reset();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the acceptable variable types keyword for multiple cases of the sensitivity with that prop name
        /// </summary>
        /// <param name="sensitivityVarName"></param>
        /// <returns></returns>
        public override string MultiCaseKeyword(string sensitivityVarName)
        {
            SensitivityVariable sensitivityVar = SensitivityList.FirstOrDefault(s => s.PropertyName != null && s.PropertyName == sensitivityVarName);
            if (sensitivityVar == null)
            {
                //Acceptable Variable Type(s) for Multiple Cases = 
                // in case which sensitivity has no property    
                return Strings.AcceptableVaribleTypeNone;
            }

            if (sensitivityVar.VariableType != SensitivityVariableType.varInflow)
            {
                //in case of varOutflow 
                return Strings.AcceptableVaribleTypeNone;
            }

            return Strings.AccVarType_SC_Sys_Node;
        }


        /// <summary>
        /// Gets the inlet pressure from the boundary condition of the producer.
        /// </summary>
        /// <returns></returns>
        public double GetInletPressure()
        {
            if (Producer is Source)
            {
                foreach (BoundaryPair bc in BoundaryConditions)
                {
                    if (bc.BoundaryNode == Producer)
                    {
                        return bc.Pressure;
                    }
                }
            }
            else if (Producer is WellHead && (Producer as WellHead).IsInjection)
            {
                foreach (BoundaryPair bc in BoundaryConditions)
                {
                    if (bc.BoundaryNode == (Producer as WellHead))
                    {
                        return bc.Pressure;
                    }
                }
            }

            return double.NaN;
        }

        /// <summary>
        /// Gets whether this NA operation is IM/MPP
        /// </summary>
        /// <returns></returns>
        public bool IsInjectionNA()
        {
            bool isInjection = false;

            WellHead th = Producer as WellHead;

            if (th == null || DataHelper.IsNullObject(th))
            {
                th = BranchTerminator as WellHead;

                if (th != null && !DataHelper.IsNullObject(th) && th.IsInjection)
                    isInjection = true;
            }
            else if (th.IsInjection)
                isInjection = true;

            return isInjection;
        }

        /// <summary>
        /// Determine whether iteration requirement matches.
        /// </summary>
        /// <returns>True if met, otherwise false.</returns>
        public override bool isPressureIteration()
        {
            return true;
        }

        #region internal operations
        /// <summary>
        /// When creating add the inflow and outflow sensitivity variables; add a default NodalAnalysisLimits model and add a SpecialSensObject for the OutflowSystemSensitivity.
        /// </summary>
        /// <param name="isCreate"></param>
        /// <param name="isClone"></param>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);

            if (isCreate && !isClone)
            {
                IDomainObjectHost host = NuSystem.GetService<IDomainObjectHost>();

                SensitivityVariable sensVariable1 = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);
                sensVariable1.VariableType = SensitivityVariableType.varInflow;

                SensitivityVariable sensVariable2 = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);
                sensVariable2.VariableType = SensitivityVariableType.varOutflow;

                sensVariable1.Operation = this;
                sensVariable2.Operation = this;

                // create the NA Limits
                Limits = NodalAnalysisLimitsAccessor.GetFacadeAccessor(host).Create(DataSource);
                Limits.OutflowPoints = 30;
                Limits.InflowPoints = 30;
                Limits.LimitOutflow = true;

                OutflowSystemSensitivity = SpecialSensObjectAccessor.GetFacadeAccessor(host).Create(DataSource);
                OutflowSystemSensitivity.SensitivityType = SpecialSensObjectType.SystemData;
                OutflowSystemSensitivity.Name = CoreResourceStrings.Out_SystemPressureTraverseCurve;
            }
        }

        /// <summary>
        /// NA only accepts:
        ///     SurfaceOperation only accepted for well with injection. In that case it applies to the BranchTerminator well only.
        ///     BranchTerminator in network. 
        ///     any obj with branches .
        /// </summary>
        /// <param name="proposedContext"></param>
        public void AssignContext(ModelItem proposedContext)
        {
            if (!IsValidContextForBranchOperations(proposedContext))
                return;

            Context = proposedContext;

            SetBranchEnd();

            //GetOutletPressure of task into na pressure
            if (DataHelper.IsNaN(OutletPressure))
            {
                OutletPressure = GetTaskOutletPressure(this);
            }

            if (Context == null)
                return;

            Producer = Context as Equipment;

            LoadBoundaryConditionsFromModel();
        }

        /// <summary>
        /// 
        /// This method is written for calling DeleteExistingBoundaryConditions and LoadBoundaryConditionsFromModel without a transaction
        /// </summary>
        public void ReLoadBoundaryConditionsFromModel()
        {
            DeleteExistingBoundaryConditions();
            LoadBoundaryConditionsFromModel();
        }

        /// <summary>
        /// Creates an inflow BC only for the well that is the Context.
        /// </summary>
        /// <param name="well"></param>
        /// <param name="inflow"></param>
        /// <param name="boundaryPairs"></param>
        /// <returns></returns>
        public override BoundaryPair CreateInflowBoundaryCondition(WellHead well, FluidLink inflow,
            ICollection<BoundaryPair> boundaryPairs)
        {
            if (well != Context)
            {
                return null;
            }

            return base.CreateInflowBoundaryCondition(well, inflow, boundaryPairs);
        }

        /// <summary>
        /// Overrides base method for NA operation.
        /// Called when data changes - pipe length, flowline profile etc.
        /// First delete any existing BCs - including those that are the Context,
        /// then locating a new BranchTerminator and creating new BCs at both ends.
        /// Needs to:
        ///  - Delete any existing IPR/GasLift
        ///  - Create a new BC
        /// </summary>
        public override void LoadBoundaryConditionsFromModel(Func<INuTransaction> transFactory,
            ICollection<BoundaryPair> boundaryPairs)
        {
            using (var t = transFactory())
            {
                this.ReLoadBoundaryConditionsFromModel();
                t.Lock(this);
                BranchTerminator = null;   //required for multi well subsystems backcalcs where multiple branchterminators are defined
                // which ReLoadBoundaryConditions doesn't delete.
                OutletPressure = GetTaskOutletPressure(this);
                BranchTerminator = GetBranchEnd();
                UpdateBoundaryConditionsFromModel();
                t.Commit();
            }
        }

        /// <summary>
        /// Reloads the BCs and copies the perforation BCs of the original well to the imported well.
        /// </summary>
        /// <param name="original"></param>
        /// <param name="imported"></param>
        /// <param name="t"></param>
        /// <param name="importWarnings"></param>
        public override void OnWellImported(WellHead original, WellHead imported, INuTransaction t,
            IImportWarnings importWarnings)
        {
            base.OnWellImported(original, imported, t, importWarnings);

            var boundaryConditions = BoundaryConditions.ToList();

            // Reload
            LoadBoundaryConditionsFromModel();

            var originalPerforations = original.AllEquipments<Perforation>().ToList();
            var importedPerforations = imported.AllEquipments<Perforation>().ToList();

            if (originalPerforations.Count != importedPerforations.Count)
            {
                importWarnings.AddWarning("The original well and imported well do not have the same number of perforations\r\nWell-specific boundary pressures imported with well may not be correct");
                return;
            }

            foreach (Perforation perf in originalPerforations)
            {
                var bc = boundaryConditions.FirstOrDefault(bcond => bcond.BoundaryNode.Id == perf.Id);
                if (bc == null)
                {
                    importWarnings.AddWarning("Could not find boundary for " + perf.Name + "\r\nWell-specific boundary pressures imported with well may not be correct");
                    return;
                }

                var importedPerf = importedPerforations.FirstOrDefault(p => p.Name == perf.Name);
                if (importedPerf == null)
                {
                    importWarnings.AddWarning("Couldn't find perforation [" + perf.Name + "] on  the imported well [" + imported.Name);
                    return;
                }

                var importedBc = BoundaryConditions.FirstOrDefault(bcond => bcond.BoundaryNode.Id == importedPerf.Id);
                if (importedBc == null)
                {
                    importWarnings.AddWarning("Could not find boundary for imported perforation " + importedPerf.Name + "\r\nWell-specific boundary pressures imported with well may not be correct");
                    return;
                }

                CopyBoundaryCondition(bc, importedBc);

            }
        }

        /// <summary>
        /// Sets this operations BCs from its Context in the model.
        /// Loads BCs from the operations context and branch terminator.
        /// </summary>
        public void LoadBoundaryConditionsFromModel()
        {
            DeleteEmptyBoundaryConditions();

            // try to create the outflow first, since ppl will choose NA and then GO
            CreateWellBoundaryCondition(Context as WellHead, new DoNothingBoundaryPairs());

            // inflow - BranchTerminator
            // BranchTerminator could be any equipment that represents a beginning of branch, include searating
            CreateSourceBoundaryCondition(Context as Source, new DoNothingBoundaryPairs());

            CreateJunctionBoundaryCondition(Context as Junction, new DoNothingBoundaryPairs());
        }

        /// <summary>
        /// Creates BCs for the active inflows of a well and deletes the BCs that no longer match an inflow.
        /// </summary>
        /// <param name="well"></param>
        /// <param name="boundaryPairs"></param>
        public override void CreateWellBoundaryCondition(WellHead well,[NamedParameter]  ICollection<BoundaryPair> boundaryPairs)
        {
            if (well != null && well == Context)
            {
                foreach (FluidLink inflow in well.Inflows.Where(i => i.IsActive))
                {
                    // add if new (perforation .... )
                    bool found = BoundaryConditions.Any(bc => bc.BoundaryNode.DurableId == inflow.DurableId);

                    if (!found)
                    {
                        CreateInflowBoundaryCondition(well, inflow, boundaryPairs);
                    }
                }

                foreach (BoundaryPair bc in BoundaryConditions)
                {
                    bool found = well.Inflows.Any(inflow => bc.BoundaryNode.DurableId == inflow.DurableId);

                    // MPP also has outlet as wellstreamoutlet
                    bool isInjectWell = well.IsInjection && well.WellStreamOutlet != null;
                    if (!found && !isInjectWell)
                    {
                        var t = HostingUtil.CheckTransaction();
                        t.Lock(bc);
                        global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete(bc);
                    }
                }

                BoundaryPair wellBoundaryPair = BoundaryConditions.FirstOrDefault(bc => bc.BoundaryNode.DurableId == well.DurableId);

                if (wellBoundaryPair == null || wellBoundaryPair.IsEmpty())
                {
                    //NA uses pressure. Need to add default surface condition to a source if it is an injection well
                    CreateWellStreamOutletBoundaryCondition(well, boundaryPairs);
                }
            }
        }

        /// <summary>
        /// Create Source boundary condition. If there is a non-empty BC already, then return it. Otherwise delete
        /// the existing empty BC and create a new BC.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="equip"></param>
        /// <param name="boundaryPairs"></param>
        /// <returns></returns>
        protected override BoundaryPair CreateSourceBoundaryCondition(Source source, Equipment equip, [NamedParameter] ICollection<BoundaryPair> boundaryPairs)
        {
            BoundaryPair bcSource = BoundaryConditions.FirstOrDefault(bc => bc.BoundaryNode.DurableId == equip.DurableId);

            if (bcSource != null && !bcSource.IsEmpty())
            {
                return bcSource;
            }

            //existing BC are deleted here
            if (bcSource != null)
            {
                DeleteBoundaryCondition(bcSource);
            }

            return base.CreateSourceBoundaryCondition(source, equip, boundaryPairs);
        }

        /// <summary>
        /// Gets whether this boundary condition is valid.
        /// Check context and connectivity between boundary node and operation.
        /// in case of nodal - boundary node can be
        ///  -     perforation of the well
        ///        source at the branch end
        ///        junction treated as source that is the context
        ///        
        /// do NOT delete BCs in here.
        /// </summary>
        /// <param name="bc"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public override bool IsBoundaryConditionValid(BoundaryPair bc, IStatus status)
        {
            if (Context == null)
            {
                status.SignalMessage(Strings.BC_Invalid_PointToNoOperation(bc.Name, this.Name));
                return false;
            }

            if (bc.BoundaryNode == null)
            {
                status.SignalMessage(Strings.BC_Invalid_PointsToNoBoundaryNode(bc.Name, this.Name));
                return false;
            }

            Perforation perf = bc.BoundaryNode as Perforation;
            Source source = bc.BoundaryNode as Source;
            Junction junction = bc.BoundaryNode as Junction;

            //Need to allow Junction that is treated as Source to be boundary node for Context operation
            if (junction != null && Context == junction && junction.TreatAsSource)
            {
                return true;
            }

            if (perf != null)
            {
                if (perf.WellString?.Borehole?.WellHead == null)
                {
                    status.SignalMessage(Strings.BC_Invalid_PointToNotFoundBorehole(bc.Name, this.Name));
                    return false;
                }
                WellHead th = perf.WellString.Borehole.WellHead;
                if (Context == th)
                {
                    return true;
                }
                else
                {
                    status.SignalMessage(Strings.BC_Invalid_PointsToPerfOfAnotherBorehole(bc.Name, this.Name));

                    return false;
                }
            }
            else if (source != null)
            {
                if (Context.GetType() != typeof(Source))
                {
                    status.SignalMessage(Strings.BC_Invalid_PointsToSourceNotNAOperation(bc.Name, this.Name));
                    return false;
                }
                if (Context == source)
                {
                    return true;
                }

                //it is wellstream but operation referes to other source. 
                WellHead well = Context as WellHead;
                if (well == null)
                {
                    status.SignalMessage(Strings.BC_Invalid_PointsToSourceNotContext(bc.Name, this.Name));
                    return false;
                }

                //* must have a well stream defined
                //* the well must be an injector
                //* the well stream and the source in the operation must be the same
                if (well.WellStreamOutlet == null || !well.IsInjection)
                {
                    status.SignalMessage(Strings.BC_Invalid_PointsToSourceOutletWellNotInjection(bc.Name, this.Name));
                    return false;
                }

                if (well.WellStreamOutlet != source)
                {
                    status.SignalMessage(Strings.BC_Invalid_PointsToSourceOutletNotOutlet(bc.Name, this.Name));
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates a surface condition BC at the well stream outlet of an injection well.
        /// </summary>
        /// <param name="well"></param>
        /// <param name="boundaryPairs"></param>
        public override void CreateWellStreamOutletBoundaryCondition(WellHead well,[NamedParameter]  ICollection<BoundaryPair> boundaryPairs)
        {
            // this could be a network value, so check for injector etc
            if (well.IsInjection && well.WellStreamOutlet != null)
            {
                BoundaryPair bc = CreateSourceBoundaryCondition(well.WellStreamOutlet, well, boundaryPairs);
                bc.IsSurfaceCondition = true;
            }
        }
        #endregion/internal tasks

        /// <summary>
        /// Gets a list of Additional additional output variables
        /// </summary>
        public override IEnumerable<IOutputVariable> AdditionalOutputVariables
        {
            get
            {
                yield return new OutputVariable(OutputNames.Node_VLP, CoreResourceStrings.out_Node_VLPName, CoreResourceStrings.out_Node_VLPDescription, OutputVariableType.Sensitivity);
                if (IsWellMultiPointing)
                {
                    yield return new OutputVariable(OutputNames.NodalAnalysis_IPR_AtProductivityIndexMax, CoreResourceStrings.out_IPR_AtProductivityIndexMaxName, CoreResourceStrings.out_IPR_AtProductivityIndexMaxDescription, OutputVariableType.Perforation);
                }

                yield return new OutputVariable(OutputNames.Perforation_PressureU, CoreResourceStrings.out_Perf_PressureDownstreamOfPerforationName, CoreResourceStrings.out_Perf_PressureDownstreamOfPerforationDescription, OutputVariableType.Perforation);

                yield return new OutputVariable(OutputNames.Perforation_PressureD, CoreResourceStrings.out_Perf_PressureUpstreamOfPerforationName, CoreResourceStrings.out_Perf_PressureUpstreamOfPerforationDescription, OutputVariableType.Perforation);

                yield return new OutputVariable(OutputNames.Perforation_Rate, CoreResourceStrings.out_Perf_FlowRateName, CoreResourceStrings.out_Perf_FlowRateDescription, OutputVariableType.Perforation);

                yield return new OutputVariable(OutputNames.Perforation_PressureDrop, CoreResourceStrings.out_Perf_PressureDropName, CoreResourceStrings.out_Perf_PressureDropDescription, OutputVariableType.Perforation);

                yield return new OutputVariable(OutputNames.NodalAnalysis_IPR_AtProductivityIndexMax_Pressure, CoreResourceStrings.out_IPR_AtProductivityIndexMax_PressureName, CoreResourceStrings.out_IPR_AtProductivityIndexMax_PressureDescription, OutputVariableType.Node);

                yield return new OutputVariable(OutputNames.NodalAnalysis_IPR_AtProductivityIndexMax_Rate, CoreResourceStrings.out_IPR_AtProductivityIndexMax_RateName, CoreResourceStrings.out_IPR_AtProductivityIndexMax_RateName, OutputVariableType.Node);

                yield return new OutputVariable(OutputNames.Physics_ReynoldsNumber_BorePerf, CoreResourceStrings.out_Physics_ReynoldsNumber_BorePerfName, CoreResourceStrings.out_Physics_ReynoldsNumber_BorePerfDescription, OutputVariableType.Perforation);
            }
        }

        /// <summary>
        /// The validation message for an operation displays the name of the selected Operation that cannot be run,
        /// or a default text when the operation has no name.
        /// </summary>
        /// <returns></returns>
        internal override string GetValidationPath()
        {
            if (!string.IsNullOrWhiteSpace(this.Name))
            {
                return this.Name;
            }
            return CoreResourceStrings.Validation_NAOperation;
        }

        #region Generated Interface and Facade code
		
        #region Constructor

        internal NodalAnalysisOperation(IDomainObjectImpl domainObjectImpl) : base((IFacadeAccessor)null, domainObjectImpl) { }

        internal NodalAnalysisOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        #endregion

        #region Interface Helpers

        /// <summary>
        /// Helper accessor for the Implementation object of type IImplNodalAnalysisOperation 
        /// </summary>
        private IImplNodalAnalysisOperation NodalAnalysisImpl 
        {
            get{ return (IImplNodalAnalysisOperation) Implementation; }
        }

        /// <summary>
        /// The Interface type of the Impl object from which the Facade class originates.
        /// </summary>
        public static Type InterfaceType
        {
           get{ return typeof(IImplNodalAnalysisOperation); }
        }

        #endregion


        #region Attributes

        /// <summary>
        /// Limits
        /// </summary>
        [Description("")]
        public NodalAnalysisLimits Limits
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<NodalAnalysisLimits>(NodalAnalysisImpl.Limits);
            }
            set
            {
                Util.WriteAccess(this);
                NodalAnalysisImpl.Limits = (IImplNodalAnalysisLimits) this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }


        /// <summary>
        /// MeasurementPoint
        /// </summary>
        [Description("")]
        public MeasurementPoint MeasurementPoint
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<MeasurementPoint>(NodalAnalysisImpl.MeasurementPoint);
            }
            set
            {
                Util.WriteAccess(this);
                NodalAnalysisImpl.MeasurementPoint = (IImplMeasurementPoint) this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }


        /// <summary>
        /// This method returns null object
        /// </summary>
        public virtual NodalAnalysisOperation NullObject
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<NodalAnalysisOperation>(null);
            }
        }


        /// <summary>
        /// OutflowFluidSensitivity
        /// </summary>
        [Description("")]
        public SpecialSensObject OutflowFluidSensitivity
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<SpecialSensObject>(NodalAnalysisImpl.OutflowFluidSensitivity);
            }
            set
            {
                Util.WriteAccess(this);
                NodalAnalysisImpl.OutflowFluidSensitivity = (IImplSpecialSensObject) this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }


        /// <summary>
        /// OutflowSystemSensitivity
        /// </summary>
        [Description("")]
        public SpecialSensObject OutflowSystemSensitivity
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<SpecialSensObject>(NodalAnalysisImpl.OutflowSystemSensitivity);
            }
            set
            {
                Util.WriteAccess(this);
                NodalAnalysisImpl.OutflowSystemSensitivity = (IImplSpecialSensObject) this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }


        /// <summary>
        /// OutletPressure
        /// </summary>
        [Description("")]
        [UnitMeasurement("Pressure")]
        public double OutletPressure
        {
            get
            {
                return NodalAnalysisImpl.OutletPressure;
            }
            set
            {
                Util.WriteAccess(this);
                NodalAnalysisImpl.OutletPressure = value;
            }
        }
#endregion/Attributes

        /// <summary>
        /// Inequality operator.
        /// </summary>
        /// <param name="nodalAnalysisOperation1"></param>
        /// <param name="nodalAnalysisOperation2"></param>
        /// <returns></returns>
        public static bool operator !=(NodalAnalysisOperation nodalAnalysisOperation1, NodalAnalysisOperation nodalAnalysisOperation2)
        {
            return !(nodalAnalysisOperation1 == nodalAnalysisOperation2);
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="nodalAnalysisOperation1"></param>
        /// <param name="nodalAnalysisOperation2"></param>
        /// <returns></returns>
        public static bool operator ==(NodalAnalysisOperation nodalAnalysisOperation1, NodalAnalysisOperation nodalAnalysisOperation2)
        {
            return OperatorEqualEqualHelper(nodalAnalysisOperation1, nodalAnalysisOperation2);
        }
		

        #region ICreateArgs Interface
        /// <summary>
        /// Creation Structure for <see cref="NodalAnalysisOperation"/>
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class NodalAnalysisOperationCreateArgs : ICreateArgs
        {
            #region ICreateArgs Members
            string m_Name;
            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
            #endregion
        }
        #endregion

        #endregion


        #region Internal Overrides

        /// <summary>
        /// Generated accessor override
        /// </summary>
        /// <param name="dict">dictionary to populate</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Call Getter passing a delegate with my way to get data
            dict.Add(nameof(OutletPressure), delegate(object me) { return (me as NodalAnalysisOperation).OutletPressure; });
            dict.Add(nameof(MeasurementPoint), delegate(object me) { return (me as NodalAnalysisOperation).MeasurementPoint; });
            dict.Add(nameof(Limits), delegate(object me) { return (me as NodalAnalysisOperation).Limits; });
            dict.Add(nameof(OutflowFluidSensitivity), delegate(object me) { return (me as NodalAnalysisOperation).OutflowFluidSensitivity; });
            dict.Add(nameof(OutflowSystemSensitivity), delegate(object me) { return (me as NodalAnalysisOperation).OutflowSystemSensitivity; });
            if (!dict.ContainsKey(nameof(DurableId)))
            {
                dict.Add(nameof(DurableId), delegate(object me) { return (me as NodalAnalysisOperation).DurableId; });
            }
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Called when the object is uncached.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Generated setter override
        /// </summary>
        /// <param name="dict"></param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict[nameof(OutletPressure)] = delegate(object me, object value) {(me as NodalAnalysisOperation).OutletPressure = (double) value;};
            dict[nameof(MeasurementPoint)] = delegate(object me, object value) {(me as NodalAnalysisOperation).MeasurementPoint = (MeasurementPoint) value;};
            dict[nameof(Limits)] = delegate(object me, object value) {(me as NodalAnalysisOperation).Limits = (NodalAnalysisLimits) value;};
            dict[nameof(OutflowFluidSensitivity)] = delegate(object me, object value) {(me as NodalAnalysisOperation).OutflowFluidSensitivity = (SpecialSensObject) value;};
            dict[nameof(OutflowSystemSensitivity)] = delegate(object me, object value) {(me as NodalAnalysisOperation).OutflowSystemSensitivity = (SpecialSensObject) value;};
            base.SetAttributeValue(dict);
        }

		#endregion

        #region NodalAnalysisOperation-specific methods
	        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public override bool Equals(Object o)
        {
            NodalAnalysisOperation typedObj = o as NodalAnalysisOperation;
            if(o != null && typedObj == null)
                return false;
            else
                return this == typedObj;
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return this.DurableId.GetHashCode();
        }
        #endregion /NodalAnalysisOperation-specific methods
    }
}
