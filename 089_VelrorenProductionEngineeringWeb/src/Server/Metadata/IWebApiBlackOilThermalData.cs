using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

/// <summary>
/// This file is generated from the XML specification the file: 
/// Serialization.IWebApiBlackOilThermalData.dml
/// Please use that file for development and not this file.
/// </summary>
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for black oil thermal properties: a heat capacity and a conductivity for each of
    /// gas, oil and water, plus enthalpy settings.
    /// </summary>
    public interface IWebApiBlackOilThermalData : IWebApiType
    {
        IWebApiProperty GasHeatCapacity { get; }
    
        IWebApiProperty OilHeatCapacity { get; }
    
        IWebApiProperty WaterHeatCapacity { get; }
    
        IWebApiProperty GasConductivity { get; }
    
        IWebApiProperty OilConductivity { get; }
    
        IWebApiProperty WaterConductivity { get; }
    
        IWebApiProperty EnthalpyCalcMethod { get; }
    
        IWebApiProperty LatentHeatOfVaporization { get; }
    
    }
}
