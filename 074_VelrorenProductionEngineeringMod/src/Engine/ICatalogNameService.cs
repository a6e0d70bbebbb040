using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;

namespace Velroren.Production.Engineering.Model.Infrastructure.Engine
{
    /// <summary>
    /// Service class to encapsulate specific strings related to catalog name.
    /// </summary>
    public interface ICatalogNameService
    {
        /// <summary>
        /// Gets text used to represent engine catalog.
        /// </summary>
        /// <returns>text</returns>
        string GetCatalogName();

        /// <summary>
        /// Gets all possible names of catalog object.
        /// </summary>        
        /// <returns>Empty collection if not available, or all possible values.</returns>
        IEnumerable<string> GetAllCatalogNames();

        /// <summary>
        /// Gets text used to represent SPAN catalog.
        /// </summary>
        /// <returns>text</returns>
        string GetSpanCatalogName();

        /// <summary>
        /// Gets text used to represent DesignPro catalog.
        /// </summary>
        /// <returns>text</returns>
        string GetDesignProCatalogName();
    }
}
