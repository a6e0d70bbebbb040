/*
 * Wraps an implementation object behind a serializable facade for an option collection. Each
 * public property reads from, and writes through to, the current Implementation cast to
 * IImplOptionCollection, and Util.WriteAccess is called on the facade before every write.
 * GetAttributeValue and SetAttributeValue build name-keyed getter and setter tables so the
 * properties can be reached by string, and OnUncache drops the locally held option collection
 * field. Equality runs through OperatorEqualEqualHelper from ==, != and Equals, while hashing uses
 * DurableId, and the nested create-args class carries only a name.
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
    public partial class OptionCollection : OdtDictionaryBase, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObject, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, IOptionCollection
    {
        /// <summary>
        /// Holds the option collection for this facade; the only write to it in this class is the
        /// reset to null in OnUncache.
        /// </summary>
        IDomainObjectCollection<Option> m_Option;

        /// <summary>
        /// Casts Implementation again on every access instead of storing it, so an implementation
        /// assigned through IDomainObject.Implementation is used by the very next property read or
        /// write. The explicit cast throws InvalidCastException if the current implementation is
        /// not an IImplOptionCollection, and a null Implementation makes the following member
        /// access throw NullReferenceException.
        /// </summary>
        private IImplOptionCollection m_ImplOptionCollection
        {
            get
            {
                return (IImplOptionCollection)Implementation;
            }
        }

        // Explicit interface implementation
        Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObject.FacadeAccessor
        {
            get
            {
                return base.FacadeAccessor;
            }
        }

        // Explicit interface implementation
        Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObject.Implementation
        {
            get
            {
                return Implementation;
            }
            // Setting through the interface replaces the object behind every typed property at
            // once, since none of them keeps its own copy of the implementation.
            set
            {
                Implementation = value;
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
                return typeof(IImplOptionCollection);
            }
        }


        /// <summary>
        /// Unique identifier for this entity.
        /// </summary>
        [UnitMeasurementAttribute("No_Unit")]
        [System.ComponentModel.Description("Unique identifier for this entity.")]
        public int Id
        {
            get
            {
                return m_ImplOptionCollection.Id;
            }
            set
            {
                // Every setter in this class calls Util.WriteAccess on the facade first and only
                // then passes the value to the implementation.
                Util.WriteAccess(this);
                m_ImplOptionCollection.@Id = value;
            }
        }

        /// <summary>
        /// Hands the base a null facade accessor; the other constructor supplies one explicitly.
        /// </summary>
        internal OptionCollection(
             Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal OptionCollection(
             Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor,
             Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Date the entity was created in the repository
        /// </summary>
        [UnitMeasurementAttribute("NA")]
        [System.ComponentModel.Description("Date the entity was created in the repository")]
        public System.DateTime InsertDate
        {
            get
            {
                return m_ImplOptionCollection.InsertDate;
            }
            set
            {
                Util.WriteAccess(this);
                m_ImplOptionCollection.@InsertDate = value;
            }
        }

        /// <summary>
        /// The name of the user responsible for the creation of this entity in the repository.
        /// </summary>
        [UnitMeasurementAttribute("NA")]
        [System.ComponentModel.Description("The name of the user responsible for the creation of this entity in the repository.")]
        public string InsertUser
        {
            get
            {
                return m_ImplOptionCollection.InsertUser;
            }
            set
            {
                Util.WriteAccess(this);
                m_ImplOptionCollection.@InsertUser = value;
            }
        }

        /// <summary>
        /// Returns a facade proxy that if not set explicitly returns a value of null for all properties
        /// </summary>
        public virtual OptionCollection NullObject
        {
            get
            {
                // The proxy is requested from the host admin on each get and nothing is cached
                // here; FacadeAccessor and its Host must be non-null or the chain throws
                // NullReferenceException.
                return FacadeAccessor.Host.Admin.ToFacade<OptionCollection>(null);
            }
        }

        /// <summary>
        /// Date of the most-recent modification to the entity.
        /// </summary>
        [UnitMeasurementAttribute("NA")]
        [System.ComponentModel.Description("Date of the most-recent modification to the entity.")]
        public System.DateTime UpdateDate
        {
            get
            {
                return m_ImplOptionCollection.UpdateDate;
            }
            set
            {
                Util.WriteAccess(this);
                m_ImplOptionCollection.@UpdateDate = value;
            }
        }

        /// <summary>
        /// The name of the user responsible for the last modification to this entity.
        /// </summary>
        [UnitMeasurementAttribute("NA")]
        [System.ComponentModel.Description("The name of the user responsible for the last modification to this entity.")]
        public string UpdateUser
        {
            get
            {
                return m_ImplOptionCollection.UpdateUser;
            }
            set
            {
                Util.WriteAccess(this);
                m_ImplOptionCollection.@UpdateUser = value;
            }
        }

        /// <summary>
        /// Defined as the negation of ==, so both operators share OperatorEqualEqualHelper and
        /// always give opposite answers.
        /// </summary>
        public static bool operator !=(OptionCollection optionCollection1, OptionCollection optionCollection2)
        {
            return !(optionCollection1 == optionCollection2);
        }

        /// <summary>
        /// Delegates to the helper because comparing the two parameters with == here would call
        /// this operator again and recurse.
        /// </summary>
        public static bool operator ==(OptionCollection optionCollection1, OptionCollection optionCollection2)
        {
            return OperatorEqualEqualHelper(optionCollection1, optionCollection2);
        }

        /// <summary>
        /// Each lambda casts its argument with as, so an object of another type becomes null and
        /// the property read throws NullReferenceException. IDictionary.Add throws
        /// ArgumentException for a key already present, which is why DurableId alone is guarded by
        /// ContainsKey.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("Id", me => (me as OptionCollection).Id);
            dict.Add("InsertUser", me => (me as OptionCollection).InsertUser);
            dict.Add("InsertDate", me => (me as OptionCollection).InsertDate);
            dict.Add("UpdateUser", me => (me as OptionCollection).UpdateUser);
            dict.Add("UpdateDate", me => (me as OptionCollection).UpdateDate);
            // Options can be read by name, but SetAttributeValue has no matching entry, and
            // neither does DurableId.
            dict.Add("Options", me => (me as OptionCollection).Options);
            if (!dict.ContainsKey("DurableId")) dict.Add("DurableId", me => (me as OptionCollection).DurableId);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
            m_Option = null;
        }

        /// <summary>
        /// Uses the indexer, so an existing entry with the same name is replaced rather than
        /// raising an exception. The casts unbox directly: a boxed long 5 for Id throws
        /// InvalidCastException instead of converting, and null for Id or either date throws
        /// NullReferenceException, while null is accepted for the two user names.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict["Id"] = (me, value) => { (me as OptionCollection).Id = (int)value; };
            dict["InsertUser"] = (me, value) => { (me as OptionCollection).InsertUser = (string)value; };
            dict["InsertDate"] = (me, value) => { (me as OptionCollection).InsertDate = (System.DateTime)value; };
            dict["UpdateUser"] = (me, value) => { (me as OptionCollection).UpdateUser = (string)value; };
            dict["UpdateDate"] = (me, value) => { (me as OptionCollection).UpdateDate = (System.DateTime)value; };
        }

        /// <summary>
        /// A non-null argument of another type, such as a string, gives false; otherwise ==
        /// decides, so Equals(null) becomes this == null evaluated by the helper.
        /// </summary>
        public override bool Equals(object o)
        {
            OptionCollection other = (o as OptionCollection);
            if (o != null && other == null)
            {
                return false;
            }
            return (this == other);
        }

        /// <summary>
        /// Reads DurableId on every call and hashes it alone.
        /// </summary>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        /// <summary>
        /// Reads the implementation's option collection directly, typed as IImplOption rather than
        /// as the facade type Option.
        /// </summary>
        private IDomainObjectCollection<IImplOption> GetImplOptions()
        {
            return m_ImplOptionCollection.Options;
        }

        /// <summary>
        /// Creation arguments holding only the name below; nothing validates it, and the
        /// parameterless constructor leaves it null.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class OptionCollectionCreateArgs : Velroren.Production.Engineering.Model.Infrastructure.Hosting.ICreateArgs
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
            public OptionCollectionCreateArgs()
            {
            }
        }
    }
}
