// Written for the build: the in-memory result item that ResultImpl holds and TabularDataItemImpl and
// UnstructureDataItemImpl derive from, in the pattern of the in-memory implementations beside it:
// the values it is made with, its place in its result (SetParent), no store columns, and no changes.
namespace Velroren.Production.Engineering.Model.StandardDomain.ImplBase
{
    using System;
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

    public abstract class DataItemImpl : AbstractImpl, IImplDataItem
    {
        private readonly string _name;
        private readonly string _itemType;
        private readonly string _description;
        private IImplResult _result;
        private int _index;

        protected DataItemImpl([NotNull] IImplAccessor accessor, [NotNull] INuDataSource dataSource, [NotNull] string uniqueId,
            string name, string itemType, string description)
            : base(accessor, dataSource, uniqueId)
        {
            _name = name;
            _itemType = itemType;
            _description = description;
        }

        /// <summary>The implementation behind a data item facade.</summary>
        public static IImplDataItem FromFacade(DataItem item)
        {
            return (IImplDataItem)((Infrastructure.Hosting.IDomainObject)item).Implementation;
        }

        /// <summary>Places the item in its result, at the given index (-1: not yet placed).</summary>
        public void SetParent(IImplResult result, int index)
        {
            _result = result;
            _index = index;
        }

        public string Description
        {
            get { return _description; }
            set { ThrowCannotModifyResults(); }
        }

        public int Id
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public int Index
        {
            get { return _index; }
            set { ThrowCannotModifyResults(); }
        }

        public DateTime InsertDate
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public string InsertUser
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public string ItemType
        {
            get { return _itemType; }
            set { ThrowCannotModifyResults(); }
        }

        public string Name
        {
            get { return _name; }
            set { ThrowCannotModifyResults(); }
        }

        public IImplResult Result
        {
            get { return _result; }
            set { ThrowCannotModifyResults(); }
        }

        public DateTime UpdateDate
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public string UpdateUser
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public bool Equals(IImplDataItem other)
        {
            return other != null
                   && ReferenceEquals(((IDomainObjectImpl)other).DataSource, DataSource)
                   && string.CompareOrdinal(((IDomainObjectImpl)other).UniqueId.ToString(), UniqueId.ToString()) == 0;
        }
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain.ImplBase
{
    using System;

    // The store columns of the in-memory array, which it does not have, as ResultImpl gives them.
    public partial class ArrayDimensionImpl
    {
        public int Id
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public DateTime InsertDate
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public string InsertUser
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public DateTime UpdateDate
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public string UpdateUser
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }
    }

    public partial class UnstructureDataItemImpl
    {
        public override Type InterfaceType
        {
            get { return typeof(IImplUnstructureDataItem); }
        }
    }
}
