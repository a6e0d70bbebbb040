/*
 * Exposes a gas lift valve's attributes as a facade over an implementation object. Each property
 * getter reads straight from the implementation, and each setter first calls Util.WriteAccess on
 * this item before writing through. The GetAttributeValue and SetAttributeValue overrides register
 * lambdas keyed by string constants, so generic code can read or write the seven attributes by
 * name, and then pass the dictionary on to the base class. Equality and inequality go through a
 * base helper, and hashing goes through the durable id.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description("")]
    [ExcludeFromCodeCoverage]
    [Serializable]
    public class VpcGasLiftValve : ModelItem, IGasliftValveCommonProperties, IVpcGasLiftValve
    {
        [ExcludeFromCodeCoverage]
        public class VpcGasLiftValveCreateArgs : ICreateArgs
        {
            private string m_Name;
            public string name { get { return m_Name; } set { m_Name = value; } }
        }
        /// <summary>
        /// Passes a null accessor to the base. The overload below supplies one explicitly.
        /// </summary>
        internal VpcGasLiftValve(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl) { }
        internal VpcGasLiftValve(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl) { }
#region Implementation access...
        /// <summary>
        /// Casts the base Implementation on every access. An implementation of another type throws
        /// InvalidCastException, and a null Implementation yields null here.
        /// </summary>
        private IImplVpcGasLiftValve Impl { get { return (IImplVpcGasLiftValve)Implementation; } }
        /// <summary>
        /// Gives the implementation interface type without needing an instance.
        /// </summary>
        public static Type InterfaceType { get { return typeof(IImplVpcGasLiftValve); } }
#endregion Implementation access
        [UnitMeasurement("Small_Area"), Description("Bellow area")]
        public double BellowArea
        {
            get
            {
                return Impl.BellowArea;
            }
            set
            {
                // WriteAccess runs before the assignment. If it throws, the implementation value
                // is left unchanged.
                Util.WriteAccess(this);
                Impl.BellowArea = value;
            }
        }
        [Description("Manufacturer")]
        public string Manufacturer
        {
            get
            {
                return Impl.Manufacturer;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.Manufacturer = value;
            }
        }
        public virtual VpcGasLiftValve NullObject
        {
            get
            {
                // Asks the host's admin for a facade of this type built from a null
                // implementation. A new request is made on every get.
                return FacadeAccessor.Host.Admin.ToFacade<VpcGasLiftValve>(null as IDomainObjectImpl);
            }
        }
        [UnitMeasurement("Tube_Wall_Thickness"), Description("Port size")]
        public double PortSize
        {
            get
            {
                return Impl.PortSize;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.PortSize = value;
            }
        }
        [UnitMeasurement("Pressure"), Description("Ptro")]
        public double Ptro
        {
            get
            {
                return Impl.Ptro;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.Ptro = value;
            }
        }
        [Description("Series")]
        public string Series
        {
            get
            {
                return Impl.Series;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.Series = value;
            }
        }
        [Description("Valve type")]
        public string ValveType
        {
            get
            {
                return Impl.ValveType;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.ValveType = value;
            }
        }
        [Description("VpcRawData")]
        public string VpcRawData
        {
            get
            {
                return Impl.VpcRawData;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.VpcRawData = value;
            }
        }
#region Tree element access...
#endregion Tree element access
#region Reference attributes access...
#endregion Reference attributes access
        /// <summary>
        /// Uses Add, which throws ArgumentException on a key already present. The seven attribute
        /// keys are therefore expected to be absent when this runs.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(StringConstants.VpcGasLiftValve_Manufacturer, me => (me as VpcGasLiftValve).Manufacturer);
            dict.Add(StringConstants.VpcGasLiftValve_Series, me => (me as VpcGasLiftValve).Series);
            dict.Add(StringConstants.VpcGasLiftValve_ValveType, me => (me as VpcGasLiftValve).ValveType);
            dict.Add(StringConstants.VpcGasLiftValve_PortSize, me => (me as VpcGasLiftValve).PortSize);
            dict.Add(StringConstants.VpcGasLiftValve_BellowArea, me => (me as VpcGasLiftValve).BellowArea);
            dict.Add(StringConstants.VpcGasLiftValve_Ptro, me => (me as VpcGasLiftValve).Ptro);
            dict.Add(StringConstants.VpcGasLiftValve_VpcRawData, me => (me as VpcGasLiftValve).VpcRawData);
            // The guard keeps a DurableId getter registered earlier and adds this one only when
            // none exists.
            if (!dict.ContainsKey(StringConstants.OdtObject_DurableId))
            {
                dict.Add(StringConstants.OdtObject_DurableId, me => (me as VpcGasLiftValve).DurableId);
            }
            // The base class registers its own getters after these.
            base.GetAttributeValue(dict);
        }
        /// <summary>
        /// Adds no behaviour beyond the base class.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
        }
        /// <summary>
        /// Uses the indexer rather than Add, so entries already present are replaced instead of
        /// throwing.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict[StringConstants.VpcGasLiftValve_Manufacturer] = (me, value) => (me as VpcGasLiftValve).Manufacturer = (string)value;
            dict[StringConstants.VpcGasLiftValve_Series] = (me, value) => (me as VpcGasLiftValve).Series = (string)value;
            dict[StringConstants.VpcGasLiftValve_ValveType] = (me, value) => (me as VpcGasLiftValve).ValveType = (string)value;
            // The cast unboxes, so the boxed type must match exactly. A boxed double 3.0 works,
            // but a boxed int 3 throws InvalidCastException.
            dict[StringConstants.VpcGasLiftValve_PortSize] = (me, value) => (me as VpcGasLiftValve).PortSize = (double)value;
            dict[StringConstants.VpcGasLiftValve_BellowArea] = (me, value) => (me as VpcGasLiftValve).BellowArea = (double)value;
            dict[StringConstants.VpcGasLiftValve_Ptro] = (me, value) => (me as VpcGasLiftValve).Ptro = (double)value;
            dict[StringConstants.VpcGasLiftValve_VpcRawData] = (me, value) => (me as VpcGasLiftValve).VpcRawData = (string)value;
            base.SetAttributeValue(dict);
        }
        public override bool Equals(object o)
        {
            // The as cast yields null both for a null o and for an object of another type.
            var vpcGasLiftValve = o as VpcGasLiftValve;
            // The two null cases are told apart here. A non-null object of another type is
            // unequal, while a null o continues to the operator comparison.
            if (o != null && (object)vpcGasLiftValve == null)
            {
                return false;
            }
            // Uses the overloaded operator, so equality follows OperatorEqualEqualHelper.
            return this == vpcGasLiftValve;
        }
        public override int GetHashCode()
        {
            // The hash comes solely from DurableId. An item stored as a dictionary key relies on
            // that id staying fixed while it is stored.
            return DurableId.GetHashCode();
        }
        public static bool operator !=(VpcGasLiftValve vpcGasLiftValve1, VpcGasLiftValve vpcGasLiftValve2)
        {
            // Defined as the negation of ==, so the two operators can never disagree.
            return !(vpcGasLiftValve1 == vpcGasLiftValve2);
        }
        public static bool operator ==(VpcGasLiftValve vpcGasLiftValve1, VpcGasLiftValve vpcGasLiftValve2)
        {
            // Delegates entirely to the base helper, including when either operand is null.
            return OperatorEqualEqualHelper(vpcGasLiftValve1, vpcGasLiftValve2);
        }
    }
}
