/*
 * Wraps an implementation object as a facade data item that exposes one reference attribute,
 * IndexArray, converting it between facade and implementation types through the host's admin.
 * Getter and setter delegates are registered in name-keyed dictionaries so that generic code can
 * read and write attributes by string, with base-class registrations added after this class's own.
 * Equality goes through a shared helper, and hashing uses DurableId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class TabularDataItem : DataItem, ITabularDataItem
    {
        [ExcludeFromCodeCoverage]
        public class TabularDataItemCreateArgs : ICreateArgs
        {
            private string m_Name;

            public string name
            {
                get { return m_Name; }
                set { this.m_Name = value; }
            }
        }

        internal TabularDataItem(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Chains to the main constructor with a null accessor.
        /// </summary>
        internal TabularDataItem(IDomainObjectImpl domainObjectImpl) : this(null, domainObjectImpl)
        {
        }

        /// <summary>
        /// Throws InvalidCastException if the base implementation is not an IImplTabularDataItem.
        /// </summary>
        private new IImplTabularDataItem Implementation => (IImplTabularDataItem)base.Implementation;

        public static Type InterfaceType => typeof(IImplTabularDataItem);

        private IDomainObjectCollection<ArrayDimension> indexArray = null;

        private IDomainObjectCollection<IImplArrayDimension> nat_ValueArrays => Implementation.ValueArrays;

        [Description("")]
        public ArrayDimension IndexArray
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<ArrayDimension>(Implementation.IndexArray); }
            set
            {
                // Runs before the assignment, so if it throws, the implementation keeps its old
                // IndexArray.
                Util.WriteAccess(this);
                Implementation.IndexArray = (IImplArrayDimension)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        public virtual TabularDataItem NullObject
            => FacadeAccessor.Host.Admin.ToFacade<TabularDataItem>(null);

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Add throws if an "IndexArray" key is already present.
            dict.Add("IndexArray", (me => (me as TabularDataItem).IndexArray));
            // Guarded because Add throws on a duplicate key, and DurableId may already have been
            // registered.
            if (!dict.ContainsKey("DurableId"))
            {
                dict.Add("DurableId", (me => ((OdtDomainObjectBase)(me as TabularDataItem)).DurableId));
            }
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
            // The base uncache runs first, and then the indexArray field is reset to null.
            indexArray = null;
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Indexer assignment replaces any existing setter instead of throwing. A non-null
            // value that is not an ArrayDimension throws InvalidCastException.
            dict[("IndexArray")] = (me, value) => (me as TabularDataItem).IndexArray = (ArrayDimension) value;
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            var other = o as TabularDataItem;
            // A non-null object of another type is never equal. A null argument falls through, so
            // == decides whether it matches this instance.
            if (o != null && (object)other == null)
            {
                return false;
            }

            return this == other;
        }

        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        public static bool operator !=(TabularDataItem tabularDataItem1, TabularDataItem tabularDataItem2)
        {
            // Defined through == so that the two operators cannot disagree.
            return !(tabularDataItem1 == tabularDataItem2);
        }

        public static bool operator ==(TabularDataItem tabularDataItem1, TabularDataItem tabularDataItem2)
        {
            return OperatorEqualEqualHelper(tabularDataItem1, tabularDataItem2);
        }
    }
}
