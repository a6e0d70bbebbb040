/*
 * Models a calculation task that runs along one branch of the first network. The branch starts at
 * a context equipment, usually a well head, and ends at a branch terminator. GetBranchEnd and
 * GetValidOutletEquipment pick the terminator from the well's outlet equipment and the active
 * branch. The Get/SetTask pressure methods fill inlet and outlet pressures from the producer or
 * context, swapping the roles of inlet and outlet for injection wells. The CanAdd methods filter
 * which sensitivity variables may be offered for the chosen calculated variable. InitializeContext
 * must run in this order: set Context, reset the branch end for producing wells, copy Context into
 * Producer, then load boundary conditions. Every property reads and writes an implementation
 * object through the facade accessor, and multi-step edits run in a transaction that locks the
 * object before committing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Export;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Velroren.Production.PVTServicesWrapper;
using Velroren.Production.PVTToolboxWrapper;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Auto-generated classes for domain model v4.11.0

    /// <summary>
    /// SingleBranchOperation
    /// </summary>
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public abstract partial class SingleBranchOperation : Operation, ISingleBranchOperation
    {
        #region Public methods

        /// <summary>
        /// whether NumCases need calculated
        /// </summary>
        /// <returns>true:need to calculate</returns>
        protected bool NeedToCalculatedNumCases()
        {
            // Case counting only applies when the context is a piece of equipment; any other
            // context yields false, and GetNumCases then returns 0.
            Equipment contextEquipment = Context as Equipment;
            if (contextEquipment == null)
            {
                return false;
            }

            // The terminator argument is passed as null here, unlike the other calls that pass
            // BranchTerminator, so the loop below does its own stop at BranchTerminator.
            List<NamedItem> activeEquipments = DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(Model.Networks[0],
                contextEquipment, null);
            // The first spot report found makes the answer true, whether it sits directly in the
            // branch or among a well head's own equipment.
            foreach (NamedItem eqi in activeEquipments)
            {
                var spotReport = eqi as SpotReport;
                if (spotReport != null)
                {
                    return true;
                }

                var wellHead = eqi as WellHead;
                if (wellHead != null)
                {
                    // A well head counts when any of its equipment is a spot report, even though
                    // the spot report itself is not a branch item.
                    List<SpotReport> spotReports = wellHead.AllEquipments<SpotReport>().ToList();
                    if (spotReports.Any())
                    {
                        return true;
                    }
                }

                //end the loop when it points to the branch terminator
                if (eqi == BranchTerminator)
                {
                    // The terminator is tested as a spot report or well head before the break, so
                    // a terminator of either kind still counts.
                    break;
                }
            }

            // Reached when no spot report was found up to the terminator, or up to the end of the
            // list when the terminator is not in it.
            return false;
        }

        // Bug19153926: Hide select variables that do not support multi core Sensitivity in Advanced Nodal in VOG version
        // this method is used to hide perforation
        /// <summary>
        /// can add sensitivity variable
        /// </summary>
        ///<param name="sensitivityVariable">SensitivityVariableDisplay property</param>
        /// <param name="calculatedVariableType">CalcVariableType property</param>
        /// <returns>if true we can add sensitivity variable</returns>
        protected bool CanAddSensitivityVariable(SensitivityVariableDisplay sensitivityVariable, CalcVariableType calculatedVariableType)
        {
            // A null variable is always accepted; the restrictions below only concern specific
            // perforation and system variables.
            if (sensitivityVariable == null)
            {
                return true;
            }

            // Only a well head context restricts the choice; operations on other contexts may add
            // any variable.
            WellHead wellHead = Context as WellHead;
            if (wellHead == null)
            {
                return true;
            }

            // Injection wells computing outlet pressure and production wells computing inlet
            // pressure share one check. Custom calculations use the calc-variable check, and every
            // other combination falls through to true.
            switch (calculatedVariableType)
            {
                case CalcVariableType.calcOutletPressure:
                    // For production wells, outlet pressure is not filtered here.
                    if (wellHead.WellType != WellType.Injection)
                    {
                        break;
                    }

                    // Rejects the outlet pressure of the deepest active perforation of an
                    // injection well.
                    return CanAddSensitivityVariableOnMultiPointingWellForOutletPressure(sensitivityVariable, wellHead);

                case CalcVariableType.calcInletPressure:
                    // WellHead of advanced well type does not have the InletPressure attribute
                    if (wellHead.WellType != WellType.Production)
                    {
                        // Any non-production well type, injection included, is not filtered for
                        // inlet pressure.
                        break;
                    }

                    // Production wells calculating inlet pressure reuse the outlet-pressure
                    // perforation check.
                    return CanAddSensitivityVariableOnMultiPointingWellForOutletPressure(sensitivityVariable, wellHead);
                case CalcVariableType.calcCustom:
                    // In custom mode, the comparison is made against the operation's own
                    // CalcVariable.
                    return CanAddSensitivityVariableOnMultiPointingWellForCalculationVariable(sensitivityVariable, wellHead);
            }

            return true;
        }

        /// <summary>
        /// Rejects exactly one combination: the outlet pressure property whose base object is the
        /// deepest active perforation of the well. Every other variable passes.
        /// </summary>
        private bool CanAddSensitivityVariableOnMultiPointingWellForOutletPressure(SensitivityVariableDisplay sensitivityVariable, WellHead wellHead)
        {
            if (sensitivityVariable.PropertyName != CoreResourceStrings.OutletPressureLabel)
            {
                return true;
            }

            // Deepest active perforation by depth. LastOrDefault gives null when no perforation is
            // active, and then the comparison below lets every perforation through.
            Perforation lastPerforation = wellHead.Perforations.Where(p => p.IsActive).OrderBy(p => p.Location.Depth).LastOrDefault();
            Perforation perforation = sensitivityVariable.BaseObject as Perforation;
            if (perforation == null)
            {
                return true;
            }

            // Example: active perforations at depths 1500 and 2000 make the 2000 one last, so its
            // outlet pressure is refused while the 1500 one is allowed.
            return lastPerforation != perforation;
        }

        /// <summary>
        /// Forbids sensitising on the very variable being calculated. When the calculated variable
        /// is the outlet pressure of the deepest active perforation, it also forbids the matching
        /// pressure on a special sensitivity object: inlet pressure for production wells, outlet
        /// pressure for injection wells.
        /// </summary>
        private bool CanAddSensitivityVariableOnMultiPointingWellForCalculationVariable(SensitivityVariableDisplay sensitivityVariable, WellHead wellHead)
        {
            // Without a calculation variable or its base object there is nothing to compare
            // against, so everything is allowed.
            if (CalcVariable == null || sensitivityVariable == null || CalcVariable.BaseObject == null)
            {
                return true;
            }

            // The same owner and the same property name means the sensitivity would vary the value
            // that is being solved for.
            if (sensitivityVariable.BaseObject == CalcVariable.BaseObject && sensitivityVariable.PropertyName == CalcVariable.PropertyName)
            {
                return false;
            }

            // The remaining rules only apply when the calculated variable belongs to a
            // perforation.
            Perforation calculatedVariableBaseObjectPerforation = CalcVariable.BaseObject as Perforation;
            if (calculatedVariableBaseObjectPerforation == null)
            {
                return true;
            }

            // Computed the same way as in the outlet-pressure check: the deepest active
            // perforation, or null when none is active.
            Perforation lastPerforation = wellHead.Perforations.Where(p => p.IsActive).OrderBy(p => p.Location.Depth).LastOrDefault();
            if (calculatedVariableBaseObjectPerforation != lastPerforation)
            {
                return true;
            }

            // Only an outlet-pressure calculation at that deepest perforation triggers the
            // special-object rule.
            if (CalcVariable.PropertyName != CoreResourceStrings.OutletPressureLabel)
            {
                return true;
            }

            // Only special sensitivity objects such as system or gas lift data are restricted from
            // here on; other owners pass.
            SpecialSensObject specialSensObject = sensitivityVariable.BaseObject as SpecialSensObject;
            if (specialSensObject == null)
            {
                return true;
            }
            // Well types other than production and injection are not restricted.
            switch (wellHead.WellType)
            {
                case WellType.Production:
                    return CoreResourceStrings.InletPressureLabel != sensitivityVariable.PropertyName;
                case WellType.Injection:
                    return CoreResourceStrings.OutletPressureLabel != sensitivityVariable.PropertyName;
                default:
                    return true;
            }
        }

        #endregion


        /// <summary>
        /// IsWellMultiPointing property
        /// </summary>
        public bool IsWellMultiPointing
        {
            get
            {
                // A context that is not a well head is never multi pointing.
                WellHead well = Context as WellHead;
                if (well == null)
                {
                    return false;
                }

                // required condition added on 28/01/2013 to hide optimisation based on wellhead outlet
                // pressure or wellhead inlet pressure
                // for TED wells, if selected GL injection location is not active (ie. inactive perforation)
                // and optimising either on wellhead inlet/outlet pressure then should exclude multi pointing
                if (!VpcFlag.IsVpcActive())
                {
                    // Without the VPC flag, all three conditions are needed: multi pointing, a gas
                    // lift valve in use, and at least one active gas lift injection.
                    return well.IsMultiPointing && well.UseGasliftValve &&
                           well.AllEquipments<GasLiftInjection>().Any(e => e.IsActive);
                }
                else
                {
                    // With the VPC flag, IsMultiPointing and UseGasliftValve are not consulted; an
                    // active gas lift injection and SupportsVPC are enough.
                    return well.AllEquipments<GasLiftInjection>().Any(e => e.IsActive) && SupportsVPC;
                }
            }
        }

        /// <summary>
        /// IsGasliftSensitivity
        /// </summary>
        /// <param name="sensType">sensType</param>
        /// <returns>bool</returns>
        public bool IsGasliftSensitivity(SensitivityVariableType sensType)
        {
            // Operations that do not support gas lift diagnostics never report gas lift
            // sensitivities.
            if (!SupportsGLDiag)
            {
                return false;
            }
            // Only the first sensitivity of the requested type is examined; later ones with the
            // same type are ignored.
            SensitivityVariable sens = SensitivityList.FirstOrDefault(x => x.VariableType == sensType);
            if (sens == null)
            {
                return false;
            }
            // A sensitivity owned by anything other than a special sensitivity object is not a gas
            // lift sensitivity.
            SpecialSensObject specialSensObject = sens.PropertyOwner as SpecialSensObject;
            if (specialSensObject == null)
            {
                return false;
            }
            // The owner's sensitivity type decides, so system-data or other special objects return
            // false.
            return specialSensObject.SensitivityType == SpecialSensObjectType.GasliftData;
        }

        #region Public methods

        /// <summary>
        /// Checks the necessity of outlet pressure calculation property
        /// </summary>
        /// <returns>if true it's necessary for calculation</returns>
        public bool NeedOutletPressure()
        {
            //Check the specific cases that outlet pressure does not require
            ////Operation type:Deliver point -> Could not select outlet pressure.
            ////TaskFlowlineOutflow/TaskSystemTemp/ PerformanceTableGenerator/TaskPerformanceTableGenerator/TaskHydraulicTableGenerator/TaskPressureTransientResponse 
            ////  -> Default set: CalcVariableType = FLOWRATE
            ////TaskPressureProfileAlongJourney::	-> Could not select outlet pressure
            ////  TaskEndPoint:SingleBranchEndData/TaskPipelineFlowCheck:	-> Starting from producer/source/well
            bool isProducerSourceOrJunction = false;

            //checks whether the producer is a source or not if it is a source then it is not necessary
            if (Producer is Source)
            {
                // A source producer fixes the inlet, so it is one of the two producer kinds that
                // can make outlet pressure unnecessary.
                isProducerSourceOrJunction = true;
            }
            else
            {
                // A junction only counts here when it is treated as a source; an ordinary junction
                // leaves the flag false.
                Junction producerJunction = Producer as Junction;
                //checks whether the producer is a Junction or not and also checks whether the junction
                //object is treated as a source or not if it is a source then it is not necessary
                if (producerJunction != null && producerJunction.TreatAsSource)
                {
                    isProducerSourceOrJunction = true;
                }
            }

            // Used below to detect an injection well as the start of the branch.
            WellHead producerWellHead = Producer as WellHead;

            //contextwellhead denotes the context well of the wellhead or well operation,this context well
            //is fixed well for whom the well operation performs the task
            WellHead contextWellHead = BranchTerminator as WellHead;
            // The context well is taken from BranchTerminator, not from Context, so the injection
            // test refers to the branch end.
            bool isContextInjectorWell = contextWellHead != null && contextWellHead.IsInjection;

            // Example: a source producer with an injection well as terminator returns false before
            // any other check.
            if (isProducerSourceOrJunction && isContextInjectorWell) return false;

            // An injection well as producer never needs an outlet pressure, whatever the
            // terminator is.
            if (producerWellHead != null && producerWellHead.IsInjection)
            {
                return false;
            }

            // When outlet pressure is itself the calculated variable, it is not an input.
            if (CalculationVariableType == CalcVariableType.calcOutletPressure) return false;

            //if it's not the specific case then it is necessary for calculation
            return true;
        }

        #endregion

        /// <summary>
        /// Returns the active equipment from the context to BranchTerminator that takes part in
        /// heat transfer and flow correlation validation. When some of that equipment is excluded,
        /// the model-level correlation item is added once.
        /// </summary>
        public override IEnumerable<IHeatTransferAndFlowCorrelations> GetWellsAndFlowlinesForTpaValidation()
        {
            // A non-equipment context has no branch to validate, so the result is empty.
            Equipment contextEquipment = Context as Equipment;
            if (contextEquipment == null)
            {
                return Enumerable.Empty<IHeatTransferAndFlowCorrelations>();
            }
            List<NamedItem> activeEquipments = DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(Model.Networks[0],
                contextEquipment,
                BranchTerminator);

            // Only branch items implementing the correlation interface are considered; other
            // equipment is dropped silently.
            IEnumerable<IHeatTransferAndFlowCorrelations> taskPathsItems = activeEquipments.OfType<IHeatTransferAndFlowCorrelations>();
            IEnumerable<IHeatTransferAndFlowCorrelations> taskPathsItemsToConsider = taskPathsItems.Where(i => i.ShouldCheckForTpaValidation);
            // Both sequences are lazy and are enumerated for these counts. Example: three
            // correlation items with one excluded gives counts 2 and 3, so the two items plus the
            // model item are returned.
            if (taskPathsItemsToConsider.Count() != taskPathsItems.Count())
            {
                return taskPathsItemsToConsider.Concat(new[] { OperationTpaValidator.ModelHeatAndCorrelationItem });
            }
            // When nothing is excluded, the model item is not added.
            return taskPathsItemsToConsider;
        }

        /// <summary>
        /// The property name used both as the issue's property and as the last path element of VPC
        /// warnings; overrides change both.
        /// </summary>
        public override string VpcWarningPropertyName
        {
            get
            {
                return CoreStrings.InjectionOptionLabel;
            }
        }

        public override ValidationIssue ValidateWellVpc(WellHead well)
        {
            // VPC warnings only exist while the VPC flag is active.
            if (!VpcFlag.IsVpcActive())
            {
                return null;
            }
            // There is no warning without a well, for wells without a gas lift valve, or for
            // operation types listed in _operationSupportingVpcValve. That list is matched on the
            // exact runtime type.
            if (well == null || !well.UseGasliftValve || _operationSupportingVpcValve.Contains(GetType()))
            {
                return null;
            }
            // The well path element is the well label, plus a colon and the name only when the
            // name is non-empty.
            String wellPath = CoreResourceStrings.Validation_Well + (String.IsNullOrEmpty(well.Name) ? "" : CoreResourceStrings.Validation_Colon + well.Name);

            // The path reads well, then artificial lift equipment, then the warning property, and
            // GetPath joins it.
            List<String> pathList = new List<String>() { wellPath, CoreResourceStrings.Validation_ArtificialLiftEquipment, VpcWarningPropertyName };

            String message = "[" + CoreResourceStrings.VpcWarning;
            var issueWithinWell = new ValidationIssue(GetPath(pathList), this, VpcWarningPropertyName, well, null,
                ValidationMessageType.Others, message);
            // Raised to warning level, so it is reported rather than treated as a blocking issue.
            issueWithinWell.setValidationIssueLevel(ValidationIssueLevel.ValidationWarning);
            // Navigating from the issue goes to the well, not to this operation.
            issueWithinWell.RedirectTo = well;
            return issueWithinWell;
        }

        public override void OnWellImported(WellHead original, WellHead imported, INuTransaction t, IImportWarnings importWarnings)
        {
            // Base handling runs first; this override then retargets the operation to the imported
            // well.
            base.OnWellImported(original, imported, t, importWarnings);

            // Only operations whose context is the replaced well are changed. A terminator equal
            // to the original well on another context is left alone.
            if (Context == original)
            {
                // The lock is taken before Context and BranchTerminator are rewritten within the
                // caller's transaction.
                t.Lock(this);
                Context = imported;
                if (BranchTerminator == original)
                {
                    BranchTerminator = imported;
                }
            }
        }

        /// <summary>
        /// Restricts only system-data special sensitivity objects. It hides the system property
        /// that the calculated variable already solves for.
        /// </summary>
        public override bool CanAddSensitivityVariableToList(SensitivityVariableDisplay sensitivityVariable, CalcVariableType calculatedVariableType)
        {
            // Variables without an owner are always accepted.
            if (sensitivityVariable == null || sensitivityVariable.BaseObject == null)
            {
                return true;
            }

            SpecialSensObject specialSensObject = sensitivityVariable.BaseObject as SpecialSensObject;
            // Gas lift data, other special types and ordinary owners pass unfiltered.
            if (specialSensObject == null || specialSensObject.SensitivityType != SpecialSensObjectType.SystemData)
            {
                return true;
            }

            switch (calculatedVariableType)
            {
                case CalcVariableType.calcInletPressure:
                    // Example: when solving inlet pressure, the system inlet pressure is hidden
                    // but the system outlet pressure is still offered.
                    return CoreResourceStrings.InletPressureLabel != sensitivityVariable.PropertyName;
                case CalcVariableType.calcOutletPressure:
                    return CoreResourceStrings.OutletPressureLabel != sensitivityVariable.PropertyName;
                case CalcVariableType.calcFlowrate:
                    // In flowrate mode all three phase rates are hidden, because any of them would
                    // fix the rate being solved.
                    string[] propertiesToExcludeInFlowrateMode = new[]
                    {
                        CoreResourceStrings.LiquidRateLabel,
                        CoreResourceStrings.GasRateLabel,
                        CoreResourceStrings.WaterRateLabel
                    };

                    bool isExcluded = propertiesToExcludeInFlowrateMode.Contains(sensitivityVariable.PropertyName);
                    return !isExcluded;
                case CalcVariableType.calcCustom:
                    // Custom calculations leave system data unfiltered.
                    return true;
                default:
                    // Any CalcVariableType value not listed above throws, so a new enum member
                    // needs a case here.
                    throw new ArgumentOutOfRangeException("calculatedVariableType", calculatedVariableType, null);
            }
        }

        #region Public methods

        /// <summary>
        /// ResetBranchEnd method
        /// </summary>
        public virtual void ResetBranchEnd()
        {
            // Clearing first makes GetBranchEnd compute the end from scratch instead of validating
            // the current terminator.
            BranchTerminator = null;
            SetBranchEnd();
        }

        /// <summary>
        /// BranchEnd set or reset
        /// </summary>
        /// <param name="forceIt">forceIt property</param>
        public void SetOrResetBranchEnd(bool forceIt)
        {
            // A missing terminator or a forced call asks for a full recomputation. Otherwise the
            // existing terminator is only revalidated.
            if ((BranchTerminator == null) || forceIt)
            {
                // When a reset is not allowed, for example on an injection well with a terminator
                // set, the terminator stays as it is.
                if (CanResetBranchEnd())
                {
                    ResetBranchEnd();
                }
            }
            else
            {
                SetBranchEnd();
            }
        }

        #endregion

        #region Inner properties

        /// <summary>
        /// can ResetBranchEnd
        /// </summary>
        /// <returns>if true we can ResetBranchEnd</returns>
        public bool CanResetBranchEnd()
        {
            // With no terminator set, a reset is always allowed.
            if (BranchTerminator == null)
            {
                return true;
            }

            // Context is preferred; Producer is only consulted when there is no context.
            ModelItem proposedContext = Context != null ? Context : Producer;
            if (proposedContext == null)
            {
                return false;
            }

            // Well with fixed flowrate is now on not supported as context object for nodal operations.
            WellHead wellHead = proposedContext as WellHead;
            // Only production well heads may have their branch end recomputed; injection wells and
            // any non-well context are refused.
            if (wellHead == null || wellHead.IsInjection)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get the end of branch for the well
        /// </summary>
        /// <returns>The end of branch equipment</returns>
        public virtual Equipment GetBranchEnd()
        {
            //Get the default value
            Equipment contextEquipment = Context as Equipment;
            // Without an equipment context no path can be searched, so the current terminator is
            // returned unchanged, null included.
            if (contextEquipment == null)
            {
                // Can't guess branch terminator if context object is not equipment
                return BranchTerminator;
            }

            WellHead well = Context as WellHead;
            if (well == null)
            {
                // For a non-well equipment context, the branch ends at the last equipment on the
                // path from the context towards the terminator, or is null when no path exists.
                var paths = contextEquipment.Network.FindPathsConnectingNodes(contextEquipment, BranchTerminator, false).OfType<Equipment>();
                if (paths.Any())
                {
                    return paths.Last();
                }

                return null;
            }

            // This getter has a side effect: a valid but inactive terminator is cleared, so a
            // later SetBranchEnd cannot keep it.
            if (BranchTerminator != null && BranchTerminator.IsGood && !BranchTerminator.IsActive)
            {
                BranchTerminator = null;
            }

            // Injection wells always end at themselves. Producing wells with no usable terminator
            // fall back to their outlet equipment rules.
            if (well.IsInjection || BranchTerminator == null || !BranchTerminator.IsGood)
            {
                return !well.IsInjection ? GetValidOutletEquipment(well) : well;
            }

            List<NamedItem> activeEquipments = DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(Model.Networks[0],
                well,
                BranchTerminator);
            // A terminator that is not on the well's active branch is replaced by the outlet-based
            // choice; otherwise it is kept.
            if (!activeEquipments.Contains(BranchTerminator))
            {
                return GetValidOutletEquipment(well);
            }
            return BranchTerminator;
        }

        public virtual Equipment GetValidOutletEquipment(WellHead well)
        {
            // Classifies the well's outlet equipment and maps each outcome to an end point.
            WsoType wsoType = IsOutletEquipmentValid(well);
            switch (wsoType)
            {
                case WsoType.Null:
                    {
                        // With no usable outlet equipment, the branch ends at the well itself.
                        return well;
                    }
                case WsoType.Inactive:
                    {
                        // The task needs to calculate to the end for inactive wells
                        List<Equipment> equipments =
                            well.Network.FindPathsConnectingNodes(well, well.WellOutletEquipment, true).OfType<Equipment>().ToList();
                        List<Equipment> pathEquipments =
                            equipments.Where(i => Equals(i, well.WellOutletEquipment) || i.IsActive).ToList();

                        // IndexOf returns -1 when the outlet is not on the path.
                        int woeIndex = pathEquipments.IndexOf(well.WellOutletEquipment);

                        if (woeIndex > 0)
                        {
                            // Example: a path of well, choke and outlet gives index 2, so the
                            // choke, the last active item before the outlet, is the end.
                            return pathEquipments[woeIndex - 1];
                        }

                        // An index of 0 or -1 leaves nothing before the outlet, so the well is
                        // used.
                        return well;
                    }
                case WsoType.OutsideBranch:
                    {
                        // The task needs to calculate to the top for invalid outlet
                        var patsthFromWellHeadToTop = well.Network.FindPathsConnectingNodes(well, null, false).OfType<Equipment>();
                        if (patsthFromWellHeadToTop.Any())
                        {
                            return patsthFromWellHeadToTop.Last();
                        }

                        return well;
                    }
                case WsoType.Ok:
                    {
                        return well.WellOutletEquipment;
                    }
                default:
                    // Reached only if WsoType gains a member without a case here.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The checks are ordered: null or invalid first, then inactive, then branch membership, so
        /// the first failing test gives the result.
        /// </summary>
        protected WsoType IsOutletEquipmentValid(WellHead wellhead)
        {
            if (wellhead.WellOutletEquipment == null || !wellhead.WellOutletEquipment.IsGood) return WsoType.Null;

            if (!wellhead.WellOutletEquipment.IsActive) return WsoType.Inactive;

            // Branch membership is tested on the active branch from the well up to its outlet.
            var activeEquipments = DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(Model.Networks[0],
                wellhead,
                wellhead.WellOutletEquipment);
            if (!activeEquipments.Contains(wellhead.WellOutletEquipment)) return WsoType.OutsideBranch;

            return WsoType.Ok;
        }

        /// <summary>
        /// BranchEnd SetBranchEnd method
        /// </summary>
        public void SetBranchEnd()
        {
            // Assigns only when the value differs, so an unchanged terminator does not pass
            // through the setter's write-access call.
            Equipment equipment = GetBranchEnd();
            if (BranchTerminator != equipment)
            {
                BranchTerminator = equipment;
            }
        }

        #endregion Inner Helper

        #region Protected Helpers

        /// <summary>
        /// Classifies the producer for GetTaskInletPressure. Well heads are tested first, and a
        /// junction only counts as such when it is treated as a source.
        /// </summary>
        protected SingleBranchProducerType GetProducerType()
        {
            if (Producer is WellHead)
            {
                return SingleBranchProducerType.Well;
            }

            if (Producer is Source)
            {
                return SingleBranchProducerType.Source;
            }

            Junction producerJunction = Producer as Junction;
            if (producerJunction != null && producerJunction.TreatAsSource)
            {
                return SingleBranchProducerType.Junction;
            }

            // Any other equipment, an ordinary junction, or a null producer ends up here.
            return SingleBranchProducerType.Other;
        }

        /// <summary>
        /// Each producer kind has its own pressure rule; Other uses the operation's own inlet
        /// pressure unchanged.
        /// </summary>
        public double GetTaskInletPressure(IOperationInletPressure operation)
        {
            switch (GetProducerType())
            {
                case SingleBranchProducerType.Well:
                    return GetWellTaskInletPressure();
                case SingleBranchProducerType.Source:
                    return GetSourceTaskInletPressure(operation);
                case SingleBranchProducerType.Junction:
                    return GetJunctionTaskInletPressure(operation);
                case SingleBranchProducerType.Other:
                    return operation.InletPressure;
                default:
                    // Only reachable if SingleBranchProducerType gains a member.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private double GetJunctionTaskInletPressure(IOperationInletPressure useOperation)
        {
            Junction producerJunction = Producer as Junction;
            if (producerJunction == null)
            {
                // GetProducerType already ensured a junction producer, so this guards direct calls
                // only.
                throw new ArgumentNullException();
            }

            if (!producerJunction.SimpleSource.UsePQCurve)
            {
                // Without a PQ curve, the junction's simple-source pressure fixes the inlet
                // pressure.
                return producerJunction.SimpleSource.Pressure;
            }

            // UsePQCurve is always true here. The test only splits on whether inlet pressure is
            // the calculated variable.
            if (CalculationVariableType != CalcVariableType.calcInletPressure &&
                producerJunction.SimpleSource.UsePQCurve)
            {
                // when it's not inlet pressure, use operation inlet pressure when inlet pressure values are been set by user.
                if (!(useOperation.InletPressure).AlmostEqual(producerJunction.SimpleSource.Pressure))
                {
                    return useOperation.InletPressure;
                }

                return double.NaN;
            }
            // When inlet pressure is being calculated, the operation's value is returned as is.
            return useOperation.InletPressure;
        }

        private double GetSourceTaskInletPressure(IOperationInletPressure operation)
        {
            Source producerSource = Producer as Source;
            if (producerSource == null)
            {
                throw new ArgumentNullException();
            }

            // Same rule as for junctions, but without the calculated-variable split: with a PQ
            // curve, a user value that differs from the source pressure is used, and otherwise the
            // result is NaN.
            if (producerSource.UsePQCurve)
            {
                // when it's not inlet pressure, use operation inlet pressure when inlet pressure values are been set by user.
                if (!(operation.InletPressure).AlmostEqual(producerSource.Pressure))
                {
                    return operation.InletPressure;
                }

                return double.NaN;
            }

            // A source without a PQ curve always supplies its fixed pressure.
            return producerSource.Pressure;
        }

        private double GetWellTaskInletPressure()
        {
            WellHead wellHead = Producer as WellHead;
            if (wellHead == null)
            {
                throw new ArgumentNullException();
            }

            if (!wellHead.IsInjection)
            {
                // For producing wells, the task inlet is the well's own pressure.
                return wellHead.GetPressure();
            }

            //For the injection wells,the well task flowline outflow description is
            //used Well-> Mixing Point-> Flowlinei -> Boundary
            //Task Well is used only for GL Diagnostics. (BUG-19700805)
            return wellHead.WellStreamOutlet.Pressure;
        }

        public double GetTaskOutletPressure(IOperationOutletPressure operation)
        {
            WellHead wellHead = Context as WellHead;
            if (wellHead == null)
            {
                // Without a well head context, the operation's own outlet pressure is used.
                return operation.OutletPressure;
            }

            if (!wellHead.IsInjection)
            {
                // This mirrors GetWellTaskInletPressure: producing wells take the stream outlet
                // pressure as task outlet, and injection wells take the well pressure.
                return wellHead.WellStreamOutlet.Pressure;
            }

            //For the injection wells,the well task flowline outflow description is
            //used Well-> Mixing Point-> Flowlinei -> Boundary
            //Task Well is used only for GL Diagnostics. (BUG-19700805)
            return wellHead.GetPressure();
        }

        /// <summary>
        /// Initializes branch end and outlet pressures
        /// </summary>
        /// <param name="forceIt">property that checks whether it forceIt or not</param>
        public void InitializeTaskBranchEndAndOutletPressure(bool forceIt = false)
        {
            // For both wellhead task and source task, the forceIt works when you first create an operation
            // and setup the value the first time with the well outlet pressure, to keep the same value as
            // the pressure loss task.
            // (BUG-14893905 [6.2 Alpha]: Compressor power values calculate when task created but are not populated in input table)

            // For both wellhead task and source task,
            // if you change your production mode to injection mode, you must force it update with the old
            // wellhead outlet pressure.
            using (var tr = NuDataManager.NewTransaction())
            {
                // The operation is locked once, so both the pressure and terminator updates below
                // commit together.
                tr.Lock(this);

                // Operations that do not implement IOperationOutletPressure pass null, and
                // SetTaskOutletPressure then does nothing.
                SetTaskOutletPressure(this as IOperationOutletPressure, forceIt);

                // The same forceIt flag also drives whether the branch end is recomputed or only
                // revalidated.
                SetOrResetBranchEnd(forceIt);

                tr.Commit();
            }
        }

        public void SetTaskOutletPressure(IOperationOutletPressure operationOutletPressure, bool forceIt)
        {
            if (operationOutletPressure == null)
            {
                // Nothing to set on operations without an outlet pressure.
                return;
            }

            // 1. If forceIt is checked, overwrite the value
            // 2. If forceIt is not checked, simply update the empty value
            if (forceIt || DataHelper.IsNaN(operationOutletPressure.OutletPressure))
            {
                // Example: with forceIt false and an outlet pressure of 30 already set, the value
                // is kept; with NaN it is replaced by the computed pressure.
                operationOutletPressure.OutletPressure = GetTaskOutletPressure(operationOutletPressure);
            }
        }

        #endregion

        #region Virtual Public Methods

        public virtual void ResetSensitivityIfIsGaslift(SensitivityVariableType sensType)
        {
            //Not gaslift well, return
            WellHead wellHead = Producer as WellHead;
            // Only gas lift sensitivities of a well head producer are reset; any other case
            // returns without change.
            if (!IsGasliftSensitivity(sensType) || (wellHead == null))
            {
                return;
            }

            //Find sensitivity
            SensitivityVariable sens = SensitivityList.FirstOrDefault(x => x.VariableType == sensType);

            //Reset sensitivity
            if(sens != null)
                sens.Reset();
        }

        /// <summary>
        /// Calculate number of cases
        /// </summary>
        /// <param name="sensitivities">sensitivities object list</param>
        /// <returns>number of cases</returns>
        public virtual int GetNumCases(IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            // Branches without a spot report, directly or on a well head, report zero cases.
            if (!NeedToCalculatedNumCases())
            {
                return 0;
            }

            // Only the first sensitivity decides the count; an empty sequence gives 0.
            ISensitivityVariableExtension sv = sensitivities.FirstOrDefault();
            if (sv == null)
            {
                return 0;
            }

            // Null and NaN values are not cases. Example: values 100, NaN, null and 200 give 2.
            return sv.ValuesList.Count(v => v != null && v.Value.IsNotNaN());
        }

        public virtual bool IsAlhanati
        {
            get
            {
                WellHead wellHead = Context as WellHead;

                // True only for a well head context whose Alhanati check is set.
                return wellHead != null && wellHead.AlhanatiCheck;
            }
        }

        public virtual String MultiCaseKeyword(String sensitivityVarName)
        {
            // The argument is ignored here; every variable gets the per-well multi-case keyword
            // unless a subclass overrides this.
            return CoreStrings.MultiCasePerWell;
        }

        #endregion

        #region Common operations
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);
            // Only a fresh creation, not a clone or a load, builds the calculation variable and
            // both special sensitivity objects; it then returns early.
            if (isCreate && !isClone)
            {
                IDomainObjectHost host = NuSystem.GetService<IDomainObjectHost>();
                // The new calculation variable is created in the operation's own data source.
                CalcVariable = (CalculationVariable)CalculationVariableAccessor.GetFacadeAccessor(host).Create(DataSource);
                // New operations start by solving for flowrate.
                CalculationVariableType = CalcVariableType.calcFlowrate;

                // The system-data sensitivity owns the system properties filtered by
                // CanAddSensitivityVariableToList.
                InflowSystemSensitivity = SpecialSensObjectAccessor.GetFacadeAccessor(host).Create(DataSource);
                InflowSystemSensitivity.SensitivityType = SpecialSensObjectType.SystemData;
                InflowSystemSensitivity.Name = CoreResourceStrings.SystemDataSensitivityLabel;

                // The gas lift sensitivity is what IsGasliftSensitivity and
                // ResetSensitivityIfIsGaslift look for through the SensitivityList owners.
                GasliftSensitivity = SpecialSensObjectAccessor.GetFacadeAccessor(host).Create(DataSource);
                GasliftSensitivity.SensitivityType = SpecialSensObjectType.GasliftData;
                GasliftSensitivity.Name = CoreResourceStrings.GasliftDataSensitivityLabel;

                return;
            }

            // Before BUG 25447588 fix, SingleBranchOperation is created with a null GasliftSensitivity and a null racing condition
            // happens (or may happen) while Sensitivities getter creates one when the getter is accessed at a time when it's already been
            // created in the database but not yet locally cached. This was happening when running many workflows in parallel.
            // To prevent database from accumulating SpecialSensObject (Glsens) entities which do not belong to any operation,
            // we create it at the time the nodal operation is initialized and lock the domain model so that no racing condition may happen.
            InitializeGasliftSensitivityIfNecessary();
        }

        public bool InitializeContext(ModelItem proposedContext)
        {
            var instance = this;

            // An invalid context leaves the operation unchanged.
            var isValidContextForBranchOperationsObject = instance.IsValidContextForBranchOperations(proposedContext);
            if (!isValidContextForBranchOperationsObject)
            {
                return false;
            }

            // Context is assigned before the branch work, because ResetBranchEnd and GetBranchEnd
            // read it.
            instance.Context = proposedContext;

            Equipment contextEquipment = proposedContext as Equipment;
            Model model = instance.Model;

            if (contextEquipment != null)
            {
                // Like the other branch searches in this class, only the first network is used.
                Network network = model.Networks[0];
                var activeEqList = DataHelper.IsNullObject(network)
                    ? new List<NamedItem>()
                    : network.FindActiveBranchEquipments(contextEquipment, BranchTerminator);
                var activeEq = activeEqList.FirstOrDefault();
                if (contextEquipment is WellHead)
                {
                    WellHead wellhead = contextEquipment as WellHead;
                    if (!wellhead.IsInjection)
                    {
                        // Producing wells get a fresh branch end; injection wells keep their
                        // current terminator. CanResetBranchEnd is not consulted here.
                        instance.ResetBranchEnd();
                    }

                    // Called for every well context, producing or injecting; the base
                    // implementation does nothing.
                    SetOperationDefaultValues(wellhead, false);
                }
            }

            // Phase ratios are switched on for every accepted context, equipment or not.
            UsePhaseRatio = true;
            if (Context != null)
            {
                // Producer becomes null when Context is not equipment, so the producer-based
                // pressure rules then fall to Other.
                Producer = Context as Equipment;
                // Boundary conditions are loaded only after Producer is set.
                LoadBoundaryConditionsFromModel(this);
            }

            // Always true at this point, because invalid contexts returned earlier.
            return isValidContextForBranchOperationsObject;
        }

        public virtual void SetOperationDefaultValues(WellHead wellHead, bool forceIt)
        {
            //empty virtual implementation
        }

        /// <summary>
        /// Checks that the boundary condition refers to a perforation of the task's well and reports the problem otherwise
        /// </summary>
        /// <returns>true if the boundary condition is valid</returns>
        public virtual bool IsBoundaryConditionValid(BoundaryPair bc, IStatus status)
        {
            // Each check reports one message naming the pair and the operation, then stops at the
            // first failure.
            if (bc.BoundaryNode == null)
            {
                status.SignalMessage("Boundary Condition " + bc.Name + " in " + Name + " has no boundary node!");
                return false;
            }

            Perforation perforation = bc.BoundaryNode as Perforation;
            if (perforation == null)
            {
                status.SignalMessage("Boundary Condition " + bc.Name + " in " + Name + " has boundary node other than perforation!");
                return false;
            }

            // The perforation must lead back through its well string and borehole to a well head;
            // a break at any link fails.
            if (perforation.WellString == null || perforation.WellString.Borehole == null ||
                perforation.WellString.Borehole.WellHead == null)
            {
                status.SignalMessage("Boundary Condition " + bc.Name + " in " + Name + " perforation is invalid!");
                return false;
            }

            WellHead perforationWellHead = perforation.WellString.Borehole.WellHead;
            // The perforation may belong to either the context well or the producer well.
            bool isPerforationWellOnTask = Context == perforationWellHead || Producer == perforationWellHead;
            if (!isPerforationWellOnTask)
            {
                status.SignalMessage("Boundary Condition " + bc.Name + " in " + Name + " perforation is not on " + perforationWellHead.Name + "!");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Initialize the gaslift sensitivity object if necessary.
        /// </summary>
        private void InitializeGasliftSensitivityIfNecessary()
        {
            // Already present, for example when created by Initialize on creation, so nothing is
            // done.
            if (GasliftSensitivity != null)
            {
                return;
            }

            // Only objects in the workspace's default data source get a gas lift sensitivity
            // created here; objects from other sources are left as they are.
            if (ProductionWorkspace.CurrentWorkspace.DefaultSource.Id != DataSource.Id)
            {
                // When writing CSL, this CSL object is initialized by calling setAttribute directly hence
                // GasiftSensitivity and InflowSystemSensitivity are already initialized.
                return;
            }

            using (var tr = NuDataManager.NewTransaction())
            {
                // The lock and single commit keep creation, type and name together, so no
                // half-initialised object is saved.
                tr.Lock(this);

                GasliftSensitivity = SpecialSensObjectAccessor.GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).Create(DataSource);
                GasliftSensitivity.SensitivityType = SpecialSensObjectType.GasliftData;
                GasliftSensitivity.Name = CoreResourceStrings.GasliftDataSensitivityLabel;

                tr.Commit();
            }
        }

        public static void ReLoadBoundaryConditionsFromModel(SingleBranchOperation operation)
        {
            // Unlike LoadBoundaryConditionsFromModel, every existing pair is removed first, not
            // only the empty ones.
            operation.DeleteExistingBoundaryConditions();
            LoadBoundaryConditionsFromModel(operation);
        }

        public static void LoadBoundaryConditionsFromModel(SingleBranchOperation operation)
        {
            operation.DeleteEmptyBoundaryConditions();
            // The well boundary condition is built from the context well.
            operation.CreateWellBoundaryCondition(operation.Context as WellHead, new DoNothingBoundaryPairs());
        }

        public static void ResetFlowBoundaryConditions(SingleBranchOperation operation)
        {
            // Only well head contexts have flow boundary conditions to reset.
            WellHead wellhead = operation.Context as WellHead;
            if (wellhead == null)
            {
                return;
            }

            using (var tr = NuDataManager.NewTransaction())
            {
                foreach (FluidLink inflow in wellhead.Inflows)
                {
                    // Pairs are matched to inflows by durable id of the boundary node; inflows
                    // without a pair are skipped.
                    var bp = operation.BoundaryConditions.FirstOrDefault(bc => bc.BoundaryNode.DurableId == inflow.DurableId);
                    if (bp == null)
                    {
                        continue;
                    }

                    // The pair and the operation are locked for each matched inflow before their
                    // ratios change.
                    tr.Lock(bp);
                    tr.Lock(operation);
                    // Clearing both ratios forces InitializeFlowBoundaryCondition to recompute
                    // them.
                    bp.GOR = double.NaN;
                    bp.WaterCut = double.NaN;
                    InitializeFlowBoundaryCondition(operation, wellhead, inflow, bp);
                }
                // One commit covers all inflows, so either all pairs are reset or none.
                tr.Commit();
            }
        }

        /// <summary>
        /// Initializes GOR and water cut values based on phase rate info in flow boundary.
        /// </summary>
        /// <param name="operation">operation that is been worked upon</param>
        /// <param name="well">well head</param>
        /// <param name="inflow">inflow link to the wellhead</param>
        /// <param name="condition">boundary pair that has to be updated</param>
        public static void InitializeFlowBoundaryCondition(SingleBranchOperation operation, WellHead well, FluidLink inflow, BoundaryPair condition)
        {
            double pressure;
            double temperature;
            double gor;
            // Starts as NaN so that, if no flash runs, the water cut branch cannot copy a stale
            // value.
            double waterCut = double.NaN;
            bool flashRequired = false;

            // The standard-condition values are used as the flash conditions below.
            Model.StandardConditionPressureTemperature(out temperature, out pressure);

            //in the case where the BC was normal
            //Calculate GOR value if not present
            var boundaryPair = condition;
            // GOR is recomputed when the gas ratio is given in another form, or when the GOR is
            // missing.
            if ((condition.UseGasRatio != GasOilRatioType.GOR) || double.IsNaN(condition.GOR))
            {
                condition.GOR = FluidRatioConverter.CalculateGOR(boundaryPair);
                // For compositional and MFL fluids, a GOR that the phase rates could not give is
                // taken from a flash of the inflow's fluid instead.
                if (IsCompositionalSensitivityScenario(operation) && condition.GOR.IsNaN())
                {
                    PerformFlashOperation(operation, (IFlashFluid)inflow.GetAssociatedFluid(well.Network.Model), pressure, temperature, out gor, out waterCut);
                    condition.GOR = gor;
                    // Remembers that the flash already produced a water cut, so a second flash is
                    // avoided below.
                    flashRequired = true;
                }
            }

            //Calculate WC value if not present
            if ((condition.UseWaterRatio != GasWaterRatioType.WaterCut) || double.IsNaN(condition.WaterCut))
            {
                // Recomputed on the same terms as GOR: another ratio form or a missing value.
                condition.WaterCut = FluidRatioConverter.CalculateWC(boundaryPair);

                //below is extra done for the BUG:26359097 - [universal mode] GOR and WC get cleared in the sensitivities
                //due to not containing enough phase rates (that don't add to 1)
                if (IsCompositionalSensitivityScenario(operation) && condition.WaterCut.IsNaN())
                {
                    // When the GOR step already flashed, its water cut is reused.
                    if (flashRequired)
                    {
                        condition.WaterCut = waterCut;
                    }
                    else
                    {
                        PerformFlashOperation(operation, (IFlashFluid)inflow.GetAssociatedFluid(well.Network.Model), pressure, temperature, out gor, out waterCut);
                        condition.WaterCut = waterCut;
                    }
                }
            }

            //Choose UseGasRatio as GasOilratio value
            //Choose UseWaterCut as WaterCut value
            condition.UseGasRatio = GasOilRatioType.GOR;
            // After this, both ratio types are GOR and water cut, so later calls only recompute
            // when a value is NaN.
            condition.UseWaterRatio = GasWaterRatioType.WaterCut;
        }

        private static bool IsCompositionalSensitivityScenario(SingleBranchOperation operation)
        {
            // Only compositional and MFL fluid modes can fall back to a flash.
            return (operation.Model.FluidType == FluidMode.fluidCompositional) || (operation.Model.FluidType == FluidMode.fluidMFL);
        }

        public static void PerformFlashOperation(SingleBranchOperation operation, IFlashFluid fluid, double temperature, double pressure, out double gor, out double waterCut)
        {
            // Both outputs stay NaN when the fluid cannot be flashed or the flash gives no value.
            gor = double.NaN;
            waterCut = double.NaN;

            // The explicit cast needs the fluid to be a domain object; a null fluid passes through
            // and returns NaN below.
            var domainObject = (IDomainObject)fluid;
            if (domainObject == null || !domainObject.IsGood || domainObject.Implementation == null)
            {
                return;
            }

            var flashResult = fluid.Flash(pressure, temperature);
            // The liquid-to-gas volume ratio from the flash serves as GOR.
            var volumeRatio = flashResult.VolumeRatio(pvtEnumPhase.PVT_LIQUID, pvtEnumPhase.PVT_GAS);
            if (volumeRatio.HasValue)
            {
                // Extreme ratios are mapped to NaN or infinity before being stored.
                gor = GetSaneNumericValue(volumeRatio.Value);
            }

            var watercut = flashResult.Watercut();
            if (watercut.HasValue)
            {
                // The flash water cut is converted to SI units before it is returned.
                waterCut = Velroren.Production.Engineering.Model.Infrastructure.ModelUnitConverterFactory.UnitConverter.WaterCutToSI(watercut.Value);
            }
        }

        private static double GetSaneNumericValue(double numericValue)
        {
            // Example: -1e32 gives NaN, 2e15 gives positive infinity, and 500 is returned
            // unchanged.
            if (numericValue <= -1e31)
            {
                return double.NaN;
            }
            if (numericValue >= 1e15)
            {
                return double.PositiveInfinity;
            }
            return numericValue;
        }

        public void ValidateFluid(ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, string path, ModelItem rootItem, WellHead well)
        {
            // A fluid issue is raised only for a well that associates an existing gas lift fluid
            // and has none associated for this model.
            if (well == null) return;
            if (well.GetGasLiftInputOptionForModel(this.Model) != GasLiftInputOption.AssociateExistingFluid) return;
            if (well.GetAssociatedFluid(this.Model) != null) return;
            var propertyPath = GetPath(new[] { path, CoreResourceStrings.Validation_AssociatedFLuid });
            var message = CoreResourceStrings.Validation_NoAssociatedFluid;
            var valIssue = new ValidationIssue(propertyPath, rootItem, MetaData.Property.SpecialSensObject, this, null, ValidationMessageType.Others, message);
            // The key is root item, owner and property. TryAdd keeps the first issue for a key, so
            // repeated validation does not duplicate it.
            var valIssueKey = new ValidationIssueKey(valIssue.RootItem, valIssue.PropertyOwner, valIssue.Property);
            // Navigating from the issue opens the well rather than the operation.
            valIssue.RedirectTo = well;
            issues.TryAdd(valIssueKey, valIssue);
        }

        public static void ValidateBC(SingleBranchOperation operation,
            ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
            Dictionary<ValidationRuleKey, ValidationRule> rules,
            string path,
            bool validatePressure = true)
        {
            // The boundary condition path is the given path, a separator and the boundary
            // conditions label.
            var pathBuilder = new StringBuilder();
            pathBuilder.Clear();
            pathBuilder.Append(path);
            pathBuilder.Append(CoreResourceStrings.Validation_PathSeparator);
            pathBuilder.Append(CoreResourceStrings.Validation_BoundaryConditions);
            var bcPath = pathBuilder.ToString();
            // Only pairs whose node is an active perforation are considered; null pairs and any
            // other node kind are dropped.
            List<BoundaryPair> activeBoudaryConditions = new List<BoundaryPair>(operation.BoundaryConditions.Where(b => b != null && (b.BoundaryNode as Perforation)?.IsActive == true));
            // At least one of those pairs must itself be active and not on a zone.
            bool hasAtLeastOneActive = activeBoudaryConditions.Any(x => !(x.BoundaryNode is Zone) && x.IsActive);
            if (!hasAtLeastOneActive)
            {
                ValidationIssue hasAtLeastOneActiveValid = new ValidationIssue(bcPath, operation, MetaData.Property.Operation, operation, null, ValidationMessageType.Others, CoreResourceStrings.Validation_BC_AtLeastOneActive);
                var valIssueKey = new ValidationIssueKey(operation, operation, MetaData.Property.Operation);
                // A single issue keyed on the operation is added, and no per-pair validation runs
                // while none is active.
                issues.TryAdd(valIssueKey, hasAtLeastOneActiveValid);
                return;
            }
            var pathPrefix = bcPath + CoreResourceStrings.Validation_PathSeparator;
            // Every considered pair is validated under the same path prefix, with pressure checks
            // governed by validatePressure.
            activeBoudaryConditions.ForEach(bc =>
            {
                if (bc == null)
                {
                    return;
                }

                // Whether ratios may be overridden is read from the model and passed to the
                // validator for each pair.
                var overrideRatios = operation.Model.AllowOverrideRatios();
                BoundaryPairValidator.ValidateImpl(bc, issues, rules, pathPrefix, operation, overrideRatios, validatePressure);
            });
        }

        #endregion
        internal SingleBranchOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }
        /// <summary>
        /// Builds the facade with no accessor, passing only the implementation to the base.
        /// </summary>
        internal SingleBranchOperation(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }


        #region generated Facade wrapper methods...

        /// <summary>
        /// impl
        /// </summary>
        private IImplSingleBranchOperation impl
                        {
            get
            {
                // Every property below reads and writes through this cast of the underlying
                // implementation.
                return (IImplSingleBranchOperation)Implementation;
            }
        }

        /// <summary>
        /// host.Admin.ToFacade helper.  ToFacade assumes the Impl is cached so it is simpler to create the impl if necessary
        /// </summary>
        private SingleBranchOperation admin
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<SingleBranchOperation>(null);
            }
        }
        /// <summary>
        /// The implementation interface type that this facade wraps.
        /// </summary>
        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplSingleBranchOperation);
            }
        }

/// <summary>
		///  
		/// </summary>
        [Description("")]
        public Equipment BranchTerminator
        {
            get
            {
                // Converts the stored implementation back into its facade; a terminator set to
                // null is read back from the implementation as stored.
                return FacadeAccessor.Host.Admin.ToFacade<Equipment>(impl.BranchTerminator);
            }
            set
            {
                // Write access is requested before every change; all setters in this class follow
                // the same order.
                Util.WriteAccess(this);
                // The setter stores the implementation of the given facade, not the facade itself.
                impl.BranchTerminator = (IImplEquipment)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

/// <summary>
		/// Calculated Variable
		/// </summary>
        [Description("Calculated Variable")]
        public CalcVariableType CalculationVariableType
        {
            get
            {
                // A plain enum value, stored without facade conversion.
                return impl.CalculationVariableType;
            }
            set
            {
                Util.WriteAccess(this);
                impl.CalculationVariableType = value;
            }
        }

/// <summary>
		///  
		/// </summary>
        [Description("")]
        public CalculationVariable CalcVariable
        {
            get
            {
                // Same conversion pattern as BranchTerminator, applied to the calculation
                // variable.
                return FacadeAccessor.Host.Admin.ToFacade<CalculationVariable>(impl.CalcVariable);
            }
            set
            {
                Util.WriteAccess(this);
                impl.CalcVariable = (IImplCalculationVariable)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

/// <summary>
		///  
		/// </summary>
        [Description("")]
        public SpecialSensObject GasliftSensitivity
        {
            get
            {
                // Read by IsGasliftSensitivity and created on demand by
                // InitializeGasliftSensitivityIfNecessary.
                return FacadeAccessor.Host.Admin.ToFacade<SpecialSensObject>(impl.GasliftSensitivity);
            }
            set
            {
                Util.WriteAccess(this);
                impl.GasliftSensitivity = (IImplSpecialSensObject)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

/// <summary>
		///  
		/// </summary>
        [Description("")]
        public SpecialSensObject InflowFluidSensitivity
        {
            get
            {
                // Unlike the other two special sensitivity objects, Initialize does not create
                // this one.
                return FacadeAccessor.Host.Admin.ToFacade<SpecialSensObject>(impl.InflowFluidSensitivity);
            }
            set
            {
                Util.WriteAccess(this);
                impl.InflowFluidSensitivity = (IImplSpecialSensObject)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

/// <summary>
		///  
		/// </summary>
        [Description("")]
        public SpecialSensObject InflowSystemSensitivity
        {
            get
            {
                // Created with the system-data type on first creation in Initialize.
                return FacadeAccessor.Host.Admin.ToFacade<SpecialSensObject>(impl.InflowSystemSensitivity);
            }
            set
            {
                Util.WriteAccess(this);
                impl.InflowSystemSensitivity = (IImplSpecialSensObject)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

/// <summary>
		///  
		/// </summary>
        [Description("")]
        public Equipment Producer
        {
            get
            {
                // The start of the branch; GetProducerType and the inlet pressure rules read it.
                return FacadeAccessor.Host.Admin.ToFacade<Equipment>(impl.Producer);
            }
            set
            {
                Util.WriteAccess(this);
                impl.Producer = (IImplEquipment)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        #region Equality
/// <summary>
        /// !=
        /// </summary>
        /// <param name="singleBranchOperation1">first argument</param>
        /// <param name="singleBranchOperation2">second argument</param>
        /// <returns>true if first != second</returns>
        public static bool operator !=(SingleBranchOperation singleBranchOperation1, SingleBranchOperation singleBranchOperation2)
        {
            // Defined through ==, so both operators follow the same helper.
            return !(singleBranchOperation1 == singleBranchOperation2);
        }

/// <summary>
        /// ==
        /// </summary>
        /// <param name="singleBranchOperation1">first argument</param>
        /// <param name="singleBranchOperation2">second argument</param>
        /// <returns>true if first == second</returns>
        public static bool operator ==(SingleBranchOperation singleBranchOperation1,SingleBranchOperation singleBranchOperation2)
        {
            // The shared domain-object helper decides equality; GetHashCode uses the durable id.
            return OdtDomainObjectBase.OperatorEqualEqualHelper(singleBranchOperation1,singleBranchOperation2);
        }

#endregion Equality
#endregion Facade wrapper methods

              /// <summary>
              /// Producer kinds returned by GetProducerType, each with its own inlet pressure rule
              /// in GetTaskInletPressure.
              /// </summary>
              public enum SingleBranchProducerType
          {
            Well,
            Source,
            Junction,
            Other
          }

        /// <summary>
        /// Outlet equipment states returned by IsOutletEquipmentValid, one per case in
        /// GetValidOutletEquipment.
        /// </summary>
        protected enum WsoType
          {
            Null,
            Inactive,
            OutsideBranch,
            Ok,
          }
/// <summary>
        /// getter delegate list
        /// </summary>
        /// <param name="dict">dictionary of delegates</param>
        protected override void GetAttributeValue(IDictionary<String, OdtDictionaryBase.Getter> dict)
        {
            // Registers a getter for each of the seven properties under its metadata key, then
            // lets the base add its own.
            dict.Add(MetaData.Property.Operation_CalculationVariableType,(object me) =>
            {
                return (me as SingleBranchOperation).CalculationVariableType;
            });
            dict.Add(MetaData.Property.Operation_Producer,(object me) =>
            {
                return (me as SingleBranchOperation).Producer;
            });
            dict.Add(MetaData.Property.Operation_BranchTerminator,(object me) =>
            {
                return (me as SingleBranchOperation).BranchTerminator;
            });
            dict.Add(MetaData.Property.Operation_CalcVariable,(object me) =>
            {
                return (me as SingleBranchOperation).CalcVariable;
            });
            dict.Add(MetaData.Property.Operation_InflowFluidSensitivity,(object me) =>
            {
                return (me as SingleBranchOperation).InflowFluidSensitivity;
            });
            dict.Add(MetaData.Property.Operation_InflowSystemSensitivity,(object me) =>
            {
                return (me as SingleBranchOperation).InflowSystemSensitivity;
            });
            dict.Add(MetaData.Property.Operation_GasliftSensitivity,(object me) =>
            {
                return (me as SingleBranchOperation).GasliftSensitivity;
            });
            // The base getters are added after this class's entries.
            base.GetAttributeValue(dict);
        }

/// <summary>
        /// Called when the object needs to be removed from the cache.
        /// </summary>
        protected override void OnUncache()
        {
            // No extra cleanup; only the base handling runs.
            base.OnUncache();
        }

/// <summary>
        /// setter delegate list
        /// </summary>
        /// <param name="dict">dictionary of delegates</param>
        protected override void SetAttributeValue(IDictionary<String, OdtDictionaryBase.Setter> dict)
        {
            // Setters use indexer assignment, so an existing entry for a key is replaced. The base
            // call comes after these assignments.
            dict[MetaData.Property.Operation_CalculationVariableType] = (object me,object value) =>
            {
                (me as SingleBranchOperation).CalculationVariableType = (CalcVariableType)value;
            };
            dict[MetaData.Property.Operation_Producer] = (object me,object value) =>
            {
                (me as SingleBranchOperation).Producer = (Equipment)value;
            };
            dict[MetaData.Property.Operation_BranchTerminator] = (object me,object value) =>
            {
                (me as SingleBranchOperation).BranchTerminator = (Equipment)value;
            };
            dict[MetaData.Property.Operation_CalcVariable] = (object me,object value) =>
            {
                (me as SingleBranchOperation).CalcVariable = (CalculationVariable)value;
            };
            dict[MetaData.Property.Operation_InflowFluidSensitivity] = (object me,object value) =>
            {
                (me as SingleBranchOperation).InflowFluidSensitivity = (SpecialSensObject)value;
            };
            dict[MetaData.Property.Operation_InflowSystemSensitivity] = (object me,object value) =>
            {
                (me as SingleBranchOperation).InflowSystemSensitivity = (SpecialSensObject)value;
            };
            dict[MetaData.Property.Operation_GasliftSensitivity] = (object me,object value) =>
            {
                (me as SingleBranchOperation).GasliftSensitivity = (SpecialSensObject)value;
            };
            // Running the base last lets base setters replace entries for the same keys.
            base.SetAttributeValue(dict);
        }

/// <summary>
        /// determines equality of two objects
        /// </summary>
        /// <param name="o">object to test</param>
        /// <returns>true if equal</returns>
        public override bool Equals(Object o)
        {
            // Any non-null object of another type is unequal; null is passed on to the == helper.
            SingleBranchOperation sbo = o as SingleBranchOperation;
            if ((o != null) && (sbo == null))
            {
                return false;
            }

            return this == sbo;
        }

/// <summary>
        /// hash code
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from the durable id, so equal objects are expected to share it.
            return DurableId.GetHashCode();
        }
    }

    #endregion
}
