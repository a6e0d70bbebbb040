/*
 * Models a well head and keeps its own outlet stream and its borehole's well strings in step as
 * the well changes between conventional (production or injection) and advanced layouts. Initialize
 * subscribes WellHeadOnChanging to the object's Changing event, and that handler dispatches on the
 * changed property names: it re-subscribes fluid change notifications, updates injection flow
 * direction and creates or deletes boundary conditions when Model changes. Well type and tubing
 * configuration changes receive the previous value and move rate, pressure, temperature, fluid and
 * ratio settings between WellStreamOutlet and the well strings' StreamOutlets, each copy inside
 * its own transaction. DefaultBorehole and WellStreamOutlet are the shared state that almost every
 * step reads or writes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Immutable;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Serializable]
	[Description("")]
	[ExcludeFromCodeCoverage]
    public partial class WellHead : Equipment, IOperationContext, IFluidSource, INuIdentifiable, IHeatTransferAndFlowCorrelations, IHeatTransferOptionsOverridable, IFlowCorrelationOverridable, ICorrosionModel, IDeWaardCorrosionModelOverridable, ITpaCorrosionModelOverridable, IParameterKeyFromSubCode, IWellHead
    {
        /// <summary>
        /// Maps an outlet index to the advanced-well port name; it has exactly two entries, 0 and
        /// 1, and being immutable it cannot be altered through the public static field.
        /// </summary>
        public static readonly ImmutableDictionary<int, AdvancedPortNameType> AdvancedWellPortsNameMap = new Dictionary<int, AdvancedPortNameType>
        {
            {0, AdvancedPortNameType.OutletTop},
            {1, AdvancedPortNameType.OutletMiddle}
        }.ToImmutableDictionary();

        /// <summary>
        /// Maps an integer index to a flow path open type; Both has its own index (2) rather than
        /// being built from the other entries.
        /// </summary>
        private static readonly ImmutableDictionary<int, FlowPathOpenTypes> FlowPathOpenTypeMap = new Dictionary<int, FlowPathOpenTypes>
        {
            {0, FlowPathOpenTypes.Annulus},
            {1, FlowPathOpenTypes.TubingOne},
            {2, FlowPathOpenTypes.Both},
            {3, FlowPathOpenTypes.TubingTwo}
        }.ToImmutableDictionary();

        /// <summary>
        /// Backing field for IsHidden; assigning it raises no change notification.
        /// </summary>
        private bool _hidden;

        private string _corrosionRateRM;

        private string _maxRateUnitConversion;

        /// <summary>
        /// Containment rules by collection name: both Boundaries and Boreholes may only have a
        /// Network as parent.
        /// </summary>
        private static readonly IDictionary<string, ICollection<Type>> ParentByContainment = new Dictionary<string, System.Collections.Generic.ICollection<Type>>
        {
            {"Boundaries", new[] {typeof (Network)}},
            {"Boreholes", new[] {typeof (Network)}},
        };

        /// <summary>
        /// Containment rules by collection name: Boundaries hold BoundaryPair items and Boreholes
        /// hold Borehole items.
        /// </summary>
        private static readonly IDictionary<string, ICollection<Type>> ChildrenByContainment = new Dictionary<string, ICollection<Type>>
        {
            {"Boundaries", new[] {typeof (BoundaryPair)}},
            {"Boreholes", new[] {typeof (Borehole)}}
        };

        private IDomainObjectCollection<Borehole> _boreholes;

        private IDomainObjectCollection<Fluid> _fluids;

        /// <summary>
        /// Tests the well string's section type against the matching flag of
        /// FlowPathOpenClosedType, so casing is open only with the Annulus flag, tubing with
        /// TubingOne and second tubing with TubingTwo.
        /// </summary>
        public bool IsWellStringInFlowPath(WellString wellString)
        {
            var openType = FlowPathOpenClosedType;

            switch (wellString.TubingSectionsType)
            {
                case TubingSectionsType.Casing:
                    return openType.HasFlag(FlowPathOpenTypes.Annulus);
                case TubingSectionsType.Tubing:
                    return openType.HasFlag(FlowPathOpenTypes.TubingOne);
                case TubingSectionsType.SecondTubing:
                    return openType.HasFlag(FlowPathOpenTypes.TubingTwo);
                default:
                    // A section type outside the three handled ones throws instead of being
                    // treated as closed.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Subscribes to the changed event of a fluid so that its changes are reported as well property changes.
        /// </summary>
        private void SubscribeFluidChanging(Fluid fluid)
        {
            if (fluid == null) return;

            // Removing before adding leaves exactly one handler attached even when this runs
            // several times for the same fluid; removing a handler that is not attached does
            // nothing.
            fluid.FluidChanged -= OnFluidChanged;
            fluid.FluidChanged += OnFluidChanged;
        }

        private void OnFluidChanged(object sender, EventArgs e)
        {
            // With no current workspace or no model there is nobody to notify, so the change is
            // dropped silently.
            if (WorkspaceDataRoot.Current == null || WorkspaceDataRoot.Current.Model == null) return;

            WorkspaceDataRoot.Current.Model.WellPropertyChanged(this);
        }

        /// <summary>
        /// Reports a well property change only when both items are present and share the same
        /// DurableId.
        /// </summary>
        private void ModelItemOnEndEditing(ModelItem first, ModelItem second)
        {
            if (first == null || second == null) return;

            if (first.DurableId != second.DurableId) return;

            if (WorkspaceDataRoot.Current == null || WorkspaceDataRoot.Current.Model == null) return;

            WorkspaceDataRoot.Current.Model.WellPropertyChanged(this);
        }

        /// <summary>
        /// Detaches WellHeadOnChanging and returns a token built with an action that attaches it
        /// again; callers should hold the token in a using block so change handling comes back
        /// after bulk edits. The action adds the handler without checking, so it ends up attached
        /// even if it was not attached before this call.
        /// </summary>
        public IDisposable SuspendChangingSubscription()
        {
            Action resubscribe = () => Changing += WellHeadOnChanging;
            Changing -= WellHeadOnChanging;

            return new DisposableToken(
                resubscribe);
        }

        /// <summary>
        /// Builds a new list on every read: every downhole item of DefaultBorehole's well strings
        /// that implements IFluidSource, then the wellhead itself, then the outlets. For example, a
        /// conventional well with two such downhole items gives four entries: the two items, this
        /// wellhead and WellStreamOutlet.
        /// </summary>
        public IEnumerable<IFluidSource> FluidSources
        {
            get
            {
                // The cast follows an is-check on the same items, so this step adds no null
                // entries.
                var sources = DefaultBorehole
                    .WellStrings
                    .SelectMany(w => w.DownholeEquipment.Where(e => e is IFluidSource))
                    .Select(e => e as IFluidSource).ToList();
                sources.Add(this);

                // Advanced wells have one outlet per well string, so each StreamOutlet is listed;
                // conventional wells have only the single WellStreamOutlet.
                if (IsAdvancedType())
                {
                    foreach (var boreholeWellString in DefaultBorehole.WellStrings)
                    {
                        sources.Add(boreholeWellString.StreamOutlet);
                    }
                }
                else
                {
                    sources.Add(WellStreamOutlet);
                }

                return sources;
            }
        }

        /// <summary>
        /// Overwrites these settings with fixed constants whenever called; Initialize calls it only
        /// for a newly created, non-cloned wellhead, so clones keep the copied values.
        /// </summary>
        public void SetDefaultValues()
        {
            AmbientTemperature = 288.7055556;
            GasLiftInputOption = GasLiftInputOption.UseGasSpecificGravity;
            GasSpecificGravity = 0.64;
            MinimumInjectionRate = 0.03277413;
            MaximumInjectionRate = 4.9161192;
            MinValveInjectionDP = 1034214;
            TuningFactor = 1.00;
            TestRackTemperature = 288.706;
            TempCorrectionStartingDepth = 0.0;
            NitrogenCorrectionType = NitrogenTemperatureCorrectionType.DakSutton;
            OverrideCorrosion = false;
            WellType = WellType.Production;
            TubingConfig = TubingConfigType.SingleString;
        }

        /// <summary>
        /// Template status is taken directly from IsTemplate.
        /// </summary>
        protected override bool IsItATemplate => IsTemplate;

        /// <summary>
        /// Handles Changing events from the wellhead and, when the feature flag is on, from its
        /// correlation and heat transfer overrides; one event may list several property names, so
        /// every matching branch below can run for the same event.
        /// </summary>
        private void WellHeadOnChanging(object s, DomainObjectChangeEventArgs o)
        {
            // A newly assigned fluid is hooked so its later edits are reported as well property
            // changes.
            if (o.PropertyNames.Any(x => x == WellHead.PropertyNames.AssociatedBlackOilFluid))
            {
                SubscribeFluidChanging(AssociatedBlackOilFluid);
            }

            if (o.PropertyNames.Any(x => x == WellHead.PropertyNames.AssociatedCompositionalFluid))
            {
                SubscribeFluidChanging(AssociatedCompositionalFluid);
            }

            if (o.PropertyNames.Any(x => x == WellHead.PropertyNames.AssociatedMFLFluid))
            {
                SubscribeFluidChanging(AssociatedMFLFluid);
            }

            if (o.PropertyNames.Any(x => x == WellHead.PropertyNames.IsInjectionThroughOuterTubing))
            {
                // Switching injection through the outer tubing can change which well string
                // carries injection, so the flow direction is recomputed.
                AnnulusOrOuterTubingFlowDirectionForAdvancedWell();
            }

            // The base equipment handling runs after the subscriptions and flow direction are
            // updated and before boundary conditions are touched.
            OnEquipmentPropertyChange(s, o);

            // When Model becomes null the wellhead gets its own boundary conditions; when a Model
            // is set, the existing ones are removed.
            if (o.PropertyNames.Any(x => x == WellHead.PropertyNames.Model))
            {
                if (Model == null)
                {
                    CreateBoundaryConditions();
                }
                else
                {
                    // Deletion needs a transaction; each boundary condition is locked in it before
                    // it is deleted.
                    var transaction = HostingUtil.CheckTransaction();

                    foreach (var boundaryCondition in GetAssociatedBoundaryConditions())
                    {
                        transaction.Lock(boundaryCondition);
                        FacadeAccessor.Delete(boundaryCondition);
                    }
                }
            }
        }

        /// <summary>
        /// On create, a clone only rebuilds boundary conditions when it sits in a network without a
        /// model, while a fresh object gets a new Source as WellStreamOutlet, a block-reverse check
        /// valve and the defaults. Change subscription then happens on every call, including for
        /// loaded objects.
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);
            if (isCreate)
            {
                if (isClone)
                {
                    if (Network != null && Model == null)
                    {
                        CreateBoundaryConditions();
                    }
                }
                else
                {
                    WellStreamOutlet = FacadeAccessor.Create<Source>(DataSource);
                    // The invariant culture keeps the generated name independent of locale; with
                    // Id 12 the name is the outlet prefix followed by "12".
                    WellStreamOutlet.Name = Resources.WellheadOutletEquipmentName + Id.ToString(CultureInfo.InvariantCulture);
                    CheckValveSetting = CheckValveOptions.BlockReverse;
                    SetDefaultValues();
                }

                // Correlation, heat transfer and corrosion overrides are created only when a
                // workspace is active.
                if (WorkspaceDataRoot.Current != null)
                {
                    Network.CreateCorrelationsAndHeatTransfer(this);
                    Network.CreateCorrosionOverride(this);
                }
            }

            Changing += WellHeadOnChanging;

            if (Model.PwiAsNeededFeature)
            {
                // The override objects raise their own Changing events, so the same handler is
                // attached to them to propagate their edits.
                OverrideCorrelation.Changing += WellHeadOnChanging;
                OverrideTransferOptions.Changing += WellHeadOnChanging;

                // Fluids already assigned at load time are hooked here; null fluids are skipped
                // inside SubscribeFluidChanging.
                SubscribeFluidChanging(AssociatedBlackOilFluid);
                SubscribeFluidChanging(AssociatedCompositionalFluid);
                SubscribeFluidChanging(AssociatedMFLFluid);
            }
        }

        /// <summary>
        /// Injection goes through the casing string unless the well is concentric tubing with
        /// injection through the outer tubing, in which case the outer string is used.
        /// </summary>
        public WellString InjectionThroughWellString
        {
            get
            {
                if (IsInjectionThroughOuterTubingInConcentricTubing == false)
                {
                    return DefaultBorehole.CasingWellString;
                }

                return DefaultBorehole.OuterWellString;
            }
        }

        /// <summary>
        /// Applies only to advanced wells. After setInjectionFlowDirection, a string already in
        /// injection direction is left alone; otherwise, if gas lift injections exist, the string
        /// is pointed at this wellhead and takes the fluid and rate values of WellStreamOutlet
        /// inside one transaction.
        /// </summary>
        public void AnnulusOrOuterTubingFlowDirectionForAdvancedWell()
        {
            if (IsAdvancedType() == false) return;

            setInjectionFlowDirection();

            if (InjectionThroughWellString.FlowDirectionType == FlowDirectionType.Injection) return;

            if (GasliftInjections.Any())
            {
                TransactionHelper.InsideTransaction(InjectionThroughWellString, _ =>
                {
                    InjectionThroughWellString.OutletEquipment = this;
                    InjectionThroughWellString.StreamOutlet.CopyFluidAndRateValues(WellStreamOutlet);
                });

            }
        }

        /// <summary>
        /// The wellhead counts as a boundary; its boundary condition is a well boundary condition
        /// created with a DoNothingBoundaryPairs argument.
        /// </summary>
        protected override bool IsBoundary => true;
        protected override void CreateBoundaryCondition(Operation operation)
        {
            operation.CreateWellBoundaryCondition(this, new DoNothingBoundaryPairs());
        }

        public bool IsHidden
        {
            get
            {
                return _hidden;
            }
            set
            {
                _hidden = value;
            }
        }

        /// <summary>
        /// Iterator: it yields the base boundaries first, then the fluid links attached to well
        /// strings of the boreholes that reference this wellhead. Queries run only when enumerated
        /// and again on each enumeration, and it stops early when there are no boreholes or no well
        /// strings.
        /// </summary>
        protected override IEnumerable<Equipment> GetAssociatedBoundaries()
        {
            foreach (var equipment in base.GetAssociatedBoundaries())
            {
                yield return equipment;
            }

            var boreholes = FacadeAccessor.Query<Borehole>(DataSource, new BoreholeAccessor.QueryCriteria
            {
                WellHead = this
            });
            if (boreholes.Count <= 0) yield break;
            {
                var wellStrings = FacadeAccessor.Query<WellString>(DataSource, new WellStringAccessor.QueryCriteria
                {
                    Borehole = new QueryConstraint<Borehole>(boreholes)
                });
                if (wellStrings.Count <= 0) yield break;

                var links = FacadeAccessor.Query<FluidLink>(DataSource, new FluidLinkAccessor.QueryCriteria
                {
                    WellString = new QueryConstraint<WellString>(wellStrings)
                });
                foreach (var link in links)
                {
                    yield return link;
                }
            }
        }

        /// <summary>
        /// For advanced wells the answer comes from the path's parent well string direction, and a
        /// path with no parent string counts as not injection; for other types only an Injection
        /// well type counts.
        /// </summary>
        public bool IsFlowPathInjection(FlowPath path)
        {
            if (WellType == WellType.Advanced)
            {
                var wellString = path.ParentString;
                return wellString != null && wellString.FlowDirectionType == FlowDirectionType.Injection;
            }

            return WellType == WellType.Injection;
        }

        /// <summary>
        /// The tubing configuration checks are true only for advanced wells, so a production well
        /// whose TubingConfig holds DualString still reports false for IsDualString.
        /// </summary>
        public bool IsAdvancedType() => WellType == WellType.Advanced;
        public bool IsConventionalType() => WellType == WellType.Production || WellType == WellType.Injection;
        public bool IsSingleString() => IsAdvancedType() && TubingConfig == TubingConfigType.SingleString;
        public bool IsDualString() => IsAdvancedType() && TubingConfig == TubingConfigType.DualString;
        public bool IsConcentricTubing() => IsAdvancedType() && TubingConfig == TubingConfigType.ConcentricTubing;
        public bool IsTwoTubingConfiguration() => IsDualString() || IsConcentricTubing();

        /// <summary>
        /// Outer tubing injection counts only in a concentric configuration; the flag alone on
        /// other configurations yields false.
        /// </summary>
        public bool IsInjectionThroughOuterTubingInConcentricTubing =>
            IsConcentricTubing() && IsInjectionThroughOuterTubing;

        /// <summary>
        /// Receives the previous tubing configuration and, for advanced wells only, asks
        /// DefaultBorehole inside a transaction to switch to the new layout; a configuration value
        /// outside the three handled ones throws.
        /// </summary>
        private void TubingConfigOnChanged(object arg)
        {
            var oldValue = arg;
            if (!IsAdvancedType()) return;

            switch (TubingConfig)
            {
                case TubingConfigType.SingleString:
                    TransactionHelper.InsideTransaction(DefaultBorehole, transaction =>
                    {
                        DefaultBorehole.SwitchToSingleString(oldValue);
                    });

                    break;
                case TubingConfigType.ConcentricTubing:
                    TransactionHelper.InsideTransaction(DefaultBorehole, transaction =>
                    {
                        DefaultBorehole.SwitchToConcentricTubingIfNeeded(oldValue);
                    });

                    break;
                case TubingConfigType.DualString:
                    TransactionHelper.InsideTransaction(DefaultBorehole, transaction =>
                    {
                        DefaultBorehole.SwitchToDualStringIfNeeded(oldValue);
                    });

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Receives the previous well type. The first branch handles leaving an advanced well; the
        /// second handles moves into an advanced well.
        /// </summary>
        private void TypeOfWellChanged(object arg)
        {
            var oldValue = arg;
            // Returns before logging when NeedsToModifyWellTypeConversion is true and the new type
            // is conventional; for example, Injection to Production stops here with no log and no
            // change.
            if (NeedsToModifyWellTypeConversion(oldValue) && IsConventionalType()) return;

            LogWellTypeConversion(string.Format(Resources.WhWellTypeChangeFormat, Name, oldValue, WellType));

            if (ToConvertAdvancedToConventional(oldValue) && IsConventionalType())
            {
                // Must be read before TubingConfig is reset on the next line, otherwise it would
                // always be false; it is true for both dual string and concentric tubing.
                var isConcentricConfig = TubingConfigType.DualString == TubingConfig ||
                                         TubingConfigType.ConcentricTubing == TubingConfig;
                TubingConfig = TubingConfigType.SingleString;
                // The chosen well string's outlet conditions are copied back onto the wellhead so
                // the conventional well keeps the advanced well's stream settings.
                PreserveWellStreamInletOutletConditionToConventionalWell();

                var changedObjects = SetNodeTypesForSingleStringWell(isConcentricConfig);

                DisableInletContext();

                // Secondary tubing sections and their equipment are deleted only when the old
                // layout had two tubings.
                if (isConcentricConfig)
                {
                    TransactionHelper.InsideTransaction(DefaultBorehole, transaction =>
                    {
                        DefaultBorehole.DeleteSecondaryTubingSectionsAndAssociatedEquipments();
                    });
                }

                // The validation service is optional; without it the changed objects are not
                // queued.
                var svc = ServiceDirectory.GetService<IValidationService>();
                if (svc != null)
                {
                    svc.QueueInToBeValidatedItems(changedObjects);
                }
            }

            if (NeedsToModifyWellTypeConversion(oldValue) && IsAdvancedType())
            {
                // Each borehole heat transfer setting is logged with its current value before
                // being overwritten, so the log shows the old and new values.
                TransactionHelper.InsideTransaction(DefaultBorehole, transaction =>
                {
                    LogWellTypeConversion(Resources.HeatTransferCoefficientStatusChange,
                        DefaultBorehole.HeatTransferCoefficientStatus, CalculateSpecifyTypes.Specify);
                    DefaultBorehole.HeatTransferCoefficientStatus = CalculateSpecifyTypes.Specify;
                    LogWellTypeConversion(Resources.HeatTransferOptionChange,
                        DefaultBorehole.HeatTransferMethod, HeatTransferOption.InputSingleUValue);
                    DefaultBorehole.HeatTransferMethod = HeatTransferOption.InputSingleUValue;
                    LogWellTypeConversion(Resources.UseWellHeadAmbientTemperatureChange,
                        DefaultBorehole.UseWellHeadAmbientTemperature, false);
                    DefaultBorehole.UseWellHeadAmbientTemperature = false;
                    DefaultBorehole.ShowZones = false;
                    DefaultBorehole.SwitchToDualStringIfNeeded(oldValue);
                });

                // Tubing must exist before outlet conditions are copied onto it and before flow
                // direction, outlet nodes and outlet equipment are set up.
                AddTubingIfNotExisting();
                PreserveWellStreamInletOutletConditionToAdvancedWell(oldValue);

                AnnulusOrOuterTubingFlowDirectionForAdvancedWell();
                AddOutletNodesForAdvancedConfiguration();

                FixOutletEquipmentForAllWellString();
            }
        }

        private void PreserveWellStreamInletOutletConditionToConventionalWell()
        {
            // Only an open type equal to Annulus selects the casing string; any other value,
            // including Both, selects the tubing string.
            var wellString = FlowPathOpenClosedType == FlowPathOpenTypes.Annulus
                ? DefaultBorehole.CasingWellString
                : DefaultBorehole.TubingWellString;
            PreserveWellStreamInletOutletConditionToConventionalWell(wellString);
        }

        /// <summary>
        /// Copies check valve, outlet equipment, pressure, temperature, rates, fluid and ratio
        /// settings from the well string onto WellStreamOutlet in one transaction committed at the
        /// end.
        /// </summary>
        private void PreserveWellStreamInletOutletConditionToConventionalWell(WellString wellString)
        {
            LogWellTypeConversion(Resources.AdvancedWellToConventionalWellLog + InletContext() + Resources.WellstreamInletToWellhead);
            using (var transaction = NuDataManager.NewTransaction())
            {
                CheckValveSetting = wellString.CheckValveSetting;
                WellOutletEquipment = wellString.OutletEquipment;

                transaction.Lock(WellStreamOutlet);
                WellStreamOutlet.Pressure = wellString.StreamOutlet.Pressure;
                WellStreamOutlet.Temperature = wellString.StreamOutlet.Temperature;
                WellStreamOutlet.LiquidFlowRate = wellString.StreamOutlet.LiquidFlowRate;
                WellStreamOutlet.GasFlowRate = wellString.StreamOutlet.GasFlowRate;
                WellStreamOutlet.MassFlowRate = wellString.StreamOutlet.MassFlowRate;
                WellStreamOutlet.SelectedRateType = wellString.StreamOutlet.SelectedRateType;

                // The associated fluid is read and written for the network's current model.
                WellStreamOutlet.SetAssociatedFluid(Network.Model, wellString.StreamOutlet.GetAssociatedFluid(Network.Model));

                (WellStreamOutlet as Source).UseFluidOverrides =
                   (wellString.StreamOutlet as Source).UseFluidOverrides;
                (WellStreamOutlet as Source).OverridesInitialized =
                    (wellString.StreamOutlet as Source).OverridesInitialized;

                (WellStreamOutlet as Source).UseGasRatio =
                    (wellString.StreamOutlet as Source).UseGasRatio;
                (WellStreamOutlet as Source).UseWaterRatio =
                    (wellString.StreamOutlet as Source).UseWaterRatio;

                (WellStreamOutlet as Source).GLR = (wellString.StreamOutlet as Source).GLR;
                (WellStreamOutlet as Source).GOR = (wellString.StreamOutlet as Source).GOR;
                (WellStreamOutlet as Source).LGR = (wellString.StreamOutlet as Source).LGR;
                (WellStreamOutlet as Source).OGR = (wellString.StreamOutlet as Source).OGR;
                (WellStreamOutlet as Source).WaterCut = (wellString.StreamOutlet as Source).WaterCut;
                (WellStreamOutlet as Source).GWR = (wellString.StreamOutlet as Source).GWR;
                (WellStreamOutlet as Source).WGR = (wellString.StreamOutlet as Source).WGR;

                transaction.Commit();
            }
        }

        /// <summary>
        /// fromInjection is true only when the previous type was Injection. A missing outlet
        /// equipment is first set to this wellhead for the wellhead and every well string, then
        /// tubing and casing are filled according to the open flags; both can run for one call.
        /// </summary>
        private void PreserveWellStreamInletOutletConditionToAdvancedWell(object oldValue)
        {
            var fromInjection = ToConvertConventionalToAdvanced(oldValue);
            var openType = FlowPathOpenClosedType;

            if (WellOutletEquipment == null)
            {
                using (var transaction = NuDataManager.NewTransaction())
                {
                    transaction.Lock(this);
                    WellOutletEquipment = this;
                    foreach (var boreholeWellString in DefaultBorehole.WellStrings)
                    {
                        transaction.Lock(boreholeWellString);
                        boreholeWellString.OutletEquipment = this;
                    }
                    transaction.Commit();
                }
            }

            if (openType == FlowPathOpenTypes.TubingOnly || openType.HasFlag(FlowPathOpenTypes.TubingOne))
            {
                PreserveWellStreamInletOutletConditionToAdvancedWell(DefaultBorehole.TubingWellString, fromInjection);
            }

            if (openType.HasFlag(FlowPathOpenTypes.Annulus))
            {
                PreserveWellStreamInletOutletConditionToAdvancedWell(DefaultBorehole.CasingWellString, fromInjection);
            }
        }

        /// <summary>
        /// Direction and check valve are always set; outlet conditions are copied to every
        /// non-casing string, but to the casing string only when
        /// IsSingleStringWellConfigurationWithInjection is true.
        /// </summary>
        private void PreserveWellStreamInletOutletConditionToAdvancedWell(WellString wellString, bool fromInjection)
        {
            using (var transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(wellString);
                wellString.FlowDirectionType = fromInjection ? FlowDirectionType.Injection : FlowDirectionType.Production;
                wellString.CheckValveSetting = CheckValveSetting;

                LogWellTypeConversion(Resources.ConventionalToAdvancedWellLog + InletContext() + Resources.WellstreamInletToWellhead);

                if (wellString != DefaultBorehole.CasingWellString ||
                    IsSingleStringWellConfigurationWithInjection())
                {
                    wellString.OutletEquipment = WellOutletEquipment;

                    transaction.Lock(wellString.StreamOutlet);
                    wellString.StreamOutlet.Pressure = WellStreamOutlet.Pressure;
                    wellString.StreamOutlet.Temperature = WellStreamOutlet.Temperature;
                    wellString.StreamOutlet.LiquidFlowRate = WellStreamOutlet.LiquidFlowRate;
                    wellString.StreamOutlet.GasFlowRate = WellStreamOutlet.GasFlowRate;
                    wellString.StreamOutlet.MassFlowRate = WellStreamOutlet.MassFlowRate;
                    wellString.StreamOutlet.SelectedRateType = WellStreamOutlet.SelectedRateType;

                    wellString.StreamOutlet.SetAssociatedFluid(Network.Model, WellStreamOutlet.GetAssociatedFluid(Network.Model));

                    (wellString.StreamOutlet as Source).UseFluidOverrides =
                        (WellStreamOutlet as Source).UseFluidOverrides;
                    (wellString.StreamOutlet as Source).OverridesInitialized =
                        (WellStreamOutlet as Source).OverridesInitialized;

                    (wellString.StreamOutlet as Source).UseGasRatio =
                       (WellStreamOutlet as Source).UseGasRatio;
                    (wellString.StreamOutlet as Source).UseWaterRatio =
                        (WellStreamOutlet as Source).UseWaterRatio;

                    (wellString.StreamOutlet as Source).GLR =
                       (WellStreamOutlet as Source).GLR;
                    (wellString.StreamOutlet as Source).GOR =
                         (WellStreamOutlet as Source).GOR;
                    (wellString.StreamOutlet as Source).LGR =
                         (WellStreamOutlet as Source).LGR;
                    (wellString.StreamOutlet as Source).OGR =
                         (WellStreamOutlet as Source).OGR;
                    (wellString.StreamOutlet as Source).WaterCut =
                        (WellStreamOutlet as Source).WaterCut;
                    (wellString.StreamOutlet as Source).GWR =
                        (WellStreamOutlet as Source).GWR;
                    (wellString.StreamOutlet as Source).WGR =
                       (WellStreamOutlet as Source).WGR;
                }

                // Commits direction, check valve and any copied outlet values together.
                transaction.Commit();
            }
        }

        /// <summary>
        /// True when the previous type was Injection, or when ToConvertProductionToAdvanced is
        /// true.
        /// </summary>
        private bool NeedsToModifyWellTypeConversion(object oldValue)
        {
            return ToConvertConventionalToAdvanced(oldValue) || ToConvertProductionToAdvanced(oldValue);
        }

        /// <summary>
        /// True only when the previous value is a WellType equal to Advanced; any other object,
        /// including null, gives false.
        /// </summary>
        private bool ToConvertAdvancedToConventional(object oldValue)
        {
            if (oldValue is WellType)
            {
                var oldWellType = (WellType)oldValue;

                return oldWellType == WellType.Advanced;
            }
            return false;
        }

        /// <summary>
        /// True only when the previous value is a WellType equal to Injection; a Production value
        /// or a non-WellType argument gives false.
        /// </summary>
        private bool ToConvertConventionalToAdvanced(object value)
        {
            if (value is WellType)
            {
                var oldWellType = (WellType)value;

                return oldWellType == WellType.Injection;
            }
            return false;
        }
    }
}
