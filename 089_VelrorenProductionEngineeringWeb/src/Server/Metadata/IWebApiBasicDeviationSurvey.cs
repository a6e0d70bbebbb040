using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

/// <summary>
/// This file is generated from the XML specification the file: 
/// Serialization.IWebApiBasicDeviationSurvey.dml
/// Please use that file for development and not this file.
/// </summary>
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for a deviation survey point on a flowline, given as measured distance, horizontal
    /// distance and elevation.
    /// </summary>
    public interface IWebApiBasicDeviationSurvey : IWebApiType
    {
        IWebApiProperty Flowline { get; }
    
        IWebApiProperty MeasuredDistance { get; }
    
        IWebApiProperty HorizontalDistance { get; }
    
        IWebApiProperty Elevation { get; }
    
    }
}
