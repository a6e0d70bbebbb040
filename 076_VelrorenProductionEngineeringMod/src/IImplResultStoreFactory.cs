/*
 * Creates an IImplResultStore for a storage location and a data source. IsPersisted tells callers
 * whether the stores it makes are persisted.
 */
using System.Diagnostics.Contracts;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplResultStoreFactory
	{
		bool IsPersisted
		{
			get;
		}

		IImplResultStore Create(string storageLocation, INuDataSource dataSource);
	}
}
