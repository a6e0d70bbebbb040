using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

/// <summary>
/// This file is generated from the XML specification the file: 
/// Serialization.IWebApiBackPressureCompletionModel.dml
/// Please use that file for development and not this file.
/// </summary>
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for a back pressure completion model: ConstantC and SlopeN describe the model's
    /// coefficients, and FluidLink refers to a fluid.
    /// </summary>
    public interface IWebApiBackPressureCompletionModel : IWebApiType
    {
        IWebApiProperty ConstantC { get; }
    
        IWebApiProperty SlopeN { get; }
    
        IWebApiProperty FluidLink { get; }
    
    }
}
