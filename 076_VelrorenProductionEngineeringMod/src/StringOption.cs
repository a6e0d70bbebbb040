/*
 * Wraps a domain object implementation as a StringOption facade whose one string Value is read
 * from and written to that implementation, with a write-access check before each write. The
 * attribute getter and setter dictionaries expose Value by name, so generic code can read or
 * assign it. Each override adds its own entries and then hands the dictionary to the base class.
 * Equality goes through the shared base helper, and hashing uses DurableId.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    [Description("")]
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class StringOption : Option, IStringOption
    {
        #region StringOptionCreateArgs
        [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
        [ExcludeFromCodeCoverage]
        public class StringOptionCreateArgs : ICreateArgs 
        {
            #region
            private string m_Name;	
            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
            #endregion
        }
        #endregion StringOptionCreateArgs

        internal StringOption(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }      

        /// <summary>
        /// Builds the facade without a facade accessor by passing null to the other constructor.
        /// </summary>
        internal StringOption(IDomainObjectImpl domainObjectImpl)
            : this((IFacadeAccessor)null, domainObjectImpl)
        {
        }

        private IImplStringOption Impl
        {
            get
            {
                // If Implementation is of another type, this cast throws InvalidCastException.
                return (IImplStringOption)Implementation;
            }
        }


        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplStringOption);
            }
        }

        public virtual StringOption NullObject
        {
            get
            {
                // Asks the host admin for a StringOption facade over a null implementation.
                return this.FacadeAccessor.Host.Admin.ToFacade<StringOption>(null);
            }
        }

		[Description(@"")]
		public string Value
		{
			get { return Impl.Value; }
			set 
			{ 
				// The access check runs before the assignment, so if it throws, the implementation
				// keeps its old value.
				Util.WriteAccess((IDomainObject)this);
				Impl.Value=value;
			}
		}

        /// <summary>
        /// for internal use only
        /// </summary>
        /// <param name="dict">a dictionary with name and an appropriate getter delegate</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("Value", delegate(object me) { return ((StringOption)me).Value; });
            // The ContainsKey check keeps this from adding a second DurableId entry when the
            // dictionary already holds one, while Value is added without a check.
            if (!dict.ContainsKey("DurableId")) dict.Add("DurableId", delegate(object me) { return ((OdtDomainObjectBase)me).DurableId; });
        
            base.GetAttributeValue(dict);
        }		

        protected override void OnUncache()
        {
            base.OnUncache();
		}

        /// <summary>
        /// for internal use only
        /// </summary>
        /// <param name="dict">a dictionary with name and an appropriate setter delegate</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // The indexer replaces any Value setter already in the dictionary. The cast lets null
            // through and throws for a value that is not a string.
            dict["Value"] = delegate(object me, object value) { ((StringOption)me).Value = (string)value; };
            
            base.SetAttributeValue(dict);
        }
	
        public static bool operator ==(StringOption stringOption1, StringOption stringOption2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<StringOption>(stringOption1, stringOption2);
        }

        public static bool operator !=(StringOption stringOption1, StringOption stringOption2)
        {
            // Defined as the negation of ==, so the two operators always agree.
            return !(stringOption1 == stringOption2);
        }

        public override int GetHashCode()
        {
            // The hash depends only on DurableId, so it changes whenever DurableId changes.
            return DurableId.GetHashCode();
        }

        public override bool Equals(object o)
        {
            StringOption other = o as StringOption;
            // A null argument skips this check and falls through to the == operator with null.
            if (o != null && (object)other == null)
            {
                // not null but not StringOption
                return false;
            }
            // Both operands are typed StringOption, so the overloaded == runs rather than
            // reference equality.
            return this == other; // lets comparison overload   
        }
    }
}
