using System;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Metadata for the WebApiCompositionalFluid Web API Type
    /// </summary>
    public interface IWebApiCompositionalFluid : IWebApiType
    {
        /// <summary>
        /// Gets the ComponentFractionType property.
        /// </summary>
        IWebApiProperty ComponentFractionType { get; }

        /// <summary>
        /// Gets the UseTunedFractions property.
        /// </summary>
        IWebApiProperty UseTunedFractions { get; }

        /// <summary>
        /// Gets the ShowAllComponents property.
        /// </summary>
        IWebApiProperty ShowAllComponents { get; }

        /// <summary>
        /// Gets the LiquidViscosityCalc property.
        /// </summary>
        IWebApiProperty LiquidViscosityCalc { get; }

        /// <summary>
        /// Gets the UseBraunerUllmanEquation property.
        /// </summary>
        IWebApiProperty UseBraunerUllmanEquation { get; }

        /// <summary>
        /// Gets the UserWatercutCutOff property.
        /// </summary>
        IWebApiProperty UserWatercutCutOff { get; }

        /// <summary>
        /// Gets the VandUserk1 property.
        /// </summary>
        IWebApiProperty VandUserk1 { get; }

        /// <summary>
        /// Gets the VandUserk2 property.
        /// </summary>
        IWebApiProperty VandUserk2 { get; }

        /// <summary>
        /// Gets the Richardsonkoiw property.
        /// </summary>
        IWebApiProperty Richardsonkoiw { get; }

        /// <summary>
        /// Gets the Richardsonkwio property.
        /// </summary>
        IWebApiProperty Richardsonkwio { get; }

        /// <summary>
        /// Gets the SodiumIon property.
        /// </summary>
        IWebApiProperty SodiumIon { get; }

        /// <summary>
        /// Gets the CalciumIon property.
        /// </summary>
        IWebApiProperty CalciumIon { get; }

        /// <summary>
        /// Gets the MagnesiumIon property.
        /// </summary>
        IWebApiProperty MagnesiumIon { get; }

        /// <summary>
        /// Gets the PotassiumIon property.
        /// </summary>
        IWebApiProperty PotassiumIon { get; }

        /// <summary>
        /// Gets the StrontiumIon property.
        /// </summary>
        IWebApiProperty StrontiumIon { get; }

        /// <summary>
        /// Gets the BariumIon property.
        /// </summary>
        IWebApiProperty BariumIon { get; }

        /// <summary>
        /// Gets the IronIon property.
        /// </summary>
        IWebApiProperty IronIon { get; }

        /// <summary>
        /// Gets the ChlorideIon property.
        /// </summary>
        IWebApiProperty ChlorideIon { get; }

        /// <summary>
        /// Gets the SulphateIon property.
        /// </summary>
        IWebApiProperty SulphateIon { get; }

        /// <summary>
        /// Gets the BicarbonateIon property.
        /// </summary>
        IWebApiProperty BicarbonateIon { get; }

        /// <summary>
        /// Gets the BromideIon property.
        /// </summary>
        IWebApiProperty BromideIon { get; }

        /// <summary>
        /// Gets the TotalDissolvedSolids property.
        /// </summary>
        IWebApiProperty TotalDissolvedSolids { get; }

        /// <summary>
        /// Gets the SaltWaterDensityType property.
        /// </summary>
        IWebApiProperty SaltWaterDensityType { get; }

        /// <summary>
        /// Gets the SaltWaterDensity property.
        /// </summary>
        IWebApiProperty SaltWaterDensity { get; }

        /// <summary>
        /// Gets the SaltWaterSalinity property.
        /// </summary>
        IWebApiProperty SaltWaterSalinity { get; }

        /// <summary>
        /// Gets the SaltWaterTemperature property.
        /// </summary>
        IWebApiProperty SaltWaterTemperature { get; }

        /// <summary>
        /// Gets the EmulsionData property.
        /// </summary>
        IWebApiProperty EmulsionData { get; }

        /// <summary>
        /// Gets the Name property.
        /// </summary>
        IWebApiProperty Name { get; }

        /// <summary>
        /// Gets the IsActive property.
        /// </summary>
        IWebApiProperty IsActive { get; }

        /// <summary>
        /// Gets the FluidLink property.
        /// </summary>
        IWebApiProperty FluidLink { get; }

        /// <summary>
        /// Gets the Injector property.
        /// </summary>
        IWebApiProperty Injector { get; }

        /// <summary>
        /// Gets the Model property.
        /// </summary>
        IWebApiProperty Model { get; }

        /// <summary>
        /// Gets the Source property.
        /// </summary>
        IWebApiProperty Source { get; }

        /// <summary>
        /// Gets the Zone property.
        /// </summary>
        IWebApiProperty Zone { get; }

        /// <summary>
        /// Gets the UserEquipment property.
        /// </summary>
        IWebApiProperty UserEquipment { get; }

        /// <summary>
        /// Gets the WellHead property.
        /// </summary>
        IWebApiProperty WellHead { get; }

        /// <summary>
        /// Gets the Comment property.
        /// </summary>
        IWebApiProperty Comment { get; }

        /// <summary>
        /// Gets the IsTemplate property.
        /// </summary>
        IWebApiProperty IsTemplate { get; }

        /// <summary>
        /// Gets the IsBuiltinTemplate property.
        /// </summary>
        IWebApiProperty IsBuiltinTemplate { get; }

        /// <summary>
        /// Gets the HasOverride property.
        /// </summary>
        IWebApiProperty HasOverride { get; }

        /// <summary>
        /// Gets the TemplateFluid property.
        /// </summary>
        IWebApiProperty TemplateFluid { get; }

    }
}
