/*
 * Declares the fourteen get-only IWebApiProperty descriptors of the GenericPumpCatalogData
 * metadata type, on top of IWebApiType.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: GenericPumpCatalogData
/// </summary>
public interface IWebApiGenericPumpCatalogData   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        /// <summary>
        /// DesignProductionRate, MaxFlowRate and MinFlowRate are three independent descriptors.
        /// This interface only requires that each exists, so it enforces no ordering between
        /// minimum and maximum.
        /// </summary>
        IWebApiProperty DesignProductionRate {get;} 
        IWebApiProperty MaxFlowRate {get;} 
        IWebApiProperty MinFlowRate {get;} 
        IWebApiProperty NumberStages {get;} 
        IWebApiProperty UseViscosityCorrection {get;} 
        IWebApiProperty GasSeparatorEfficiency {get;} 
        IWebApiProperty HasGasSeparator {get;} 
        /// <summary>
        /// BaseStages, BaseSpeed and OperatingSpeed are members separate from NumberStages, and an
        /// implementation must return a descriptor for each.
        /// </summary>
        IWebApiProperty BaseStages {get;} 
        IWebApiProperty HeadFactor {get;} 
        IWebApiProperty Manufacturer {get;} 
        IWebApiProperty Model {get;} 
        IWebApiProperty BaseSpeed {get;} 
        IWebApiProperty OperatingSpeed {get;} 
        IWebApiProperty ShowPower {get;} 


    }
}
