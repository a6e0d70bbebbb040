/*
 * Hands out a new in-memory ImplResultStore on each Create, ignoring the storage location and data
 * source, and reports itself as not persisted.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
  using Velroren.Production.Engineering.Model.Infrastructure.Data;

  public class InMemoryResultStoreFactory : IImplResultStoreFactory
  {
    public bool IsPersisted => false;

    public IImplResultStore Create(string storageLocation, INuDataSource dataSource)
    {
      return new ImplResultStore();
    }
  }
}
