/*
 * Reports that its stores are not persisted and returns a new, empty in-memory result store on
 * every Create call, ignoring both the storage location and the data source.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.ModelConverter
{
    class InMemoryImplResultStoreFactory : IImplResultStoreFactory
	{
		public bool IsPersisted
		{
			get
			{
				return false;
			}
		}

		public IImplResultStore Create(string storageLocation, INuDataSource dataSource)
		{
			return new InMemoryImplResultStore();
		}
	}
}
