/*
 * Maps stored attribute keys to property setters, defines equality and hashing for well heads, and
 * builds static lookup tables for outlet ports, flow-path types, traversal roots and deep-copy
 * exclusions. SetAttributeValue fills a shared key-to-setter dictionary and then hands it to the
 * base class. The static constructor runs once, before the first use of the type, so every
 * instance sees the same read-only port and flow-path maps. The remaining private members are
 * small event handlers, transaction steps and predicates over tubing flow-path nodes and
 * constraint items, most of which read WellheadDepth, DefaultBorehole or DurableId.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    public partial class WellHead : Equipment,IOperationContext,IFluidSource,INuIdentifiable,IHeatTransferAndFlowCorrelations,IHeatTransferOptionsOverridable,IFlowCorrelationOverridable,ICorrosionModel,IDeWaardCorrosionModelOverridable,ITpaCorrosionModelOverridable,IParameterKeyFromSubCode,IWellHead {
        /// <summary>
        /// Each entry casts the target to WellHead and unboxes the value to the property's exact
        /// type. A boxed int passed for a double property such as "a" throws InvalidCastException
        /// rather than converting. Entries are written with the indexer, so a key already in the
        /// dictionary is replaced, not rejected.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string,OdtDictionaryBase.Setter> dict) {
            dict["a"]=(me,value) => ((WellHead)me). GasFlowRate=(double)value;
            dict["a1"]=(me,value) => ((WellHead)me). LiquidFlowRate=(double)value;
            dict["a2"]=(me,value) => ((WellHead)me). MassFlowRate=(double)value;
            dict["a3"]=(me,value) => ((WellHead)me). FlowRateType=(FlowRateType)value;
            dict["a4"]=(me,value) => ((WellHead)me). CheckValveSetting=(CheckValveOptions)value;
            dict["a5"]=(me,value) => ((WellHead)me). WellheadDepth=(double)value;
            dict["a6"]=(me,value) => ((WellHead)me). AmbientTemperature=(double)value;
            dict["a7"]=(me,value) => ((WellHead)me). IsBuiltinTemplate=(bool)value;
            dict["a8"]=(me,value) => ((WellHead)me). OverrideCorrosion=(bool)value;
            dict["a9"]=(me,value) => ((WellHead)me). UseGasliftValve=(bool)value;
            dict["a10"]=(me,value) => ((WellHead)me). AlhanatiCheck=(bool)value;
            dict["a11"]=(me,value) => ((WellHead)me). TemperatureCorrection=(bool)value;
            dict["a12"]=(me,value) => ((WellHead)me). TempCorrectionStartingDepth=(double)value;
            dict["a13"]=(me,value) => ((WellHead)me). SurfaceGasTemperature=(double)value;
            dict["a14"]=(me,value) => ((WellHead)me). SurfaceGasPressure=(double)value;
            dict["a15"]=(me,value) => ((WellHead)me). TargetInjectionRate=(double)value;
            dict["a16"]=(me,value) => ((WellHead)me). MinValveInjectionDP=(double)value;
            dict["a17"]=(me,value) => ((WellHead)me). GasLiftInputOption=(GasLiftInputOption)value;
            dict["a18"]=(me,value) => ((WellHead)me). GasSpecificGravity=(double)value;
            dict["a19"]=(me,value) => ((WellHead)me). TuningFactor=(double)value;
            dict["a20"]=(me,value) => ((WellHead)me). TestRackTemperature=(double)value;
            dict["a21"]=(me,value) => ((WellHead)me). NitrogenCorrectionType=(NitrogenTemperatureCorrectionType)value;
            dict["a22"]=(me,value) => ((WellHead)me). IsTemplate=(bool)value;
            // Reference-typed properties below use full property names as keys, while the
            // value-typed settings and Comments above use the short "a" codes.
            dict["a23"]=(me,value) => ((WellHead)me). Comments=(string)value;
            dict["a24"]=(me,value) => ((WellHead)me). IsMultiPointing=(bool)value;
            dict["a25"]=(me,value) => ((WellHead)me). DiagnosticsType=(GLDiagnosticType)value;
            dict["a26"]=(me,value) => ((WellHead)me). ThrottlingOption=(Throttling)value;
            dict["a27"]=(me,value) => ((WellHead)me). PressureGradientType=(PressureGradientType)value;
            dict["a28"]=(me,value) => ((WellHead)me). MinimumInjectionRate=(double)value;
            dict["a29"]=(me,value) => ((WellHead)me). MaximumInjectionRate=(double)value;
            dict["a30"]=(me,value) => ((WellHead)me). WellType=(WellType)value;
            dict["a31"]=(me,value) => ((WellHead)me). TubingConfig=(TubingConfigType)value;
            dict["a32"]=(me,value) => ((WellHead)me). IsInjectionThroughOuterTubing=(bool)value;
            dict["a33"]=(me,value) => ((WellHead)me). OverrideCorrelation=(FlowCorrelation)value;
            dict["a34"]=(me,value) => ((WellHead)me). OverrideTransferOptions=(HeatTransferOptions)value;
            dict["a35"]=(me,value) => ((WellHead)me). OverrideTpaCorrosionModel=(TpaCorrosionModel)value;
            dict["a36"]=(me,value) => ((WellHead)me). OverrideDeWaardCorrosionModel=(DeWaardCorrosionModel)value;
            dict["a37"]=(me,value) => ((WellHead)me). WellStreamOutlet=(Source)value;
            dict["WellOutletEquipment"]=(me,value) => ((WellHead)me). WellOutletEquipment=(Equipment)value;
            dict["Model"]=(me,value) => ((WellHead)me). Model=(Model)value;
            dict["AssociatedBlackOilFluid"]=(me,value) => ((WellHead)me). AssociatedBlackOilFluid=(BlackOilFluid)value;
            dict["AssociatedCompositionalFluid"]=(me,value) => ((WellHead)me). AssociatedCompositionalFluid=(CompositionalFluid)value;
            dict["AssociatedMFLFluid"]=(me,value) => ((WellHead)me). AssociatedMFLFluid=(MFLFluid)value;
            // The base call comes last, so the base class adds its setters to the same dictionary
            // after this type's entries are in place.
            base.SetAttributeValue(dict);
        }
        /// <summary>
        /// A non-null argument of another type returns false straight away. When o is null,
        /// wellHead is null too, and the result comes from comparing this with null through the ==
        /// operator.
        /// </summary>
        public override bool Equals(object o) {
            var wellHead=o as WellHead;
            if (o!=null&&wellHead==null) return false;
            return this==wellHead;
        }
        /// <summary>
        /// The hash comes only from DurableId, so it stays stable only while DurableId does not
        /// change for an object held in a hashed collection.
        /// </summary>
        public override int GetHashCode() {
            return DurableId.GetHashCode();
        }
        static WellHead() {
            // The keys 1, 2 and 3 map in order to the top, middle and bottom outlets. The same
            // numbering is used for tubing one, tubing two and annulus on the next line.
            AdvancedWellPortsNameMap=new Dictionary<int,AdvancedPortNameType>{ { 1, AdvancedPortNameType.OutletTop }, { 2, AdvancedPortNameType.OutletMiddle }, { 3, AdvancedPortNameType.OutletBottom } }.ToImmutableDictionary();
            FlowPathOpenTypeMap=new Dictionary<int,FlowPathOpenTypes>{ { 1, FlowPathOpenTypes.TubingOne }, { 2, FlowPathOpenTypes.TubingTwo }, { 3, FlowPathOpenTypes.Annulus } }.ToImmutableDictionary();
            // Each property name maps to a set of types. "TransientOutlet" lists six types, the
            // outlet properties list three, and the fluid, FlowRate and Model entries list only
            // WorkspaceDataRoot and Model. Dictionary.Add throws ArgumentException if a key is
            // added twice.
            var traverseRootProps=new Dictionary<string,ICollection<Type>>();
            traverseRootProps.Add("TransientOutlet",new HashSet<Type>{ typeof(WorkspaceDataRoot),typeof(Model),typeof(Network),typeof(WellHead),typeof(Borehole),typeof(WellString) });
            traverseRootProps.Add("WellOutletEquipment",new HashSet<Type>{ typeof(WorkspaceDataRoot),typeof(Model),typeof(Network) });
            traverseRootProps.Add("WellStreamOutlet",new HashSet<Type>{ typeof(WorkspaceDataRoot),typeof(Model),typeof(Network) });
            traverseRootProps.Add("AssociatedBlackOilFluid",new HashSet<Type>{ typeof(WorkspaceDataRoot),typeof(Model) });
            traverseRootProps.Add("AssociatedCompositionalFluid",new HashSet<Type>{ typeof(WorkspaceDataRoot),typeof(Model) });
            traverseRootProps.Add("AssociatedMFLFluid",new HashSet<Type>{ typeof(WorkspaceDataRoot),typeof(Model) });
            traverseRootProps.Add("FlowRate",new HashSet<Type>{ typeof(WorkspaceDataRoot),typeof(Model) });
            traverseRootProps.Add("Model",new HashSet<Type>{ typeof(WorkspaceDataRoot),typeof(Model) });
            TraverseRootProps=traverseRootProps;
            // WellOutletEquipment is tied only to WellHead. The three fluid associations are
            // stored with a null set instead of a type set.
            var deepCopyNonOwnedProps=new Dictionary<string,ICollection<Type>>();
            deepCopyNonOwnedProps.Add("WellOutletEquipment",new HashSet<Type>{ typeof(WellHead) });
            deepCopyNonOwnedProps.Add("AssociatedBlackOilFluid",null);
            deepCopyNonOwnedProps.Add("AssociatedCompositionalFluid",null);
            deepCopyNonOwnedProps.Add("AssociatedMFLFluid",null);
            DeepCopyNonOwnedProps=deepCopyNonOwnedProps;
        }
        /// <summary>
        /// Changes to the flow-correlation override go through the same WellHeadOnChanging path as
        /// changes to the well head itself.
        /// </summary>
        void handleOverrideCorrelationChange(object sender,DomainObjectChangeEventArgs args) {
            WellHeadOnChanging(sender,args);
        }
        /// <summary>
        /// The heat-transfer options override uses that same shared handler.
        /// </summary>
        void handleOverrideTransferOptionChange(object sender,DomainObjectChangeEventArgs args) {
            WellHeadOnChanging(sender,args);
        }
        /// <summary>
        /// Events are multicast, so calling this more than once subscribes WellHeadOnChanging again
        /// and runs it once per subscription on each change.
        /// </summary>
        void registerChangedHandlers() {
            Changing+=WellHeadOnChanging;
        }
        /// <summary>
        /// Sets the string used for injection to the injection flow direction. The transaction
        /// argument is not read.
        /// </summary>
        void SetFlowDirectionToInjection(INuTransaction tx) {
            InjectionThroughWellString. FlowDirectionType=FlowDirectionType.Injection;
        }
        IEnumerable<Equipment> getAssociatedBoundaries() {
            return base.GetAssociatedBoundaries();
        }
        /// <summary>
        /// Selects gas flow rate as the rate type on the stream outlet of the injection string.
        /// </summary>
        void SetWellHeadInputSelectedRateType(INuTransaction tx) {
            InjectionThroughWellString. StreamOutlet.SelectedRateType=FlowRateType.GasFlowRate;
        }
        /// <summary>
        /// Matches nodes that belong to the borehole's casing string. This is compared against
        /// DefaultBorehole each time it is called.
        /// </summary>
        bool parentStringIsWell(TubingFlowPathNode n) {
            return n.ParentString==DefaultBorehole.CasingWellString;
        }
        /// <summary>
        /// Includes equality. With WellheadDepth 100, a node at MD 100 or at MD 80 returns true,
        /// and a node at MD 120 returns false.
        /// </summary>
        bool depthIsBelowWellhead(TubingFlowPathNode n) {
            return n.MD<=WellheadDepth;
        }
        /// <summary>
        /// Matches nodes on the primary tubing string.
        /// </summary>
        bool parentStringIsTubing(TubingFlowPathNode n) {
            return n.ParentString==DefaultBorehole.TubingWellString;
        }
        /// <summary>
        /// Performs the same MD-to-WellheadDepth test as the casing predicate, paired here with the
        /// tubing string check.
        /// </summary>
        bool depthIsBeloWellhead(TubingFlowPathNode n) {
            return n.MD<=WellheadDepth;
        }
        /// <summary>
        /// Matches nodes on the secondary tubing string.
        /// </summary>
        bool parentStringIsSecondaryTubing(TubingFlowPathNode n) {
            return n.ParentString==DefaultBorehole.SecondaryTubingWellString;
        }
        /// <summary>
        /// Performs the same depth test again, paired with the secondary tubing check.
        /// </summary>
        bool depthIsBeloWellhead2(TubingFlowPathNode n) {
            return n.MD<=WellheadDepth;
        }
        /// <summary>
        /// Selects constraint items whose boundary node has the same DurableId as this well head.
        /// This matches the identity that GetHashCode uses.
        /// </summary>
        bool matchBoundaryNodeDurableId(LocalConstraintItem li) {
            return li.BoundaryNode.DurableId==DurableId;
        }
        /// <summary>
        /// The only action taken is to mark the well head inactive, and the transaction is not
        /// read.
        /// </summary>
        void tryPostCloseActions(INuTransaction tx) {
            IsActive=false;
        }
        /// <summary>
        /// Returns the borehole collection held by ImplWellHead, not a copy built here.
        /// </summary>
        IDomainObjectCollection<IImplBorehole> getBoreholes() {
            return ImplWellHead.Boreholes;
        }
        /// <summary>
        /// Returns the fluid collection held by ImplWellHead in the same way.
        /// </summary>
        IDomainObjectCollection<IImplFluid> getFluids() {
            return ImplWellHead.Fluids;
        }
    }
}
