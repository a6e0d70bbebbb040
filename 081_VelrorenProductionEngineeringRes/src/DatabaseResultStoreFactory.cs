/*
 * Builds result stores backed by DatabaseStore, and reports every store it makes as persisted.
 */
namespace Velroren.Production.Engineering.ResultsDatabase
{
    public class DatabaseResultStoreFactory : Velroren.Production.Engineering.Model.StandardDomain.IImplResultStoreFactory
    {
        /// <summary>
        /// Constant true, whatever location or data source is later passed to Create.
        /// </summary>
        public bool IsPersisted
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns a new store on each call and passes both arguments through unchecked, so
        /// DatabaseStore decides how null or empty values behave.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.IImplResultStore Create(string storageLocation, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource)
        {
            return new Velroren.Production.Engineering.ResultsDatabase.DatabaseStore(storageLocation, dataSource);
        }
    }
}
