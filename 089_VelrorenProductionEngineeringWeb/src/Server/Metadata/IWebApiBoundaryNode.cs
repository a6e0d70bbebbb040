using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

/// <summary>
/// This file is generated from the XML specification the file: 
/// Serialization.IWebApiBoundaryNode.dml
/// Please use that file for development and not this file.
/// </summary>
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for a network boundary node that links a well string or location to a network.
    /// </summary>
    public interface IWebApiBoundaryNode : IWebApiType
    {
        IWebApiProperty Name { get; }
    
        IWebApiProperty IsActive { get; }
    
        IWebApiProperty WellString { get; }
    
        IWebApiProperty Location { get; }
    
        IWebApiProperty Network { get; }
    
    }
}
