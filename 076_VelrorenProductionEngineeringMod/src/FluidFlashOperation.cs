/*
 * Exposes a flash operation's pressure, temperature, mass and molar enthalpy and entropy, and
 * flash type as properties, each forwarding its get and set to the implementation object held by
 * the base class. Every setter calls Util.WriteAccess on this facade before passing the value on.
 * The class also registers string-keyed getter and setter delegates so the same properties can be
 * read and written by name. Equality goes through a base-class helper, and the hash code comes
 * from DurableId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [DescriptionAttribute("")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class FluidFlashOperation : Operation, IFluidFlashOperation
    {
        #region constructor

        /// <summary>
        /// Passes a null facade accessor to the base, unlike the second constructor, which passes
        /// the given accessor through.
        /// </summary>
        internal FluidFlashOperation(IDomainObjectImpl domainObjectImpl)
          : base(null, domainObjectImpl) { }

        internal FluidFlashOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
          : base(accessor, domainObjectImpl) { }

        /// <summary>
        /// Helper property to cast the interface to the implementation
        /// </summary>
        private IImplFluidFlashOperation Implementation { get { return (IImplFluidFlashOperation)base.Implementation; } }
        #endregion
        #region FacadeFunctions
        /// <summary>
        /// Returns the implementation interface type, not the public IFluidFlashOperation interface
        /// this class implements.
        /// </summary>
        public static Type InterfaceType { get { return typeof(IImplFluidFlashOperation); } }


        #region CreateArgs class -------------------------------------------------
        /// <summary>
        /// Carries only a name as its creation argument.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class FluidFlashOperationCreateArgs : ICreateArgs
        {
            #region Create Arguments
            private string m_Name;

            public string name { get { return m_Name; } set { m_Name = value; } }
            #endregion

        }
        #endregion
        #endregion
        #region AttributesWithPublicSetter
        [DescriptionAttribute("")]
        public FlashType FlashType
        {
            get { return Implementation.FlashType; }
            // WriteAccess runs before the value is forwarded, so if it throws, the implementation
            // is left unchanged; the other setters keep the same order.
            set { Util.WriteAccess(this); Implementation.FlashType = value; }
        }
        [UnitMeasurementAttribute("Specific_Energy")]
        [DescriptionAttribute("")]
        public Double MassEnthalpy
        {
            get { return Implementation.MassEnthalpy; }
            set { Util.WriteAccess(this); Implementation.MassEnthalpy = value; }
        }
        [UnitMeasurementAttribute("Specific_Entropy")]
        [DescriptionAttribute("")]
        public Double MassEntropy
        {
            get { return Implementation.MassEntropy; }
            set { Util.WriteAccess(this); Implementation.MassEntropy = value; }
        }
        [UnitMeasurementAttribute("Molar_Energy")]
        [DescriptionAttribute("")]
        public Double MolarEnthalpy
        {
            get { return Implementation.MolarEnthalpy; }
            set { Util.WriteAccess(this); Implementation.MolarEnthalpy = value; }
        }
        [UnitMeasurementAttribute("Molar_Entropy")]
        [DescriptionAttribute("")]
        public Double MolarEntropy
        {
            get { return Implementation.MolarEntropy; }
            set { Util.WriteAccess(this); Implementation.MolarEntropy = value; }
        }

        #endregion
        #region NullObject

        /// <summary>
        /// Builds the null object by asking the host's admin to turn null into a facade of this
        /// type, so it needs FacadeAccessor and its Host to be reachable.
        /// </summary>
        public virtual FluidFlashOperation NullObject
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<FluidFlashOperation>(null);
            }
        }

        #endregion
        #region AttributesWithProtectedSetter
        /// <summary>
        /// Pressure and Temperature also have public setters that follow the same
        /// WriteAccess-then-forward pattern.
        /// </summary>
        [UnitMeasurementAttribute("Pressure")]
        [DescriptionAttribute("")]
        public Double Pressure
        {
            get { return Implementation.Pressure; }
            set { Util.WriteAccess(this); Implementation.Pressure = value; }
        }
        [UnitMeasurementAttribute("Temperature")]
        [DescriptionAttribute("")]
        public Double Temperature
        {
            get { return Implementation.Temperature; }
            set { Util.WriteAccess(this); Implementation.Temperature = value; }
        }
        #endregion



        #region AttributePattern
        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so these keys must not already be in dict when
        /// this runs. Each lambda casts with as, so an object of another type yields null and the
        /// property read throws NullReferenceException.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            dict.Add("Pressure", (me) => { return (me as FluidFlashOperation).Pressure; });
            dict.Add("Temperature", (me) => { return (me as FluidFlashOperation).Temperature; });
            dict.Add("MassEnthalpy", (me) => { return (me as FluidFlashOperation).MassEnthalpy; });
            dict.Add("MassEntropy", (me) => { return (me as FluidFlashOperation).MassEntropy; });
            dict.Add("MolarEnthalpy", (me) => { return (me as FluidFlashOperation).MolarEnthalpy; });
            dict.Add("MolarEntropy", (me) => { return (me as FluidFlashOperation).MolarEntropy; });
            dict.Add("FlashType", (me) => { return (me as FluidFlashOperation).FlashType; });
            // DurableId is added only when absent, which avoids a duplicate-key exception if an
            // entry for it is already in dict.
            if (!dict.ContainsKey("DurableId"))
            {
                dict.Add("DurableId", (me) => { return (me as FluidFlashOperation).DurableId; });
            }
            // The base adds its entries after this class's, so any key it adds with Add must
            // differ from the ones above.
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Adds no behaviour of its own and only defers to the base.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
        }
        /// <summary>
        /// The indexer overwrites existing entries instead of throwing, and the base call comes
        /// last, so the base can still replace these setters.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            // (Double)value unboxes, so the boxed value must be a double: 5.0 works, while a boxed
            // int 5 throws InvalidCastException.
            dict["Pressure"] = (me, value) => { (me as FluidFlashOperation).Pressure = (Double)value; };
            dict["Temperature"] = (me, value) => { (me as FluidFlashOperation).Temperature = (Double)value; };
            dict["MassEnthalpy"] = (me, value) => { (me as FluidFlashOperation).MassEnthalpy = (Double)value; };
            dict["MassEntropy"] = (me, value) => { (me as FluidFlashOperation).MassEntropy = (Double)value; };
            dict["MolarEnthalpy"] = (me, value) => { (me as FluidFlashOperation).MolarEnthalpy = (Double)value; };
            dict["MolarEntropy"] = (me, value) => { (me as FluidFlashOperation).MolarEntropy = (Double)value; };
            // The boxed value must be a FlashType or its underlying integral type, or the unboxing
            // cast throws.
            dict["FlashType"] = (me, value) => { (me as FluidFlashOperation).FlashType = (FlashType)value; };
            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// A non-null object of another type returns false at once. A null argument falls through
        /// and is compared through the == operator.
        /// </summary>
        public override bool Equals(object o)
        {
            var fluidFlashOperation = o as FluidFlashOperation;
            if (o != null && fluidFlashOperation == null)
            {
                return false;
            }
            return (this == fluidFlashOperation);
        }

        public override int GetHashCode()
        {
            // Depends on DurableId, so the hash is stable only while DurableId stays the same.
            return this.DurableId.GetHashCode();
        }

        public static bool operator ==(FluidFlashOperation fluidFlashOperation1, FluidFlashOperation fluidFlashOperation2)
        {
            // All comparison logic, including null handling, comes from the shared base helper.
            return OdtDomainObjectBase.OperatorEqualEqualHelper<FluidFlashOperation>(fluidFlashOperation1, fluidFlashOperation2);
        }

        public static bool operator !=(FluidFlashOperation fluidFlashOperation1, FluidFlashOperation fluidFlashOperation2)
        {
            // Defined as the negation of ==, so the two operators cannot disagree.
            return !(fluidFlashOperation1 == fluidFlashOperation2);
        }
        #endregion
    }

}
