/*
 * Declares the fourteen get-only IWebApiProperty descriptors of the
 * HydraulicFractureCompletionModel metadata type, on top of IWebApiType.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: HydraulicFractureCompletionModel
/// </summary>
public interface IWebApiHydraulicFractureCompletionModel   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        IWebApiProperty FractureHalfLength {get;} 
        IWebApiProperty FracturePermeability {get;} 
        IWebApiProperty FractureWidth {get;} 
        /// <summary>
        /// IsGasModel and FluidLink also appear under the same names in
        /// IWebApiJonesCompletionModel. Each interface declares them on its own, so there is no
        /// common completion-model base, and code written against one interface can't take the
        /// other.
        /// </summary>
        IWebApiProperty IsGasModel {get;} 
        IWebApiProperty Porosity {get;} 
        IWebApiProperty ReservoirPermeability {get;} 
        IWebApiProperty ReservoirRadius {get;} 
        IWebApiProperty ReservoirThickness {get;} 
        IWebApiProperty Time {get;} 
        IWebApiProperty TotalCompressibility {get;} 
        IWebApiProperty UseTransientModel {get;} 
        IWebApiProperty UseVogelBelowBubblepoint {get;} 
        IWebApiProperty UseVogelWaterCutCorrection {get;} 
        IWebApiProperty FluidLink {get;} 


    }
}
