/*
 * Declares the five get-only IWebApiProperty descriptors of the IPRModelDataPoint metadata type.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: IPRModelDataPoint
/// </summary>
public interface IWebApiIPRModelDataPoint   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        /// <summary>
        /// CompletionModel is typed only as IWebApiProperty, so nothing here ties a data point to
        /// either completion-model interface.
        /// </summary>
        IWebApiProperty CompletionModel {get;} 
        IWebApiProperty GasFlowRate {get;} 
        IWebApiProperty OilFlowRate {get;} 
        IWebApiProperty WaterFlowRate {get;} 
        IWebApiProperty BottomHoleFlowingPressure {get;} 


    }
}
