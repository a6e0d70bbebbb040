/*
 * Declares the six get-only IWebApiProperty descriptors of the JonesCompletionModel metadata type,
 * on top of IWebApiType.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: JonesCompletionModel
/// </summary>
public interface IWebApiJonesCompletionModel   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        /// <summary>
        /// The gas and liquid coefficients each come as an A and a B descriptor, four members in
        /// all, alongside IsGasModel. The interface doesn't say which pair applies.
        /// </summary>
        IWebApiProperty GasCoefficientA {get;} 
        IWebApiProperty GasCoefficientB {get;} 
        IWebApiProperty IsGasModel {get;} 
        IWebApiProperty LiquidCoefficientA {get;} 
        IWebApiProperty LiquidCoefficientB {get;} 
        IWebApiProperty FluidLink {get;} 


    }
}
