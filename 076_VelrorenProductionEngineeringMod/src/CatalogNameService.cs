using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The service that knows the function and filenames of the PIPESIM catalog.
    /// </summary>
    public class CatalogNameService : ICatalogNameService
    {
        #region Implementation of ICatalogNameService

        /// <summary>
        /// Get the file name of the current catalog
        /// </summary>
        public string GetCatalogName() => CoreResourceStrings.CatalogFileNameSqlite;

        /// <summary>
        /// Get all the file names of each catalog that this service supports
        /// </summary>
        public IEnumerable<string> GetAllCatalogNames()
            => new string[] {CoreResourceStrings.CatalogFileNameSqlite };

        /// <summary>
        /// Get the name of the SPAN Catalog
        /// </summary>
        public string GetSpanCatalogName() => CoreResourceStrings.SPANCatalogFileNameSqlite;

        /// <summary>
        /// Get the name of the DesignPro Catalog
        /// </summary>
        public string GetDesignProCatalogName() => CoreResourceStrings.DesignProCatalogFileNameSqlite;
        #endregion
    }
}
