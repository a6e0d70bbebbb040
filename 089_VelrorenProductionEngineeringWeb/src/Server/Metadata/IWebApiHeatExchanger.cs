/*
 * Declares the twelve get-only IWebApiProperty descriptors of the HeatExchanger metadata type, on
 * top of IWebApiType.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: HeatExchanger
/// </summary>
public interface IWebApiHeatExchanger   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        /// <summary>
        /// These seven members also appear in IWebApiGenericEquipment, which adds PressureRatio and
        /// Route. Neither interface extends the other, so changing a shared member in one doesn't
        /// change it in the other.
        /// </summary>
        IWebApiProperty DischargePressure {get;} 
        IWebApiProperty DischargeTemperature {get;} 
        IWebApiProperty Duty {get;} 
        IWebApiProperty PressureDrop {get;} 
        IWebApiProperty PressureSpec {get;} 
        IWebApiProperty TemperatureDifferential {get;} 
        IWebApiProperty TemperatureSpec {get;} 
        IWebApiProperty Name {get;} 
        IWebApiProperty IsActive {get;} 
        IWebApiProperty WellString {get;} 
        IWebApiProperty Location {get;} 
        IWebApiProperty Network {get;} 


    }
}
