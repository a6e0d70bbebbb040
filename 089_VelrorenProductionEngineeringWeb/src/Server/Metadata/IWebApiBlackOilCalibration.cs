using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

/// <summary>
/// This file is generated from the XML specification the file: 
/// Serialization.IWebApiBlackOilCalibration.dml
/// Please use that file for development and not this file.
/// </summary>
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata naming the correlations picked for black oil calibration: solution gas, oil
    /// formation volume factor, viscosity and gas compressibility.
    /// </summary>
    public interface IWebApiBlackOilCalibration : IWebApiType
    {
        IWebApiProperty SolutionGas { get; }
    
        IWebApiProperty OilFVFCorrelation { get; }
    
        IWebApiProperty LiveOilViscCorrelation { get; }
    
        IWebApiProperty GasCompressCorrelation { get; }
    
        IWebApiProperty GasViscCorrelation { get; }
    
    }
}
