/*
 * Declares the eight get-only IWebApiProperty descriptors of the GeothermalSurvey metadata type,
 * on top of IWebApiType.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: GeothermalSurvey
/// </summary>
public interface IWebApiGeothermalSurvey   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        IWebApiProperty MeasuredDistance {get;} 
        IWebApiProperty HorizontalDistance {get;} 
        IWebApiProperty Temperature {get;} 
        IWebApiProperty CurrentVelocity {get;} 
        /// <summary>
        /// UCoeff, ThermalConductivity, Density and SpecificHeatCapacity each return an
        /// IWebApiProperty rather than a numeric type, so reading them yields descriptor objects,
        /// not numbers.
        /// </summary>
        IWebApiProperty UCoeff {get;} 
        IWebApiProperty ThermalConductivity {get;} 
        IWebApiProperty Density {get;} 
        IWebApiProperty SpecificHeatCapacity {get;} 


    }
}
