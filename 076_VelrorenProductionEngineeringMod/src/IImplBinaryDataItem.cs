/*
 * Adds a read-only Stream of bulk bytes to an unstructured data item; the stream reference cannot
 * be replaced.
 */
using System;
using System.IO;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplBinaryDataItem : IImplUnstructureDataItem, IImplDataItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplDataItem>, IEquatable<IImplUnstructureDataItem>, IEquatable<IImplBinaryDataItem>
	{
		Stream BulkData { get; }
	}
}
