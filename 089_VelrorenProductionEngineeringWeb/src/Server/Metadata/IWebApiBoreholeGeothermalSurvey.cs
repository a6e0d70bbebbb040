using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

/// <summary>
/// This file is generated from the XML specification the file: 
/// Serialization.IWebApiBoreholeGeothermalSurvey.dml
/// Please use that file for development and not this file.
/// </summary>
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for one geothermal survey point along a borehole: position, temperature and the
    /// surrounding thermal properties.
    /// </summary>
    public interface IWebApiBoreholeGeothermalSurvey : IWebApiType
    {
        IWebApiProperty Borehole { get; }
    
        IWebApiProperty MeasuredDistance { get; }
    
        IWebApiProperty HorizontalDistance { get; }
    
        IWebApiProperty Temperature { get; }
    
        IWebApiProperty CurrentVelocity { get; }
    
        IWebApiProperty UCoeff { get; }
    
        IWebApiProperty ThermalConductivity { get; }
    
        IWebApiProperty Density { get; }
    
        IWebApiProperty SpecificHeatCapacity { get; }
    
    }
}
