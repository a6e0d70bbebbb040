using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Engine
{
    /// <summary>
    /// Retrieves detailed data about the catalog file.
    /// </summary>
    public interface ICatalogService
    {
        /// <summary>
        /// The connection string used to retrive catalogs for pre2012 models.
        /// This connection string is the merged string of app.config and system.config values.
        /// DesignPro has a different connection string format.
        /// The system.configmanager read from appconfig which can be overidden by system.config. 
        /// The override happens because of 2012 SIT2 Setup requirement for LSI config which 
        /// we are currently not supporting.
        /// </summary>
        string ConnectionString { get; }

        /// <summary>
        /// The DesignPro connection string used to retrieve DesignPro catalogs.
        /// </summary>
        string DesignProConnectionFormatString { get; }

        /// <summary>
        /// SPAN does not have a fixed place to keep its catalog database.
        /// Once user select the path, this property is set.
        /// It only gives back the last path user selected.
        /// </summary>
        string SPANConnectionString { get; }

        /// <summary>
        /// The RootFolder that contains all representative folder.
        /// </summary>
        string CatalogRootFolder { get; }

        /// <summary>
        /// The RootFolder that contains all Fennovik related folder.
        /// </summary>
        string FennovikCatalogRootFolder { get; }

        /// <summary>
        /// The full pathname to the file which contains the catalog data.
        /// </summary>
        string CatalogFilePath { get; }

        /// <summary>
        /// SpanCatalog file path - returns Span Catalog file path if the file exists.
        /// Else returns empty string.
        /// </summary>
        string SPANCatalogFilePath { get; }
    }
}
