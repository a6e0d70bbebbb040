/*
 * Holds one rate constraint: five flow-rate limits (oil, gas, water, liquid, mass), a constraint
 * name, an Operation and a boundary node, all stored on an IImplRateConstraintItem and reached
 * through facade properties that check write access before writing. An attributed enum ties each
 * rate type to an engine keyword, a property name and a measurement name, and static helpers read
 * them back. The per-instance table behind the indexer picks the matching property for a rate
 * type. A rate counts as set when it is not NaN. The runtime type of the boundary node selects a
 * check that looks for at least one active choke on the relevant branch. Types without an entry
 * fall back to a function supplied through ValidationErrorsFunc. Attribute tables and equality
 * follow the same pattern as the other domain facades.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.Linq;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using System.ComponentModel.DataAnnotations;
    using Velroren.Production.Engineering.Model.StandardDomain.Validators;
    using Velroren.Production.Engineering.Model.StandardDomain;

    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class RateConstraintItem : NamedItem, IRateConstraintItem
    {
        #region Constraint Attribute

        /// <summary>
        /// The attribute may appear several times on one target and is not inherited by derived
        /// targets.
        /// </summary>
        [AttributeUsageAttribute(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
        public sealed class ConstraintItemEngineAttribute : Attribute
        {
            public string EngineKeyword { get; }
            public string PropertyName { get; }
            public string MeasurementName { get; }

            public ConstraintItemEngineAttribute(string keyword, string property, string measurement)
            {
                EngineKeyword = keyword;
                PropertyName = property;
                MeasurementName = measurement;
            }
        }

        /// <summary>
        /// Property names come from nameof, so renaming a rate property keeps the enum in step.
        /// Oil, Water and Liquid all map to the "Liquid_Flowrate" measurement.
        /// </summary>
        public enum RateConstraintType
        {
            [ConstraintItemEngineAttribute("upperoil", nameof(OilFlowRate), "Liquid_Flowrate")] Oil,
            [ConstraintItemEngineAttribute("uppergas", nameof(GasFlowRate), "Gas_Flowrate")] Gas,
            [ConstraintItemEngineAttribute("upperwat", nameof(WaterFlowRate), "Liquid_Flowrate")] Water,
            [ConstraintItemEngineAttribute("upperliq", nameof(LiquidFlowRate), "Liquid_Flowrate")] Liquid,
            [ConstraintItemEngineAttribute("uppermass", nameof(MassFlowRate), "Mass_Flowrate")] Mass,
        }

        /// <summary>
        /// Accepts any enum. A member without the attribute falls back to its own name, so
        /// EngineKeywordValue(RateConstraintType.Gas) gives "uppergas", while an unattributed
        /// member named X gives "X".
        /// </summary>
        public static string EngineKeywordValue(Enum enumValue)
        {
            var attribute = EnumHelper.GetAttribute<ConstraintItemEngineAttribute>(enumValue);
            return attribute != null ? attribute.EngineKeyword : enumValue.ToString();
        }

        /// <summary>
        /// PropertyName(RateConstraintType.Oil) gives "OilFlowRate", which is the same key used in
        /// the getter and setter tables below, so the result can look up those entries.
        /// </summary>
        public static string PropertyName(Enum enumValue)
        {
            var attribute = EnumHelper.GetAttribute<ConstraintItemEngineAttribute>(enumValue);
            return attribute != null ? attribute.PropertyName : enumValue.ToString();
        }

        /// <summary>
        /// MeasurementName(RateConstraintType.Water) gives "Liquid_Flowrate". Like the two helpers
        /// above, it falls back to the member name when the attribute is missing.
        /// </summary>
        public static string MeasurementName(Enum enumValue)
        {
            var attribute = EnumHelper.GetAttribute<ConstraintItemEngineAttribute>(enumValue);
            return attribute != null ? attribute.MeasurementName : enumValue.ToString();
        }

        #endregion
        #region Public API

        /// <summary>
        /// Sets the oilflowrate in a transaction
        /// </summary>
        /// <param name="d">the new rate value</param>
        public void SetOilRate(double d)
        {
            // The transaction argument is unused. The property setter inside still runs the
            // write-access check.
            this.InsideTransaction(transaction => OilFlowRate = d);
        }

        /// <summary>
        /// Sets the gasflowrate in a transaction
        /// </summary>
        /// <param name="d">the new rate value</param>
        public void SetGasRate(double d)
        {
            this.InsideTransaction(transaction => GasFlowRate = d);
        }

        /// <summary>
        /// Sets the waterflowrate in a transaction
        /// </summary>
        /// <param name="d">the new rate value</param>
        public void SetWaterRate(double d)
        {
            this.InsideTransaction(transaction => WaterFlowRate = d);
        }

        /// <summary>
        /// Sets the liquidflowrate in a transaction
        /// </summary>
        /// <param name="d">the new rate value</param>
        public void SetLiquidRate(double d)
        {
            this.InsideTransaction(transaction => LiquidFlowRate = d);
        }

        /// <summary>
        /// Sets the massflowrate in a transaction
        /// </summary>
        /// <param name="d">the new rate value</param>
        public void SetMassRate(double d)
        {
            this.InsideTransaction(transaction => MassFlowRate = d);
        }

        #endregion
        #region Private

        /// <summary>
        /// Fallback validator returned by ValidationErrorsFunc for boundary node types missing from
        /// the lookup table. It holds null until the setter assigns it.
        /// </summary>
        private Func<Equipment, bool, string> f_nullValidation;

        /// <summary>
        /// Backs the indexer. All five declared rate types have entries, so only a cast value
        /// outside the enum raises KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<RateConstraintType, Func<RateConstraintItem, double>> m_rateConstraintinfo
            = new Dictionary<RateConstraintType, Func<RateConstraintItem, double>>
        {
            {RateConstraintType.Oil, item => item.OilFlowRate},
            {RateConstraintType.Gas, item => item.GasFlowRate},
            {RateConstraintType.Water, item => item.WaterFlowRate},
            {RateConstraintType.Liquid, item => item.LiquidFlowRate},
            {RateConstraintType.Mass, item => item.MassFlowRate},
        };

        /// <summary>
        /// Keys are exact runtime types, matched through GetType in ValidationErrorsFunc, so a
        /// subclass of WellHead, Source or Sink gets no entry and uses the fallback. Source and
        /// Sink share one check.
        /// </summary>
        private readonly Dictionary<Type, Func<Equipment, bool, string>> m_boundryNodeValidationFuncs
            = new Dictionary<Type, Func<Equipment, bool, string>>
            {
                {typeof(WellHead), NumberOfChokesInWell },
                {typeof(Source), NumberOfChokesInSinkOrSource },
                {typeof(Sink), NumberOfChokesInSinkOrSource },
            };

        #endregion
        #region Internal

        /// <summary>
        /// Passes a null accessor to the base constructor.
        /// </summary>
        internal RateConstraintItem(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
        {
        }

        internal RateConstraintItem(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor,
            domainObjectImpl)
        {
        }
        #endregion
        #region Public
        /// <summary>
        /// Check if any of the flowrate values (rate types) in the Constraint have been set.
        /// </summary>
        public bool HasConstraints => RateConstraintItemValidator.GetValidConstraints(this).Any();

        /// <summary>
        /// Access the flow constraint depending on its type
        /// </summary>
        /// <param name="t">Flow constraint to be accessed</param>
        /// <returns>The flow constraint value in question. </returns>
        public double this[RateConstraintType t] => m_rateConstraintinfo[t](this);

        /// <summary>
        /// Check if a rate constraint value has been set.
        /// </summary>
        /// <param name="value">the rate value to check</param>
        /// <returns>A boolean to indicate if the constraint has been set.</returns>
        public static bool HasValue(double value)
        {
            // Only NaN means unset. Zero, negative values and infinities all count as set.
            return !double.IsNaN(value);
        }

        /// <summary>
        /// Gets the validation function for the type of the boundary node. The setter provides the function used for boundary node types that have none of their own.
        /// </summary>
        public Func<Equipment, bool, string> ValidationErrorsFunc
        {
            // BoundaryNode must be non-null here, because GetType is called on it. The lookup uses
            // the exact runtime type, and a type with no entry returns f_nullValidation.
            get => m_boundryNodeValidationFuncs.TryGetValue(BoundaryNode.GetType(), out var func) ? func : f_nullValidation;
            set => f_nullValidation = value;
        }

        public static string NumberOfChokesInWell(Equipment equipment, bool isSurfaceBoundaryCondition)
        {
            // An empty string means no error. Anything that is not a good WellHead passes without
            // a check.
            var wellHead = equipment as WellHead;
            if (wellHead == null || !wellHead.IsGood)
            {
                return string.Empty;
            }
            // A surface boundary condition ignores downhole chokes. Otherwise, active chokes are
            // counted across every borehole's well strings.
            var downholeChokeCount = isSurfaceBoundaryCondition
                ? 0
                : wellHead.Boreholes.SelectMany(b => b.WellStrings.SelectMany(s => s.DownholeEquipment.OfType<Choke>()))
                          .Count(e => e.IsActive);
            var innerBranch = wellHead.FindInnerBranch().ToList();
            // For an advanced type the index is 0, so the Skip below always drops the first branch
            // element. Otherwise the count starts after the outlet equipment, and when the outlet
            // is missing (index -1) the surface count is 0.
            var outerIndex = wellHead.IsAdvancedType() ? 0 : innerBranch.IndexOf(wellHead.WellOutletEquipment);
            // Example: branch [outlet, pipe, active choke] with the outlet at index 0 skips one
            // element and finds one choke, giving a surface count of 1.
            var surfaceChokeCount = outerIndex >= 0
                ? innerBranch.Skip(outerIndex + 1).OfType<Choke>().Count(e => e.IsActive)
                : 0; // this is slightly conservative because of the possibility InnerBranch may not start from the outlet. 
            // One active choke anywhere is enough. A downhole count of 0 plus a surface count of 1
            // passes, while 0 plus 0 returns ConstraintNeedsChoke.
            return downholeChokeCount + surfaceChokeCount >= 1
                ? string.Empty
                : CoreResourceStrings.ConstraintNeedsChoke;
        }

        public static string NumberOfChokesInSinkOrSource(Equipment sinkOrSource, bool isSurfaceBoundaryCondition)
        {
            if (sinkOrSource == null)
            {
                return string.Empty;
            }
            // Unlike the wellhead check, nothing is skipped: every active choke on the inner
            // branch counts.
            var chokeCount = sinkOrSource.FindInnerBranch().OfType<Choke>().Count(e => e.IsActive);
            return chokeCount >= 1 ? string.Empty : CoreResourceStrings.ConstraintNeedsChoke;
        }

        #endregion

        #region Static

        public static Type InterfaceType => typeof(IImplRateConstraintItem);

        #endregion

        #region Private

        /// <summary>
        /// Cast on each access; a mismatched Implementation throws InvalidCastException.
        /// </summary>
        private IImplRateConstraintItem impl => (IImplRateConstraintItem)Implementation;

        #endregion
        #region Public

        /// <summary>
        /// Defines the boundary node associated to NamedItem
        /// </summary>
        [Description("")]
        public NamedItem BoundaryNode
        {
            get
            {
                // The implementation stores the node as an implementation object, which is
                // converted to its facade on every read.
                return FacadeAccessor.Host.Admin.ToFacade<NamedItem> (impl.BoundaryNode);
            }
            set
            {
                Util.WriteAccess(this);
                // The facade is converted back to its implementation and cast to IImplNamedItem
                // before it is stored.
                impl.BoundaryNode = (IImplNamedItem) FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Defines the name of associated to NamedItem
        /// </summary>
        [Description("")]
        public string ConstraintName
        {
            get
            {
                return impl.ConstraintName;
            }
            set
            {
                Util.WriteAccess(this);
                impl.ConstraintName = value;
            }
        }

        /// <summary>
        /// Defines the gasflowrate associated to NamedItem
        /// </summary>
        [Description("")]
        [UnitMeasurement(@"Gas_Flowrate")]
        public double GasFlowRate
        {
            get
            {
                return impl.GasFlowRate;
            }
            set
            {
                Util.WriteAccess(this);
                impl.GasFlowRate = value;
            }
        }

        /// <summary>
        /// Defines the liquidflowrate associated to NamedItem
        /// </summary>
        [Description("")]
        [UnitMeasurement(@"Liquid_Flowrate")]
        public double LiquidFlowRate
        {
            get
            {
                return impl.LiquidFlowRate;
            }
            set
            {
                Util.WriteAccess(this);
                impl.LiquidFlowRate = value;
            }
        }

        /// <summary>
        /// Defines the massflowrate associated to NamedItem
        /// </summary>
        [Description("")]
        [UnitMeasurement(@"Mass_Flowrate")]
        public double MassFlowRate
        {
            get
            {
                return impl.MassFlowRate;
            }
            set
            {
                Util.WriteAccess(this);
                impl.MassFlowRate = value;
            }
        }
        #region Empty object retrieval

        virtual public RateConstraintItem NullObject
        {
            get
            {
                // Asks the host for the facade that stands for no implementation.
                return FacadeAccessor.Host.Admin.ToFacade<RateConstraintItem>(null);
            }
        }

        #endregion

        /// <summary>
        /// Defines the oilflowrate associated to NamedItem
        /// </summary>
        [Description("")]
        [UnitMeasurement(@"Liquid_Flowrate")]
        public double OilFlowRate
        {
            get
            {
                return impl.OilFlowRate;
            }
            set
            {
                Util.WriteAccess(this);
                impl.OilFlowRate = value;
            }
        }

        /// <summary>
        /// Defines the operation associated to NamedItem
        /// </summary>
        [Description("")]
        public Operation Operation
        {
            get
            {
                // As with BoundaryNode, the link is held as an implementation and converted to a
                // facade on each read.
                return FacadeAccessor.Host.Admin.ToFacade<Operation> (impl.Operation);
            }
            set
            {
                Util.WriteAccess(this);
                // Stored after conversion and a cast to IImplOperation.
                impl.Operation = (IImplOperation) FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Defines the waterflowrate associated to NamedItem
        /// </summary>
        [Description("")]
        [UnitMeasurement(@"Water_Flowrate")]
        public double WaterFlowRate
        {
            get
            {
                return impl.WaterFlowRate;
            }
            set
            {
                Util.WriteAccess(this);
                impl.WaterFlowRate = value;
            }
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Keys match the property names carried by RateConstraintType, so a name from
            // PropertyName(type) finds its getter here. Add throws on a duplicate, so these
            // entries go in before the base class adds its own.
            dict.Add(@"OilFlowRate", me => (me as RateConstraintItem).OilFlowRate);
            dict.Add(@"WaterFlowRate", me => (me as RateConstraintItem).WaterFlowRate);
            dict.Add(@"GasFlowRate", me => (me as RateConstraintItem).GasFlowRate);
            dict.Add(@"LiquidFlowRate", me => (me as RateConstraintItem).LiquidFlowRate);
            dict.Add(@"MassFlowRate", me => (me as RateConstraintItem).MassFlowRate);
            dict.Add(@"ConstraintName", me => (me as RateConstraintItem).ConstraintName);
            dict.Add(@"Operation", me => (me as RateConstraintItem).Operation);
            dict.Add(@"BoundaryNode", me => (me as RateConstraintItem).BoundaryNode);
            if (!dict.ContainsKey(@"DurableId"))
            {
                dict.Add(@"DurableId", me => (me as RateConstraintItem).DurableId);
            }
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // (double)value unboxes, so the value must be a boxed double. A boxed int or float
            // throws InvalidCastException.
            dict[@"OilFlowRate"] =
                (me, value) => (me as RateConstraintItem).OilFlowRate = (double)value;
            dict[@"WaterFlowRate"] =
                (me, value) => (me as RateConstraintItem).WaterFlowRate = (double)value;
            dict[@"GasFlowRate"] =
                (me, value) => (me as RateConstraintItem).GasFlowRate = (double)value;
            dict[@"LiquidFlowRate"] =
                (me, value) => (me as RateConstraintItem).LiquidFlowRate = (double)value;
            dict[@"MassFlowRate"] =
                (me, value) => (me as RateConstraintItem).MassFlowRate = (double)value;
            dict[@"ConstraintName"] =
                (me, value) => (me as RateConstraintItem).ConstraintName = (string)value;
            // Operation and BoundaryNode setters take facade objects; their property setters
            // convert them to implementations.
            dict[@"Operation"] =
                (me, value) => (me as RateConstraintItem).Operation = (Operation)value;
            dict[@"BoundaryNode"] =
                (me, value) => (me as RateConstraintItem).BoundaryNode = (NamedItem)value;
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            // A non-null object of another type is unequal. Null or a RateConstraintItem falls
            // through to the == operator.
            RateConstraintItem otherRateConstraintItem = o as RateConstraintItem;
            if (o != null && otherRateConstraintItem == null)
            {
                return false;
            }
            return this == otherRateConstraintItem;
        }

        public override int GetHashCode()
        {
            // The hash depends only on DurableId, not on the rates or the name.
            return DurableId.GetHashCode();
        }

        public static bool operator !=(RateConstraintItem rateConstraintItem1, RateConstraintItem rateConstraintItem2)
        {
            return !(rateConstraintItem1 == rateConstraintItem2);
        }

        public static bool operator ==(RateConstraintItem rateConstraintItem1, RateConstraintItem rateConstraintItem2)
        {
            // Both operators delegate to the shared helper, which decides how nulls and identities
            // compare.
            return OdtDomainObjectBase.OperatorEqualEqualHelper(rateConstraintItem1, rateConstraintItem2);
        }

        #endregion

        #region Creator class

        /// <summary>
        /// Creation arguments carry only a name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class RateConstraintItemCreateArgs : ICreateArgs
        {
            private string m_Name;

            public string name
            {
                get
                {
                    return m_Name;
                }
                set
                {
                    m_Name = value;
                }
            }
        }

        #endregion

    }
}
