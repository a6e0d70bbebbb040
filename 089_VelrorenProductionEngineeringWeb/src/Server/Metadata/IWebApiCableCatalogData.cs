using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

/// <summary>
/// This file is generated from the XML specification the file: 
/// Serialization.IWebApiCableCatalogData.dml
/// Please use that file for development and not this file.
/// </summary>
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for a catalog cable entry: name, voltage drop and maximum current.
    /// </summary>
    public interface IWebApiCableCatalogData : IWebApiType
    {
        IWebApiProperty Name { get; }
    
        IWebApiProperty VDrop { get; }
    
        IWebApiProperty MaxAmps { get; }
    
    }
}
