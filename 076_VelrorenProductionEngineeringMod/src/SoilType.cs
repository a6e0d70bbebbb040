using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Soil type.
    /// </summary>
    [DataContract(Name = "SoilType")]
    public enum SoilType
    {
        /// <summary>
        /// Deep water mineral soil (average value for x-setion).
        /// </summary>
        [EnumMember(Value = "Deepwater Gulf of Mexico (typical)")]
        Deepwater = 0,

        /// <summary>
        /// Dry peat.
        /// </summary>
        [EnumMember(Value = "Peat (dry)")]
        PeatDry = 1,

        /// <summary>
        /// Wet peat.
        /// </summary>
        [EnumMember(Value = "Peat (wet)")]
        PeatWet = 2,

        /// <summary>
        /// Dry peat.
        /// </summary>
        [EnumMember(Value = "Peat (icy)")]
        PeatIcy = 3,

        /// <summary>
        /// Loam with 0.8% water.
        /// </summary>
        [EnumMember(Value = "Loam")]
        Loam = 4,

        /// <summary>
        /// Dry sandy soil.
        /// </summary>
        [EnumMember(Value = "Sandy Soil (dry)")]
        SandyDry = 5,

        /// <summary>
        /// Moist sandy soil.
        /// </summary>
        [EnumMember(Value = "Sandy Soil (moist)")]
        SandyMoist = 6,

        /// <summary>
        /// Soaked sandy soil.
        /// </summary>
        [EnumMember(Value = "Sandy Soil (soaked)")]
        SandySoaked = 7,

        /// <summary>
        /// Dry clay soil.
        /// </summary>
        [EnumMember(Value = "Clay Soil (dry)")]
        ClayDry = 8,

        /// <summary>
        /// Moist clay soil.
        /// </summary>
        [EnumMember(Value = "Clay Soil (moist)")]
        ClayMoist = 9,

        /// <summary>
        /// Wet clay soil.
        /// </summary>
        [EnumMember(Value = "Clay Soil (wet)")]
        ClayWet = 10,

        /// <summary>
        /// Frozen saturated clay soil.
        /// </summary>
        [EnumMember(Value = "Clay Soil (frozen)")]
        ClayFrozen = 11,

        /// <summary>
        /// Gravel, tamped.
        /// </summary>
        [EnumMember(Value = "Gravel")]
        Gravel = 12,

        /// <summary>
        /// Gravel, wet, sandy, and tamped.
        /// </summary>
        [EnumMember(Value = "Gravel (sandy)")]
        GravelSandy = 13,

        /// <summary>
        /// Limestone.
        /// </summary>
        [EnumMember(Value = "Limestone")]
        Limestone = 14,

        /// <summary>
        /// Sandstone.
        /// </summary>
        [EnumMember(Value = "Sandstone")]
        Sandstone = 15,

        /// <summary>
        /// Glacier ice.
        /// </summary>
        [EnumMember(Value = "Ice")]
        Ice = 16,

        /// <summary>
        /// Glacier ice (reported at minus 40 degrees C).
        /// </summary>
        [EnumMember(Value = "Ice (-40C)")]
        IceN40C = 17,

        /// <summary>
        /// Loosely packed snow (density of 0.1 g/cm).
        /// </summary>
        [EnumMember(Value = "Snow (loose)")]
        SnowLoose = 18,

        /// <summary>
        /// Hard-packed snow (density of 0.5 g/cm).
        /// </summary>
        [EnumMember(Value = "Snow (hard packed)")]
        SnowHard = 19,

        /// <summary>
        /// Soil type is defined by the user
        /// </summary>
        [EnumMember(Value = "User Defined")]
        UserDefined = 20,
        // Named by callers of another version; no value of this model sets them.
        Generic = 21,
    }
}
