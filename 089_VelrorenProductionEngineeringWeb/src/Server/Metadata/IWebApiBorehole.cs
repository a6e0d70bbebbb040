/*
 * Describes the server-side borehole type with one IWebApiProperty descriptor per field, exposing
 * metadata rather than borehole values.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

/// <summary>
/// This file is generated from the XML specification the file: 
/// Serialization.IWebApiBorehole.dml
/// Please use that file for development and not this file.
/// </summary>
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    public interface IWebApiBorehole : IWebApiType
    {
        /// <summary>
        /// WellHead is also declared on the black oil fluid type; the two descriptors belong to
        /// different types and may differ in metadata.
        /// </summary>
        IWebApiProperty WellHead { get; }
    
        IWebApiProperty IsSidetrack { get; }
    
        IWebApiProperty IsSimple { get; }
    
        IWebApiProperty EnterODValue { get; }
    
        IWebApiProperty EnterMDValue { get; }
    
        IWebApiProperty HeatTransferMethod { get; }
    
        IWebApiProperty HeatTransferCoefficientStatus { get; }
    
        IWebApiProperty UCoeff { get; }
    
        IWebApiProperty UseWellHeadAmbientTemperature { get; }
    
        IWebApiProperty ShowZones { get; }
    
        IWebApiProperty IsGeoSurveyDepthTVD { get; }
    
        IWebApiProperty ProductionInjectionTime { get; }
    
        IWebApiProperty ProductionFluidMeasuredTemperature { get; }
    
        IWebApiProperty ShortTubingProductionFluidMeasuredTemperature { get; }
    
        /// <summary>
        /// Parent and Trajectory report through ValueType whether they hold a value or refer to
        /// another model.
        /// </summary>
        IWebApiProperty Parent { get; }
    
        IWebApiProperty Trajectory { get; }
    
        IWebApiProperty Name { get; }
    
        IWebApiProperty IsActive { get; }
    
    }
}
