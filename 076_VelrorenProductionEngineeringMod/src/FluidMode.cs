using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// PVT mode. The mode determines how the PT flash should be performed.
    /// </summary>
    [DataContract(Name = "FluidMode")]
    public enum FluidMode
    {
        // Mathematically its Black Oil but that is recognizable to any reservoir engineer
        [EnumMember(Value = "fluidBlackOil"), Description("Black Oil")]
        fluidBlackOil,

        /// <summary>
        /// Each stored value keeps the "fluid" prefix, so text data must match it exactly.
        /// </summary>
        [EnumMember(Value = "fluidCompositional"), Description("Compositional")]
        fluidCompositional,

        /// <summary>
        /// The Description shows only the part after the prefix, so display text and stored text
        /// differ.
        /// </summary>
        [EnumMember(Value = "fluidPVT"), Description("PVT")]
        fluidPVT,

        /// <summary>
        /// fluidMFL is 3 by position; inserting a member before it would change the numbers stored
        /// for it and fluidSteam.
        /// </summary>
        [EnumMember(Value = "fluidMFL"), Description("MFL")]
        fluidMFL,

        /// <summary>
        /// fluidSteam is last at 4; new members are best added after it.
        /// </summary>
        [EnumMember(Value = "fluidSteam"), Description("Steam")]
        fluidSteam,

        /// <summary>Named by a caller of another version, which no value of this model sets.</summary>
        [EnumMember(Value = "Learned"), Description("Learned")]
        Learned,

        /// <summary>Named by a caller of another version, which no value of this model sets.</summary>
        [EnumMember(Value = "Gas"), Description("Gas")]
        Gas,
        BlackoilWithThermal,
        /// <summary>Named by a caller of another version, which no value of this model sets.</summary>
        Oil,
        /// <summary>Named by a caller of another version, which no value of this model sets.</summary>
        Condensate,
        // Named by callers of another version; no value of this model sets them.
        CompositionalNL,
        CompositionalPT,
        Dry,
        File,
        Global,
        LiveOilBeggsRobinson,
        MultiFluid,
        OilGasWaterFluid,
        StepMode,
        Stock_Tank,
        Template,
        Undefined,
        VariableMode,
        WetGas,
        Blackoil = fluidBlackOil,
        BlackBox = 24,
        GasInjection = 25,
        Live = 26,
        Local = 27,
        OilGas = 28,
        OilWaterGas = 29,
        OnShore_Q_Gas = 30,
        SubSea_Q_Gas = 31,
        WaterInjection = 32,
        // Named by callers of another version; no value of this model sets them.
        Eclipse = 33,
        MultiPhase = 34,
        SinglePhase = 35,
    }
}
