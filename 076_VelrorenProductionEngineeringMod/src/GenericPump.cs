/*
 * Wraps a generic pump implementation object behind a facade. The pump's route is read from and
 * written to an IImplGenericPump reached through Implementation, and every write passes through
 * Util.WriteAccess first. Name-keyed getter and setter tables let generic code read and write
 * attributes without knowing the type. Equality goes to the shared domain-object helper, and
 * hashing uses DurableId. Only active pumps join validation, and they are reported under a path
 * built from a resource prefix and the pump's name.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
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
    public class GenericPump : Pump, IGenericPump
    {
        #region Private

        /// <summary>
        /// The cast runs on every access, so an Implementation that is not an IImplGenericPump
        /// throws InvalidCastException at the first property use.
        /// </summary>
        private IImplGenericPump impl => (IImplGenericPump)Implementation;

        #endregion

        #region Static

        /// <summary>
        /// Names the implementation interface that impl casts to.
        /// </summary>
        public static Type InterfaceType => typeof(IImplGenericPump);

        #endregion

        #region Overridden Public Members

        public override bool IsValidationContextItem()
        {
            return IsActive;
        }

        #endregion

        #region Internal

        internal override string GetValidationPath()
        {
            // With Name "P1" the path is Validation_GenericPump + Validation_Colon + "P1". With a
            // null or empty name it is the prefix alone, so no dangling colon appears.
            return
                CoreResourceStrings.Validation_GenericPump + (string.IsNullOrEmpty(Name)
                    ? string.Empty
                    : CoreResourceStrings.Validation_Colon + Name);
        }

        internal GenericPump(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor,
            domainObjectImpl)
        {
        }

        /// <summary>
        /// Passes a null accessor to the full constructor.
        /// </summary>
        internal GenericPump(IDomainObjectImpl domainObjectImpl) : this(null, domainObjectImpl)
        {
        }

        #endregion
        #region Public

        [Description("Generic pump thermodynamic route")]        
        public GenericPumpRoute GenericPumpRoute
        {
            get
            {
                return impl.GenericPumpRoute;
            }
            set
            {
                // The write-access check runs before the implementation is changed.
                Util.WriteAccess(this);
                impl.GenericPumpRoute = value;
            }
        }
        #region Empty object retrieval

        virtual public GenericPump NullObject
        {
            get
            {
                // Asks the host for the facade that stands for no implementation.
                return FacadeAccessor.Host.Admin.ToFacade<GenericPump>(null);
            }
        }

        #endregion

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Dictionary.Add throws on a duplicate key, so these entries are added before the base
            // class fills in its own. DurableId is added only when a derived type has not already
            // registered it.
            dict.Add("GenericPumpRoute", me => (me as GenericPump).GenericPumpRoute);
            if (!dict.ContainsKey("DurableId"))
            {
                dict.Add("DurableId", me => (me as GenericPump).DurableId);
            }
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // The indexer overwrites instead of throwing. Because the base call comes after, a
            // base entry under the same key would replace this one.
            dict["GenericPumpRoute"] = (me, value) => (me as GenericPump).GenericPumpRoute = (GenericPumpRoute)value;
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            // A non-null object of another type is unequal at once. A null argument or a
            // GenericPump falls through to the == operator.
            GenericPump otherGenericPump = o as GenericPump;
            if (o != null && otherGenericPump == null)
            {
                return false;
            }
            return this == otherGenericPump;
        }

        public override int GetHashCode()
        {
            // The hash depends only on DurableId, not on any mutable attribute.
            return DurableId.GetHashCode();
        }

        public static bool operator !=(GenericPump genericPump1, GenericPump genericPump2)
        {
            return !(genericPump1 == genericPump2);
        }

        public static bool operator ==(GenericPump genericPump1, GenericPump genericPump2)
        {
            // Both operators route through the shared helper, so null handling and identity
            // comparison are decided there.
            return OdtDomainObjectBase.OperatorEqualEqualHelper(genericPump1, genericPump2);
        }

        #endregion

        #region Creator class

        /// <summary>
        /// Creation arguments carry only a name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class GenericPumpCreateArgs : ICreateArgs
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
