/*
 * Represents a packer as equipment with one extra value, Length, held by an IImplPacker
 * implementation behind the facade. Length can be read and written directly or by name through the
 * getter and setter tables, where Packer's entries are registered before those of Equipment.
 * Util.WriteAccess is called on the facade before a new value reaches the implementation. Equality
 * is decided by OperatorEqualEqualHelper through ==, != and Equals, and hashing uses DurableId.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SystemInterfaces = System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [System.ComponentModel.Description("")]
    [ExcludeFromCodeCoverage]
    public class Packer : Equipment, IPacker
    {
        internal Packer(
             Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor,
             Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        internal Packer(
             Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        /// <summary>
        /// Casts Implementation on each access, so an implementation replaced on the base takes
        /// effect at once; the cast throws InvalidCastException if it is not an IImplPacker.
        /// </summary>
        private IImplPacker m_ImplPacker
        {
            get
            {
                return (IImplPacker)Implementation;
            }
        }

        /// <summary>
        /// Must be implemented to allow access to the Impl interface of this class. Accomplished by (1) ensuring the impl
        /// type is registered with the host and (2) returning the type from this property.
        /// </summary>
        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplPacker);
            }
        }


        /// <summary>
        /// Length
        /// </summary>
        [UnitMeasurementAttribute("Length")]
        [System.ComponentModel.Description("Length")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        public double Length
        {
            get
            {
                return m_ImplPacker.Length;
            }
            // The setter passes the value on unchanged; the lower bound of zero appears only in
            // the Validator attribute on the property.
            set
            {
                Util.WriteAccess(this);
                m_ImplPacker.@Length = value;
            }
        }

        /// <summary>
        /// Returns a facade proxy that if not set explicitly returns a value of null for all properties
        /// </summary>
        public virtual Packer NullObject
        {
            get
            {
                // The proxy is requested from the host on every get; FacadeAccessor and its Host
                // must be non-null.
                return FacadeAccessor.Host.Admin.ToFacade<Packer>(null);
            }
        }

        /// <summary>
        /// Length is added before the base entries. DurableId is added only when absent, because
        /// Add throws ArgumentException on a key that is already present.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("Length", me => (me as Packer).Length);
            if (!dict.ContainsKey("DurableId")) dict.Add("DurableId", me => (me as Packer).DurableId);
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Only calls the base; Packer keeps no local collection to reset.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Length is assigned through the indexer before the base runs, so if the base also writes
        /// a Length entry, the base's lambda is the one kept. The cast unboxes: a boxed int 3
        /// throws InvalidCastException, so the value must be a boxed double such as 3.0.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict["Length"] = (me, value) => { (me as Packer).Length = (double)value; };
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            // A non-null argument of another type gives false; null or a Packer is decided by ==.
            Packer other = (o as Packer);
            if (o != null && other == null)
            {
                return false;
            }
            return (this == other);
        }

        public override int GetHashCode()
        {
            // Reads DurableId on every call and hashes it alone.
            return DurableId.GetHashCode();
        }

        public static bool operator !=(Packer packer1, Packer packer2)
        {
            // Negates ==, so both operators share the helper and always give opposite answers.
            return !(packer1 == packer2);
        }

        public static bool operator ==(Packer packer1, Packer packer2)
        {
            // Calls the helper because using == on the parameters here would call this operator
            // again.
            return OperatorEqualEqualHelper(packer1, packer2);
        }

        /// <summary>
        /// Creation arguments carrying only a name; it is not validated and stays null after the
        /// parameterless constructor.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class PackerCreateArgs : Velroren.Production.Engineering.Model.Infrastructure.Hosting.ICreateArgs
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
            public PackerCreateArgs()
            {
            }
        }
    }
}
