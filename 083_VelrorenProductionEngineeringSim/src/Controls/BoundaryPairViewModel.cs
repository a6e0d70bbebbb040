/*
 * Presents one boundary pair (a boundary node with its pressure, temperature, flow-rate and
 * phase-ratio settings) as a bindable view model. Its required, enabled and read-only flags come
 * from the node type, the active flag, the PQ-curve choice and how many completions share the
 * node's borehole. The constructor wires three kinds of subscription: FluidLink creation and
 * deletion keep a set of completion ids current, changes on the data source become property-change
 * notifications for the dependent flags, and completed validation runs refill a per-property error
 * cache. GetValidationPropertyNameFromViewModelPropertyName maps view-model names such as
 * BCFlowRateValue onto the domain names those errors are keyed by. After each validation a
 * background dispatcher call raises change notifications for every known property name, so
 * bindings read their errors again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Converters;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Simulation.Controls
{
    public class BoundaryPairViewModel : RateRatioViewModel, IImplBoundaryPairViewModel
    {
        /// <summary>
        /// Borehole of the completion when the boundary node is a FluidLink, which can be null if
        /// its well string has none; any other node type stores FacadeAccessor's null object
        /// instead.
        /// </summary>
        private readonly Borehole associatedBorehole;
        /// <summary>
        /// Maps each public property name of BoundaryPair to its PropertyInfo; it is built once in
        /// the static constructor, and only its keys are read, in TriggerValidationErrors.
        /// </summary>
        private static readonly Dictionary<string, PropertyInfo> _boundaryPairProperties;
        /// <summary>
        /// Names of every public property visible on BoundaryPairViewModel, inherited ones
        /// included; they are notified alongside the BoundaryPair names after validation.
        /// </summary>
        protected static HashSet<string> _viewModelProperties;

        /// <summary>
        /// Durable ids of all FluidLinks in the associated borehole. It stays null unless the node
        /// is a FluidLink with a non-null borehole, and IsCompletionInMultiLayerWell checks for
        /// that null.
        /// </summary>
        private readonly HashSet<DurableId> completionsInBorehole;

        /// <summary>
        /// Model used to resolve the boundary fluid and to ask whether ratio overrides are allowed.
        /// </summary>
        private readonly Velroren.Production.Engineering.Model.StandardDomain.Model _model;

        /// <summary>
        /// Runs once for the type before first use, so both lookups are shared by every instance.
        /// </summary>
        static BoundaryPairViewModel()
        {
            _boundaryPairProperties = new Dictionary<string, PropertyInfo>();

            foreach (var pInfo in GasliftProps)
            {
                // Indexer assignment rather than Add, so a repeated name overwrites the earlier
                // entry instead of throwing.
                _boundaryPairProperties[pInfo.Name] = pInfo;
            }

            // NonProperyViewModels are PropertyViewModels created manually. This is so that WPF notifies us when a PropertyViewModel changes, automatically ignoring events from the Observable on the WPF UI thread
            //   These extra properties would try to be registered for in _boundaryPairProperties which breaks as there is no corresponding IDomainProperty for it as it isn't a real OperationProperty
            _viewModelProperties = new HashSet<string>(typeof(BoundaryPairViewModel).GetProperties().Select(p => p.Name));
        }

        // This function is to reduce memory consumption
        private static PropertyInfo[] GasliftProps
        {
            get
            {
                // Filled on first read; the static constructor is the only caller shown, so
                // reflection over BoundaryPair runs once.
                if (gasLiftProps == null)
                {
                    gasLiftProps = typeof(BoundaryPair).GetProperties();
                }

                return gasLiftProps;
            }
        }

        private static PropertyInfo[] gasLiftProps;

        /// <summary>
        /// The two direction choices offered to the UI; PossibleDirectionTypes turns them into
        /// their enum names, "Production" and "Injection".
        /// </summary>
        protected IEnumerable<FlowDirectionType> possibleDirectionTypes = new[]
        {
            Velroren.Production.Engineering.Model.StandardDomain.FlowDirectionType.Production,
            Velroren.Production.Engineering.Model.StandardDomain.FlowDirectionType.Injection,
        };

        /// <summary>
        /// Validation messages keyed by the property name each issue reports; the dictionary is
        /// cleared and refilled every time validation completes.
        /// </summary>
        protected readonly Dictionary<string, string> _propertyErrors = new Dictionary<string, string>();

        /// <summary>
        /// Fails fast on a null data source or model before any subscription is registered. For
        /// FluidLink nodes it records the linked zone and the borehole. When that borehole exists
        /// it also subscribes to FluidLink creation and deletion and seeds the completion set, so
        /// the multi-layer check starts correct and stays current. It then subscribes to
        /// data-source changes, builds composite property view models and subscribes to validation
        /// results.
        /// </summary>
        public BoundaryPairViewModel(BoundaryConditionEquipmentEnumType equipmentType,
            BoundaryPair dataSource,
            IPropertyViewModelFactory propertyViewModelFactory,
            Velroren.Production.Engineering.Model.StandardDomain.Model m,
            IDomainObjectHost domainObjectHost) : base(dataSource)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }
            if (m == null)
            {
                throw new ArgumentNullException("model");
            }
            
            this.EquipmentType = equipmentType;
            
            this._model = m;

            if (dataSource.BoundaryNode is FluidLink)
            {
                this.AssociatedZone = dataSource.LinkedZone;

                // WellString.Borehole may be null; in that case no completion tracking is set up
                // and IsCompletionInMultiLayerWell stays false.
                associatedBorehole = (dataSource.BoundaryNode as FluidLink).WellString.Borehole;

                if (associatedBorehole != null)
                {
                    this.completionsInBorehole = new HashSet<DurableId>();
                    // Both subscriptions use the host's facade accessor for FluidLinks: the
                    // creation handler filters by borehole, while the deletion handler removes by
                    // id.
                    this.RegisterSubscription(new AccessorCreatedSubscription(FluidLinkAccessor.GetFacadeAccessor(domainObjectHost), FluidLinkAccessor_Created));

                    this.RegisterSubscription(new AccessorDeletedSubscription(FluidLinkAccessor.GetFacadeAccessor(domainObjectHost), FluidLinkAccessor_Deleted));

                    // Seeds the set with every FluidLink across all well strings of the borehole.
                    // For example, two well strings each holding one FluidLink give a count of 2,
                    // which makes this a multi-layer completion.
                    this.completionsInBorehole.UnionWith(associatedBorehole
                        .WellStrings
                        .SelectMany(x => x.DownholeEquipment)
                        .OfType<FluidLink>()
                        .Select(x => x.DurableId));
                }
            }
            else
            {
                // Non-FluidLink nodes get the facade null object, not a plain null reference.
                this.associatedBorehole = FacadeAccessor.NullObject<Borehole>();
            }

            // DataSourceChanged turns domain property names into notifications for the view-model
            // flags that depend on them.
            this.RegisterSubscription(new DomainObjectChangedSubscription(dataSource, DataSourceChanged));

            this.PopulateCompositeViewModels(propertyViewModelFactory);

            // Validation results feed ValidationService_ValidationCompleted, which rebuilds
            // _propertyErrors.
            this.RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationService_ValidationCompleted));
        }

        /// <summary>
        /// Adds only FluidLinks created inside the same borehole; creations elsewhere in the model
        /// leave the set unchanged.
        /// </summary>
        private void FluidLinkAccessor_Created(object sender, DomainObjectEventGroup e)
        {
            foreach (FluidLink link in e.OfType<DomainObjectCreatedEventArgs>().Select(x => x.AffectedObject).OfType<FluidLink>())
            {
                if (this.associatedBorehole != null && link.WellString.Borehole == this.associatedBorehole)
                {
                    this.completionsInBorehole.Add(link.DurableId);
                }
            }
        }

        private void FluidLinkAccessor_Deleted(object sender, DomainObjectEventGroup e)
        {
            // Filters for DomainObjectDeletedEventArgs inside the delete handler. Remove on an id
            // that is not in the set does nothing.
            foreach (FluidLink link in e.OfType<DomainObjectDeletedEventArgs>().Select(x => x.AffectedObject).OfType<FluidLink>())
            {
                this.completionsInBorehole.Remove(link.DurableId);
            }
        }

        /// <summary>
        /// One domain name can fan out to several notifications, because the required and enabled
        /// flags and BoundaryCondition depend on more than one domain value. Names not listed raise
        /// nothing here.
        /// </summary>
        private void DataSourceChanged(object sender, DomainObjectChangeEventArgs e)
        {
            foreach (string p in e.PropertyNames)
            {
                switch (p)
                {
                    // Activation affects every flag that starts by testing DataSource.IsActive,
                    // including the phase-ratio, zone and PQ-curve option flags.
                    case "IsActive":
                        OnPropertyChanged("IsPressureRequired");
                        OnPropertyChanged("IsTemperatureRequired");
                        OnPropertyChanged("IsFlowRateRequired");
                        OnPropertyChanged("IsPhaseRatiosEnabled");
                        OnPropertyChanged("IsZoneEnabled");
                        OnPropertyChanged("IsUsePQCurveOptionEnabled");
                        break;

                    case "FlowRateType":
                        OnPropertyChanged("FlowRateType");
                        OnPropertyChanged("FlowRate");
                        break;

                    case "UseGasRatio":
                        OnPropertyChanged("UseGasRatio");
                        OnPropertyChanged("GasRatio");
                        break;
                    case "UseWaterRatio":
                        OnPropertyChanged("UseWaterRatio");
                        OnPropertyChanged("WaterRatio");
                        break;

                    // Toggling the PQ curve changes IsPressureRequired and IsFlowRateRequired for
                    // WellHead and Source nodes.
                    case "UsePQCurve":
                        OnPropertyChanged("UsePQCurve");
                        OnPropertyChanged("BoundaryCondition");
                        OnPropertyChanged("IsPressureRequired");
                        OnPropertyChanged("IsTemperatureRequired");
                        OnPropertyChanged("IsFlowRateRequired");
                        break;

                    case "ReservoirPressure":
                    case "Pressure":
                    case "PressureNonPropertyViewModel": // This allows viewmodel property watchers to see when the Pressure controls are toggeled on them
                        OnPropertyChanged("ReservoirPressure");
                        OnPropertyChanged("Pressure");
                        OnPropertyChanged("BoundaryCondition");
                        OnPropertyChanged("IsPressureRequired");
                        OnPropertyChanged("IsTemperatureRequired");
                        OnPropertyChanged("IsFlowRateRequired");
                        break;

                    case "ReservoirTemperature":
                    case "Temperature":
                    case "TemperatureNonPropertyViewModel": // This allows viewmodel property watchers to see when the Temprature controls are toggeled on them
                        OnPropertyChanged("ReservoirTemperature");
                        OnPropertyChanged("Temperature");
                        break;

                    // A change to any of the three flow-rate values also refreshes FlowRate, which
                    // IsPressureFlowrateRequirementMet reads.
                    case "GasFlowRate":
                    case "LiquidFlowRate":
                    case "MassFlowRate":
                        OnPropertyChanged("BoundaryCondition");
                        OnPropertyChanged("IsPressureRequired");
                        OnPropertyChanged("IsTemperatureRequired");
                        OnPropertyChanged("IsFlowRateRequired");
                        OnPropertyChanged("FlowRate");
                        break;
                }
            }
        }

        /// <summary>
        /// Needs both a data source and an operation. A surface-condition wellhead resolves through
        /// its WellStreamOutlet; any other node is used directly if it implements IFluidSource. The
        /// method returns null when none of these applies.
        /// </summary>
        private Fluid GetBCFluid()
        {
            if (this.DataSource != null && this.DataSource.Operation != null)
            {
                // find Fluid from its source
                IFluidSource source;
                if (this.DataSource.IsSurfaceCondition && this.DataSource.BoundaryNode is WellHead)
                {
                    // we want to create a representation of the chokes fluid, which is associated
                    // with the outlet from the wellhead.
                    source = ((WellHead)this.DataSource.BoundaryNode).WellStreamOutlet;
                }
                else
                {
                    source = this.DataSource.BoundaryNode as IFluidSource;
                }

                if (source != null)
                {
                    return source.GetAssociatedFluid(this._model);
                }
            }

            return null;
        }

        public string BoundaryNodeName
        {
            get { return this.DataSource.BoundaryNode.Name; }
        }

        public virtual bool IsActiveOptionReadOnly
        {
            get { return (this.DataSource == null); }
        }

        public bool IsActiveOptionEnabled
        {
            // Zone nodes never offer the active toggle.
            get { return (this.DataSource != null) && !(this.DataSource.BoundaryNode is Zone); }
        }

        public bool IsCompletionEnabled
        {
            get
            {
                return this.DataSource.BoundaryNode is FluidLink;
            }
        }

        /// <summary>
        /// Determines whether this node (DataSource) needs to have pressure specified directly or flow actively enforced.
        /// </summary>
        public PressureFlowrateRequirement PressureFlowrateRequirement
        {
            // Checks run in order and the first match wins. An active Source always gets
            // RequirePressureOrFlowrateOrPQTable, and a FluidLink is judged multi-layer only after
            // the Source, Injector and surface WellHead checks fail. Inactive pairs and unmatched
            // nodes fall through to RequireNone.
            get
            {
                if (this.DataSource.IsActive)
                {
                    if (this.DataSource.BoundaryNode is Source)
                    {
                        return PressureFlowrateRequirement.RequirePressureOrFlowrateOrPQTable;
                    }
                    else if (this.DataSource.BoundaryNode is Injector)
                    {
                        return PressureFlowrateRequirement.RequireFlowrate;
                    }
                    else if (this.DataSource.IsSurfaceCondition && this.DataSource.BoundaryNode is WellHead)
                    {
                        return PressureFlowrateRequirement.RequirePressureOrFlowrateOrPQTable;
                    }
                    else if (this.IsCompletionInMultiLayerWell)
                    {
                        // A completion that shares its borehole with at least one other FluidLink
                        // must have pressure; IsFlowRateRequired returns false for the same case.
                        return PressureFlowrateRequirement.RequirePressure;
                    }
                    else if (this.associatedBorehole != null)
                    {
                        // Any other active node whose associatedBorehole field is non-null may use
                        // either pressure or flow rate.
                        return PressureFlowrateRequirement.RequirePressureOrFlowrate;
                    }
                }

                return PressureFlowrateRequirement.RequireNone;
            }
        }

        /// <summary>
        /// Specifies whether pressure and flowrate requirement has been met.
        /// </summary>
        public bool IsPressureFlowrateRequirementMet
        {
            get
            {
                // Pressure counts as given when it is not NaN. For example,
                // RequirePressureOrFlowrate with Pressure = NaN is met only if
                // FlowRate.ValueIsSpecified() is true. RequireNone reaches the default and is
                // always met.
                switch (this.PressureFlowrateRequirement)
                {
                    case PressureFlowrateRequirement.RequirePressure:
                        return (!Double.IsNaN(this.DataSource.Pressure));
                    case PressureFlowrateRequirement.RequireFlowrate:
                        return (this.FlowRate.ValueIsSpecified());
                    case PressureFlowrateRequirement.RequirePressureOrFlowrate:
                        return (!Double.IsNaN(this.DataSource.Pressure) || this.FlowRate.ValueIsSpecified());
                    case PressureFlowrateRequirement.RequirePressureOrFlowrateOrPQTable:
                        return (!Double.IsNaN(this.DataSource.Pressure) || this.FlowRate.ValueIsSpecified() || this.DataSource.UsePQCurve);
                    default:
                        return true;
                }
            }
        }

        public string PressureFlowrateRequirementReason
        {
            get
            {
                switch (this.PressureFlowrateRequirement)
                {
                    case PressureFlowrateRequirement.RequirePressure:
                        return Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.MultilayerCompletionsRequirePressureMessage;
                    case PressureFlowrateRequirement.RequireFlowrate:
                        return Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.InjectorsRequireFlowrateMessage;
                    case PressureFlowrateRequirement.RequirePressureOrFlowrate:
                        // Under a WellOptimizerOperation the same requirement is reported with the
                        // pressure-only message.
                        if (!(this.DataSource.Operation is WellOptimizerOperation))
                        {
                            return Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.CompletionsRequirePressureOrFlowrateMessage;
                        }
                        else
                        {
                            return Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.CompletionsRequirePressureMessage;
                        }
                    case PressureFlowrateRequirement.RequirePressureOrFlowrateOrPQTable:
                        return Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.SourcesRequirePressureOrFlowrateOrPQTableMessage;
                    default:
                        // RequireNone gives an empty reason.
                        return "";
                }
            }
        }

        #region PressureNonPropertyViewModel

        /// <summary>
        /// Determines whether Pressure is read-only.
        /// Note that boundary conditions (other nodes) can be read-only,
        /// depending on settings of control params for various types,
        /// which means this isn't purely determined by the type of source,
        /// indeed why this is not a static value.
        /// </summary>
        public bool IsPressureReadOnly
        {
            get
            {
                // Only a FluidLink whose boundary condition is pressure or pressure-temperature
                // and which has a linked zone is read-only; every other case returns false.
                if (this.DataSource != null && this.DataSource.BoundaryNode is FluidLink)
                {
                    if (this.DataSource.GetBoundaryCondition() == BoundarySpec.conditionPressure || this.DataSource.GetBoundaryCondition() == BoundarySpec.PressureTemperature)
                    {
                        return (this.AssociatedZone != null);
                    }
                }

                return false;
            }
        }

        public bool IsPressureEnabled
        {
            get
            {
                // For example, an active completion with a zone and a pressure condition is
                // required but read-only, so the pressure input is disabled.
                return IsPressureRequired && !IsPressureReadOnly;
            }
        }

        /// <summary>
        /// Flag to indicate whether the pressure is required or not
        /// </summary>
        public bool IsPressureRequired
        {
            get
            {
                // Injectors never take pressure input; PressureFlowrateRequirement asks them for
                // flow rate instead.
                if (this.DataSource.BoundaryNode is Injector)
                {
                    return false;
                }
                else
                {
                    // For every other node, pressure is required when the pair is active, unless
                    // it is a WellHead or Source that uses a PQ curve.
                    return this.DataSource.IsActive
                    && !(this.DataSource.BoundaryNode is WellHead && this.DataSource.UsePQCurve)
                    && !(this.DataSource.BoundaryNode is Source && this.DataSource.UsePQCurve);
                }
            }
        }
        #endregion

        #region TemperatureNonPropertyViewModel
        public bool IsTemperatureReadOnly
        {
            // Temperature is locked for any FluidLink with a linked zone whatever its boundary
            // condition, unlike pressure, which also checks the condition type.
            get { return (this.DataSource != null && this.DataSource.BoundaryNode is FluidLink && this.AssociatedZone != null); }
        }

        public bool IsTemperatureEnabled
        {
            // Enabled only when temperature is required and not locked by a linked zone.
            get { return (IsTemperatureRequired && !IsTemperatureReadOnly); }
        }

        public bool IsTemperatureRequired
        {
            get
            {
                // Every active node except a Sink requires temperature; inactive nodes never do.
                if (this.DataSource.IsActive)
                {
                    // Temperature will not  be required for sinks
                    if (this.DataSource.BoundaryNode is Sink)
                    {
                        return false;
                    }

                    return true;
                }
                else
                {
                    return false;
                }

            }
        }
        #endregion

        #region FlowRateNonPropertyViewModel
        /// <summary>
        /// When set, IsFlowRateRequired returns false before any other check.
        /// </summary>
        public bool NeverAllowFlowRate { get; set; }

        /// <summary>
        /// Determines whether FlowRate is required (and hence needs to be shown).
        /// </summary>
        public bool IsFlowRateRequired
        {
            // Checks in order: NeverAllowFlowRate, then inactive or Zone nodes, then multi-layer
            // completions, then a WellHead or Source using a PQ curve. Every other active node
            // requires flow rate.
            get
            {
                if (NeverAllowFlowRate)
                {
                    return false;
                }

                if (this.DataSource.IsActive && !(this.DataSource.BoundaryNode is Zone))
                {
                    if (this.IsCompletionInMultiLayerWell)
                    {
                        return false;
                    }
                    if (this.DataSource.BoundaryNode is WellHead)
                    {
                        return (!(this.DataSource.UsePQCurve));
                    }
                    else if (this.DataSource.BoundaryNode is Source)
                    {
                        return (!(this.DataSource.UsePQCurve));
                    }

                    return true;
                }

                return false;
            }
        }
        #endregion

        public bool IsCompletionInMultiLayerWell
        {
            get
            {
                // More than one FluidLink in the borehole means multi-layer; a lone completion
                // gives a count of 1 and therefore false.
                return this.completionsInBorehole != null && this.completionsInBorehole.Count > 1;
            }
        }

        public bool IsUsePQCurveOptionEnabled
        {
            get
            {
                // The PQ curve is offered only for active Source and WellHead nodes, the same node
                // types whose pressure and flow requirements drop when the curve is used.
                if (this.DataSource.IsActive)
                {
                    if (this.DataSource.BoundaryNode is Source || this.DataSource.BoundaryNode is WellHead)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public bool IsFluidEnabled
        {
            // Sinks and inactive pairs have no fluid input.
            get { return (this.DataSource.IsActive && !(this.DataSource.BoundaryNode is Sink)); }
        }

        public bool IsPhaseRatiosReadOnly
        {
            get
            {
                return false;
            }
        }

        public bool IsPhaseRatiosEnabled
        {
            get
            {
                // Needs an active non-Sink node, a resolvable fluid and a model that allows ratio
                // overrides; GetBCFluid is resolved again on each read.
                return this.IsFluidEnabled
                    && !DataHelper.IsNullObject(GetBCFluid())
                    && this._model.AllowOverrideRatios();
            }
        }

        public bool IsZoneEnabled
        {
            // Zone is only relevant for completions
            get
            {
                // AssociatedZone is set only for FluidLink nodes at construction, so other node
                // types return false here.
                return this.DataSource.IsActive && this.AssociatedZone != null;
            }
        }

        public virtual string EquipmentTypeName
        {
            // Display text comes from EnumResource for the equipment type.
            get { return new EnumResource(EquipmentType).DisplayValue; }
        }

        public virtual string FlowDirectionType
        {
            get
            {
                // Type-pattern switch where the first match wins. Wellheads report their well
                // type, and perforations report it through their borehole's wellhead; sinks report
                // Injection and sources Production. Any other node gets an empty string.
                switch (DataSource.BoundaryNode)
                {
                    case WellHead wellHead:
                        return wellHead.WellType.ToString();
                    case Sink _:
                        return Velroren.Production.Engineering.Model.StandardDomain.FlowDirectionType.Injection.ToString();
                    case Source _:
                        return Velroren.Production.Engineering.Model.StandardDomain.FlowDirectionType.Production.ToString();
                    case Perforation perforation:
                        return perforation.WellString.Borehole.WellHead.WellType.ToString();
                    default:
                        return string.Empty;
                }
            }

            // Assignments are discarded; the value is always derived from the boundary node.
            set { }
        }

        public virtual bool IsFlowDirectionTypeEnabled
        {
            get { return false; }
        }

        public virtual bool IsFlowDirectionTypeReadOnly
        {
            get { return true; }
        }

        public IEnumerable<string> PossibleDirectionTypes
        {
            get { return possibleDirectionTypes.Select(directionType => directionType.ToString()); }
        }

        public BoundaryConditionEquipmentEnumType EquipmentType { get; protected set; }

        // Allow General Conditions and Completions to publish the associated zone
        public Zone AssociatedZone { get; private set; }

        public string LinkedZoneName
        {
            get
            {
                // Null when no zone is linked; the empty setter discards writes.
                if (AssociatedZone != null)
                {
                    return AssociatedZone.Name;
                }

                return null;
            }
            set { }
        }

        public string BCFluidName
        {
            get
            {
                // Returns null when GetBCFluid yields the null object; otherwise the fluid's name.
                Fluid fluid = GetBCFluid();
                if (DataHelper.IsNullObject(fluid))
                {
                    return null;
                }

                return fluid.Name;
            }
        }

        /// <summary>
        /// Translates a view-model property name into the domain name that validation uses,
        /// choosing by the current selector. For example, "BCFlowRateValue" with
        /// FlowRateType.Liquid gives "LiquidFlowRate", and "BCGasLiquidRatioValue" with GOR gives
        /// "GOR". Unlisted names pass through unchanged.
        /// </summary>
        protected override string GetValidationPropertyNameFromViewModelPropertyName(string viewModelPropertyName)
        {
            // When the user is changing the system boundary,
            // the view-models are cleaned up, and there is a period when
            // the view-model will have an unmatching property-name, so
            // we need to check that the data-source is also active

            if (!this.DataSource.IsActive)
            {
                // Inactive pairs map every name to null.
                return null;
            }

            switch (viewModelPropertyName)
            {
                case "BCPressure":
                case "PressureNonPropertyViewModel":
                    return "Pressure";
                case "BCTemperature":
                case "TemperatureNonPropertyViewModel":
                    return "Temperature";
                case "BCFlowRateValue":
                    if (this.DataSource.FlowRateType == FlowRateType.GasFlowRate)
                    {
                        return "GasFlowRate";
                    }
                    else if (this.DataSource.FlowRateType == FlowRateType.Liquid)
                    {
                        return "LiquidFlowRate";
                    }
                    else
                    {
                        // Any flow-rate type other than gas or liquid maps to the mass rate.
                        return "MassFlowRate";
                    }

                case "BCGasLiquidRatioValue":
                    if (this.DataSource.UseGasRatio == GasOilRatioType.GLR)
                    {
                        return "GLR";
                    }
                    else if (this.DataSource.UseGasRatio == GasOilRatioType.GOR)
                    {
                        return "GOR";
                    }
                    else if (this.DataSource.UseGasRatio == GasOilRatioType.LGR)
                    {
                        return "LGR";
                    }
                    else
                    {
                        // Any gas ratio type other than GLR, GOR or LGR maps to OGR.
                        return "OGR";
                    }

                case "BCGasWaterRatioValue":
                    if (this.DataSource.UseWaterRatio == GasWaterRatioType.GWR)
                    {
                        return "GWR";
                    }
                    else if (this.DataSource.UseWaterRatio == GasWaterRatioType.WaterCut)
                    {
                        return "WaterCut";
                    }
                    else
                    {
                        // Any water ratio type other than GWR or WaterCut maps to WGR.
                        return "WGR";
                    }

                default:
                    return viewModelPropertyName;
            }
        }

        /// <summary>
        /// The active check is made on the boundary node itself, not on the pair; inactive nodes
        /// and names with no cached message both give an empty string.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            if (!this.DataSource.BoundaryNode.IsActive)
            {
                return String.Empty;
            }

            if (_propertyErrors.ContainsKey(propertyName))
            {
                return _propertyErrors[propertyName];
            }
            return String.Empty;
        }

        /// <summary>
        /// Rebuilds the error cache from a completed validation run. Only issues whose owner is
        /// this exact data-source object count, compared by reference.
        /// </summary>
        protected virtual void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            // clear the existing dictionary
            _propertyErrors.Clear();

            if (e.Issues == null)
            {
                return;
            }

            // add new errors to the dictionary
            var issues = e.Issues.Where(x => ReferenceEquals(x.PropertyOwner, DataSource));
            foreach (var issue in issues)
            {
                string propName = issue.Property;
                // If several issues name the same property, the last one's message is kept.
                _propertyErrors[propName] = issue.Message;
            }

            // asynchronously notify about validation errors
            BeginInvoke(new Action(TriggerValidationErrors), System.Windows.Threading.DispatcherPriority.Background);
        }

        /// <summary>
        /// Raises a change for every BoundaryPair property name and every view-model property name
        /// so bound controls read their errors again; a name found in both sets is notified twice.
        /// </summary>
        protected void TriggerValidationErrors()
        {
            foreach (var propName in _boundaryPairProperties.Keys.Concat(_viewModelProperties))
            {
                OnPropertyChanged(propName);
            }
        }

        BoundaryPair IImplBoundaryPairViewModel.DataSource
        {
            // Returns the same DataSource object through the interface.
            get { return DataSource; }
        }
    }
}
