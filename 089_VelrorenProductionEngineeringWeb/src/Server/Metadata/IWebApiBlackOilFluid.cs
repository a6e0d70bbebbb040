/*
 * Describes the server-side black oil fluid type with one IWebApiProperty descriptor per field,
 * added to the generic IWebApiType members. Each descriptor carries metadata such as field name,
 * unit, value type and restricted values, not the fluid's data; values are reached through
 * IWebApiPropertyValue.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

/// <summary>
/// This file is generated from the XML specification the file: 
/// Serialization.IWebApiBlackOilFluid.dml
/// Please use that file for development and not this file.
/// </summary>
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    public interface IWebApiBlackOilFluid : IWebApiType
    {
        IWebApiProperty API { get; }
    
        IWebApiProperty CO2Fraction { get; }
    
        IWebApiProperty COFraction { get; }
    
        IWebApiProperty GasSpecificGravity { get; }
    
        /// <summary>
        /// GLR, GOR, GWR, OGR, LGR, WGR and WaterCut also appear on the boundary pair type; each
        /// type supplies its own descriptor, so read Unit from the type at hand.
        /// </summary>
        IWebApiProperty GLR { get; }
    
        IWebApiProperty GOR { get; }
    
        /// <summary>
        /// The Use flags are descriptors of their own; their allowed values come from their own
        /// ValueType and RestrictedValues.
        /// </summary>
        IWebApiProperty UseGasRatio { get; }
    
        IWebApiProperty UseWaterRatio { get; }
    
        IWebApiProperty GWR { get; }
    
        IWebApiProperty H2Fraction { get; }
    
        IWebApiProperty H2SFraction { get; }
    
        IWebApiProperty N2Fraction { get; }
    
        IWebApiProperty WaterCut { get; }
    
        IWebApiProperty WaterSpecificGravity { get; }
    
        IWebApiProperty DeadOilDensity { get; }
    
        IWebApiProperty UseDeadOilDensity { get; }
    
        IWebApiProperty DeadOilViscosityCorr { get; }
    
        /// <summary>
        /// The numbered temperature and viscosity descriptors are distinct fields, each with its
        /// own unit.
        /// </summary>
        IWebApiProperty DeadOilTemperature1 { get; }
    
        IWebApiProperty DeadOilTemperature2 { get; }
    
        IWebApiProperty DeadOilViscosity1 { get; }
    
        IWebApiProperty DeadOilViscosity2 { get; }
    
        IWebApiProperty LiveOilViscosityCorr { get; }
    
        IWebApiProperty LiquidViscosityCalc { get; }
    
        IWebApiProperty UseBraunerUllmanEquation { get; }
    
        IWebApiProperty UserWatercutCutOff { get; }
    
        IWebApiProperty UndersaturatedOilViscosityParA { get; }
    
        IWebApiProperty UndersaturatedOilViscosityParB { get; }
    
        IWebApiProperty UndersaturatedOilViscosityCorr { get; }
    
        IWebApiProperty VandUserk1 { get; }
    
        IWebApiProperty VandUserk2 { get; }
    
        IWebApiProperty Richardsonkoiw { get; }
    
        IWebApiProperty Richardsonkwio { get; }
    
        IWebApiProperty OGR { get; }
    
        IWebApiProperty LGR { get; }
    
        IWebApiProperty WGR { get; }
    
        /// <summary>
        /// Each descriptor's ValueType tells whether these data fields hold a simple value or refer
        /// to another model.
        /// </summary>
        IWebApiProperty CalibrationData { get; }
    
        IWebApiProperty ThermalData { get; }
    
        IWebApiProperty EmulsionData { get; }
    
        IWebApiProperty Name { get; }
    
        IWebApiProperty IsActive { get; }
    
        /// <summary>
        /// FluidLink is also declared on the back-pressure completion model type.
        /// </summary>
        IWebApiProperty FluidLink { get; }
    
        IWebApiProperty Injector { get; }
    
        IWebApiProperty Model { get; }
    
        IWebApiProperty Source { get; }
    
        IWebApiProperty Zone { get; }
    
        IWebApiProperty UserEquipment { get; }
    
        IWebApiProperty WellHead { get; }
    
        IWebApiProperty Comment { get; }
    
        IWebApiProperty IsTemplate { get; }
    
        IWebApiProperty IsBuiltinTemplate { get; }
    
        IWebApiProperty HasOverride { get; }
    
        IWebApiProperty TemplateFluid { get; }
    
    }
}
