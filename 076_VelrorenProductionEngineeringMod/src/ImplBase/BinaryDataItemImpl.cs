// Written for the build: the in-memory binary item that the result service creates (and the results
// database reads back), beside ScalarDataItemImpl: the bytes it is made with, handed out as a stream.
namespace Velroren.Production.Engineering.Model.StandardDomain.ImplBase
{
    using System;
    using System.IO;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

    public class BinaryDataItemImpl : UnstructureDataItemImpl, IImplBinaryDataItem
    {
        private readonly byte[] _data;

        public BinaryDataItemImpl(IImplAccessor accessor, INuDataSource dataSource, string uniqueId, string name,
            string itemType, string description, byte[] data)
            : base(accessor, dataSource, uniqueId, name, itemType, description, null)
        {
            _data = data;
        }

        public override Type InterfaceType
        {
            get { return typeof(IImplBinaryDataItem); }
        }

        /// <summary>A new read-only stream over the item's bytes on each read.</summary>
        public Stream BulkData
        {
            get { return _data == null ? null : new MemoryStream(_data, false); }
        }

        public bool Equals(IImplBinaryDataItem other)
        {
            return base.Equals((IImplDataItem)other);
        }
    }
}
