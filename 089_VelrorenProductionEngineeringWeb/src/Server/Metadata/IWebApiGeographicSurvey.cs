/*
 * Declares the six get-only IWebApiProperty descriptors of the GeographicSurvey metadata type,
 * Latitude through Elevation, which implementers supply alongside IWebApiType.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: GeographicSurvey
/// </summary>
public interface IWebApiGeographicSurvey   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        IWebApiProperty Latitude {get;} 
        IWebApiProperty Longitude {get;} 
        IWebApiProperty IsVertex {get;} 
        /// <summary>
        /// MeasuredDistance and HorizontalDistance also appear under the same names in
        /// IWebApiGeothermalSurvey, where they are declared separately.
        /// </summary>
        IWebApiProperty MeasuredDistance {get;} 
        IWebApiProperty HorizontalDistance {get;} 
        IWebApiProperty Elevation {get;} 


    }
}
