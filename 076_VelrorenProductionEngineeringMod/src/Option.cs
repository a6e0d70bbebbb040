/*
 * Option is a facade over an IImplOption implementation object: its Name and Collection properties
 * read from and write to that object, and Collection is converted between facade and
 * implementation forms through the host's admin. Each setter calls Util.WriteAccess before it
 * changes the implementation. Getter and setter lambdas for both properties are registered in
 * dictionaries, so base-class code can reach these attributes by key. Equality goes through a
 * shared helper, and hashing uses DurableId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description(""), Serializable, ExcludeFromCodeCoverage]
    public abstract class Option : ModelItem, IOption
    {
        internal Option(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
          : base(accessor, domainObjectImpl)
        {
        }

        internal Option(IDomainObjectImpl domainObjectImpl)
          : base((IFacadeAccessor) null, domainObjectImpl)
        {
        }

        private IImplOption OptionImpl
        {
            get
            {
                // The cast assumes Implementation is an IImplOption; any other implementation
                // throws InvalidCastException here.
                return (IImplOption) this.Implementation;
            }
        }

        public static System.Type InterfaceType
        {
            get
            {
                return typeof (IImplOption);
            }
        }

        [Description("")]
        public OptionCollection Collection
        {
            get
            {
                // The implementation stores the implementation-side collection, so it is wrapped
                // back into its OptionCollection facade on every read.
                return this.FacadeAccessor.Host.Admin.ToFacade<OptionCollection>((IDomainObjectImpl) this.OptionImpl.Collection);
            }
            set
            {
                // WriteAccess runs before the assignment, so the implementation is only changed
                // after that call returns.
                Util.WriteAccess((IDomainObject) this);
                this.OptionImpl.Collection = (IImplOptionCollection) this.FacadeAccessor.Host.Admin.ToImpl((IDomainObject) value);
            }
        }

        [Description("")]
        public string Name
        {
            get
            {
                return this.OptionImpl.Name;
            }
            set
            {
                Util.WriteAccess((IDomainObject) this);
                this.OptionImpl.Name = value;
            }
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Each lambda casts its argument with as, so an argument that is not an Option becomes
            // null and the property access throws NullReferenceException.
            dict.Add(StringResolver.mf5ztghr(";72561209207930903529771455032050088", 52606), (OdtDictionaryBase.Getter) (me => (object) (me as Option).Name));
            dict.Add(StringResolver.mf5ztghr(";12810338359251590538840779013619608", 37939), (OdtDictionaryBase.Getter) (me => (object) (me as Option).Collection));
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Indexer assignment replaces an existing entry instead of throwing, and the keys come
            // from the same StringResolver calls as in GetAttributeValue.
            dict[StringResolver.mf5ztghr(";72561209207930903529771455032050088", 52606)] = (OdtDictionaryBase.Setter) ((me, value) => (me as Option).Name = (string) value);
            dict[StringResolver.mf5ztghr(";12810338359251590538840779013619608", 37939)] = (OdtDictionaryBase.Setter) ((me, value) => (me as Option).Collection = (OptionCollection) value);
            // Base runs afterwards, so any entry it writes under one of these keys replaces the
            // one set here.
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            Option o1 = o as Option;
            // A non-null argument that is not an Option is unequal; a null argument falls through
            // to ==.
            if (o != null && (object) o1 == null)
                return false;
            return this == o1;
        }

        public override int GetHashCode()
        {
            // The hash depends only on DurableId, so changing Name or Collection leaves it
            // unchanged.
            return this.DurableId.GetHashCode();
        }

        public static bool operator !=(Option option1, Option option2)
        {
            // Defined through ==, so the two operators always give opposite results.
            return !(option1 == option2);
        }

        public static bool operator ==(Option option1, Option option2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<Option>(option1, option2);
        }
    }
}
