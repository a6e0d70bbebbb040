/*
 * Declares the fourteen get-only IWebApiProperty descriptors of the GenericEquipment metadata
 * type, on top of IWebApiType.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: GenericEquipment
/// </summary>
public interface IWebApiGenericEquipment   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        /// <summary>
        /// The first nine members match IWebApiHeatExchanger's list, except that this interface
        /// adds PressureRatio and Route. The two interfaces share no base beyond IWebApiType, so
        /// code written against one won't accept the other.
        /// </summary>
        IWebApiProperty DischargePressure {get;} 
        IWebApiProperty DischargeTemperature {get;} 
        IWebApiProperty Duty {get;} 
        IWebApiProperty PressureDrop {get;} 
        IWebApiProperty PressureRatio {get;} 
        IWebApiProperty PressureSpec {get;} 
        IWebApiProperty Route {get;} 
        IWebApiProperty TemperatureDifferential {get;} 
        IWebApiProperty TemperatureSpec {get;} 
        IWebApiProperty Name {get;} 
        IWebApiProperty IsActive {get;} 
        IWebApiProperty WellString {get;} 
        IWebApiProperty Location {get;} 
        IWebApiProperty Network {get;} 


    }
}
