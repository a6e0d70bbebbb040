/*
 * Exposes a booster element's two efficiency values as a facade over an implementation object.
 * Each property reads from Impl, and each write calls Util.WriteAccess before passing the value to
 * Impl. A new object that is not a clone starts both efficiencies at 1.0 before the base class
 * initializes. Getter and setter delegates, keyed by property name, are registered for data object
 * management, and each request for a keyword converter builds a new
 * GenericBoosterKeywordConverter. Equality goes through the overloaded == operator, and hashing
 * uses DurableId.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.KeywordConverters;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Parameter bag for the generic booster / pump element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DescriptionAttribute("")]    
    [ExcludeFromCodeCoverage]
    public class GenericBoosterParameterBag : BoosterParameterBag, IGenericBoosterParameterBag
    {
        public override void Initialize(bool isCreate, bool isClone)
        {
            // Only a brand-new object gets these defaults; a clone skips this branch and keeps the
            // values it already holds.
            if (isCreate && !isClone)
            {
                this.BoosterEfficiency = 1.0;
                this.Efficiency = 1.0;
                
            }

            // The base initializer runs after the defaults are written, so it already sees both
            // efficiencies at 1.0.
            base.Initialize(isCreate, isClone);
        }

        public override IMultiphaseBoosterKeywordConverter GetKeywordConverter(IWriter writer, Dictionary<int, KeywordInfo> keywordInfo)
        {
            // A new converter is built on every call, bound to this bag, the given writer and the
            // keyword map; nothing is cached here.
            return new GenericBoosterKeywordConverter(this, writer, keywordInfo);
        }

                [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        public class GenericBoosterParameterBagCreateArgs : ICreateArgs
        {
            string m_Name; 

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

        #region constructors

        internal GenericBoosterParameterBag(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }

        internal GenericBoosterParameterBag(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }
        #endregion 

        /// <summary>
        /// Casts the base Implementation to this type's interface; an implementation that does not
        /// implement IImplGenericBoosterParameterBag makes every property access throw
        /// InvalidCastException.
        /// </summary>
        private IImplGenericBoosterParameterBag Impl { get { return (IImplGenericBoosterParameterBag)Implementation; } }
        /// <summary>
        /// The `new` modifier hides the base InterfaceType, so the static type used at the call
        /// site decides which interface type is reported.
        /// </summary>
        public static new Type InterfaceType { get { return typeof(IImplGenericBoosterParameterBag); } }
        #region Attributes

        [UnitMeasurement("Efficiency")]
        [System.ComponentModel.DescriptionAttribute("Compressor Efficiency")]
        [Sensitivity("compeff", "MPUMP")]
        [SensitivityResourceKey("SV_Compressor_Efficiency")]
        [System.ComponentModel.DefaultValueAttribute(1)]
        public double BoosterEfficiency
        {
            get { return Impl.BoosterEfficiency; }
            // Util.WriteAccess runs before the value reaches Impl, so whatever it enforces happens
            // before the change; Efficiency follows the same order.
            set { Util.WriteAccess(this); Impl.BoosterEfficiency = value; }
        }

        /// <summary>
        /// The Validator allows 0.01 to 1 inclusive, and the creation default of 1.0 sits on the
        /// upper bound, so a new bag passes it; the setter itself does no range check.
        /// </summary>
        [UnitMeasurement("Efficiency")]
        [System.ComponentModel.DescriptionAttribute("Pump efficiency")]
        [Sensitivity("eff", "REPLACE")]
        [SensitivityResourceKey("SV_Pump_Efficiency")]
        [Validator(GreaterThanOrEqualTo = 0.01, LessThanOrEqualTo = 1)]
        [System.ComponentModel.DefaultValueAttribute(1)]
        public double Efficiency
        {
            get { return Impl.Efficiency; }
            set { Util.WriteAccess(this); Impl.Efficiency = value; }
        }
        public virtual GenericBoosterParameterBag NullObject
        { get { return FacadeAccessor.Host.Admin.ToFacade<GenericBoosterParameterBag>(null); } }
        #endregion

        #region data object management
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {  
            // IDictionary.Add throws when a key already exists, so these names must not be in dict
            // yet; base entries are added afterwards.
            dict.Add("Efficiency", delegate(object me) { return (me as GenericBoosterParameterBag).Efficiency; });
            dict.Add("BoosterEfficiency", delegate(object me) { return (me as GenericBoosterParameterBag).BoosterEfficiency; });
            // DurableId is added only if absent, so a getter already registered for it is kept and
            // Add cannot throw on it.
            if(!dict.ContainsKey("DurableId"))
            {
                dict.Add("DurableId", delegate(object me) { return ((OdtDomainObjectBase)(me as GenericBoosterParameterBag)).DurableId; });
            }
            base.GetAttributeValue(dict);
        }
        protected override void OnUncache()
        {
            base.OnUncache();
        }       
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // The indexer overwrites an existing entry instead of throwing. The (double) unboxing
            // needs a boxed double: a boxed int 1 throws InvalidCastException, while a boxed 1.0
            // succeeds.
            dict["Efficiency"] = delegate(object me, object value) { (me as GenericBoosterParameterBag).Efficiency = (double)value; };
            dict["BoosterEfficiency"] = delegate(object me, object value) { (me as GenericBoosterParameterBag).BoosterEfficiency = (double)value; };
            // Base runs after these assignments, so any key it also assigns ends up with the
            // base's setter.
            base.SetAttributeValue(dict);

        }

        #endregion

        #region CustomEquality

        public override bool Equals(object o)
        {
            var casted = o as GenericBoosterParameterBag;

            // A non-null object of another type is unequal at once; a null argument falls through
            // and is compared by the == operator.
            if (o != null && casted == null)
            {
                return false;
            }

            // Both operands are typed GenericBoosterParameterBag, so this calls the overloaded
            // operator below rather than comparing references.
            return this == casted;
        }

        public override int GetHashCode()
        {
            // The hash depends only on DurableId, so that value must not change while the object
            // sits in a hash-based collection.
            return (DurableId).GetHashCode();
        }

        public static bool operator !=(GenericBoosterParameterBag genericBoosterParameterBag1, GenericBoosterParameterBag genericBoosterParameterBag2)
        {
            // Defined as the negation of ==, so the two operators cannot disagree.
            return !(genericBoosterParameterBag1 == genericBoosterParameterBag2);
        }

        public static bool operator ==(GenericBoosterParameterBag genericBoosterParameterBag1, GenericBoosterParameterBag genericBoosterParameterBag2)
        {
            // Equals, == and != all end in OperatorEqualEqualHelper.
            return OperatorEqualEqualHelper(genericBoosterParameterBag1, genericBoosterParameterBag2);
        }

        #endregion
    }
}
