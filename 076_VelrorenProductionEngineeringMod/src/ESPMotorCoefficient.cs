/*
 * Wraps an implementation object and exposes its coefficient index, three dimensionless values and
 * a link to catalog data as facade properties. Every getter reads through the cast implementation.
 * Every setter first calls WriteAccess on this facade and then assigns, so a write goes through
 * that call before the stored value changes. The catalog link is converted between facade and
 * implementation form through the host admin. Name-keyed getter and setter tables let generic code
 * read or write each attribute without knowing this type, and equality and hashing go through a
 * shared helper and DurableId.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade class for ESPMotorCoefficient
    /// </summary>
    [Serializable][global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage][global::System.ComponentModel.Description("")]
    public class ESPMotorCoefficient : ModelItem, IESPMotorCoefficient
    {
        #region ESPMotorCoefficientCreateArgs
        
        /// <summary>
        /// Carries only a name, as the ICreateArgs payload for making one of these objects.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class ESPMotorCoefficientCreateArgs: ICreateArgs
        {
            private string m_Name;
            public string name { get{ return m_Name; } set { m_Name = value; } }
        }
        #endregion ESPMotorCoefficientCreateArgs
        
        /// <summary>
        /// Passes a null accessor to the base, so anything that goes through FacadeAccessor depends
        /// on how the base handles that.
        /// </summary>
        internal ESPMotorCoefficient(IDomainObjectImpl domainObjectImpl)
                        : base(null, domainObjectImpl)
        {
        }
        
        internal ESPMotorCoefficient(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
                        : base(accessor, domainObjectImpl)
        {
        }
        
        /// <summary>
        /// AMP coefficient value
        /// </summary>
        [UnitMeasurement("Dimensionless")][global::System.ComponentModel.Description("AMP coefficient value")]
        public double AMPValue
        {
            get
            {
                return AssertImplementation.AMPValue;
            }
            set
            {
                // WriteAccess runs before the assignment, so if it throws, the stored value is
                // left unchanged.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                AssertImplementation.AMPValue = (double)value;
            }
        }
        
        /// <summary>
        /// Coefficient index
        /// </summary>
        [global::System.ComponentModel.Description("Coefficient index")]
        
        [Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 5)]
        public int CoefficientIndex
        {
            get
            {
                return AssertImplementation.CoefficientIndex;
            }
            set
            {
                // The 0 to 5 inclusive range is declared by the Validator attribute; this setter
                // itself only calls WriteAccess and stores the value as given.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                AssertImplementation.CoefficientIndex = (int)value;
            }
        }
        
        /// <summary>
        /// EFF coefficient value
        /// </summary>
        [UnitMeasurement("Dimensionless")][global::System.ComponentModel.Description("EFF coefficient value")]
        public double EFFValue
        {
            get
            {
                return AssertImplementation.EFFValue;
            }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                AssertImplementation.EFFValue = (double)value;
            }
        }
        
        [global::System.ComponentModel.Description("")]
        public ESPMotorCatalogData ESPMotorCatalogData
        {
            get
            {
                // The implementation holds the linked implementation object, and the host admin
                // turns it back into its facade on every read.
                return FacadeAccessor.Host.Admin.ToFacade<ESPMotorCatalogData>((IDomainObjectImpl) AssertImplementation.ESPMotorCatalogData);
            }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                // Converts the facade to its implementation form before storing, so the
                // implementation never holds a facade reference.
                AssertImplementation.ESPMotorCatalogData = (IImplESPMotorCatalogData) FacadeAccessor.Host.Admin.ToImpl((IDomainObject) value);
            }
        }
        
        /// <summary>
        /// Asks the host admin for the facade of a null implementation, giving a placeholder
        /// instance instead of a C# null.
        /// </summary>
        public virtual ESPMotorCoefficient NullObject{ get { return FacadeAccessor.Host.Admin.ToFacade<ESPMotorCoefficient>((IDomainObjectImpl) null); } }
        
        /// <summary>
        /// PF coefficient value
        /// </summary>
        [UnitMeasurement("Dimensionless")][global::System.ComponentModel.Description("PF coefficient value")]
        public double PFValue
        {
            get
            {
                return AssertImplementation.PFValue;
            }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                AssertImplementation.PFValue = (double)value;
            }
        }
        
        /// <summary>
        /// Returns the implementation interface type of this domain object.
        /// </summary>
        public static Type InterfaceType => typeof(IImplESPMotorCoefficient);
        /// <summary>
        /// A hard cast, so an implementation of another type throws InvalidCastException on the
        /// first property access.
        /// </summary>
        private IImplESPMotorCoefficient AssertImplementation => (IImplESPMotorCoefficient) this.Implementation;
        
        public static bool operator !=(ESPMotorCoefficient eSPMotorCoefficient1, ESPMotorCoefficient eSPMotorCoefficient2)
        {
            // Defined as the negation of ==, so both operators always agree.
            return !(eSPMotorCoefficient1 == eSPMotorCoefficient2);
        }
        
        public static bool operator ==(ESPMotorCoefficient eSPMotorCoefficient1, ESPMotorCoefficient eSPMotorCoefficient2)
        {
            // The shared helper decides equality, including the null cases, so == never calls
            // Equals on either operand.
            return Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase.OperatorEqualEqualHelper(eSPMotorCoefficient1, eSPMotorCoefficient2);
        }
        
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Uses Add, so a key that is already present makes the dictionary throw instead of
            // replacing the earlier getter.
            dict.Add("@932".Decode("@929"), (me => ((ESPMotorCoefficient)me).CoefficientIndex));
            dict.Add("@934".Decode("@929"), (me => ((ESPMotorCoefficient)me).AMPValue));
            dict.Add("@936".Decode("@929"), (me => ((ESPMotorCoefficient)me).PFValue));
            dict.Add("@938".Decode("@929"), (me => ((ESPMotorCoefficient)me).EFFValue));
            dict.Add("@940".Decode("@929"), (me => ((ESPMotorCoefficient)me).ESPMotorCatalogData));
            // The DurableId getter is added only when absent, so an entry put there by a subclass
            // override is kept and Add does not throw on a duplicate.
            if (!dict.ContainsKey("@928".Decode("@929")))
                dict.Add("@928".Decode("@929"), (me => ((OdtDomainObjectBase)me).DurableId));
            // Runs after this type's entries, so the base adds its own getters to the same
            // dictionary.
            base.GetAttributeValue(dict);
        }
        protected override void OnUncache()
        {
            base.OnUncache();
        }
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Uses the indexer rather than Add, so these setters replace any entry already under
            // the same key.
            dict["@932".Decode("@929")] = ((me, value)=> ((ESPMotorCoefficient)me).CoefficientIndex = (int) value);
            dict["@934".Decode("@929")] = ((me, value)=> ((ESPMotorCoefficient)me).AMPValue = (double) value);
            dict["@936".Decode("@929")] = ((me, value)=> ((ESPMotorCoefficient)me).PFValue = (double) value);
            dict["@938".Decode("@929")] = ((me, value)=> ((ESPMotorCoefficient)me).EFFValue = (double) value);
            // The value is cast to the facade type; the property setter then converts it to its
            // implementation form.
            dict["@940".Decode("@929")] = ((me, value)=> ((ESPMotorCoefficient)me).ESPMotorCatalogData = (ESPMotorCatalogData) value);
            // DurableId gets no setter here, so writes to it go only through whatever the base
            // adds.
            base.SetAttributeValue(dict);
        }
        public override bool Equals(object o)
        {
            var eso = o as ESPMotorCoefficient;
            // A non-null object of another type is unequal. A null argument gives a null eso and
            // falls through to the == helper.
            if (o != null && eso == null)
            {
                return false;
            }
            // Uses the overloaded ==, so Equals and the operators share one comparison.
            return this == eso;
        }
        
        public override int GetHashCode()
        {
            // Hashes only DurableId, so two instances with the same DurableId land in the same
            // bucket.
            return this.DurableId.GetHashCode();
        }
    }
}
