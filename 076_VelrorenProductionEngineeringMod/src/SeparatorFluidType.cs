using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    [DataContract(Name = "SeparatorFluidType")]
    public enum SeparatorFluidType
    {
        /// <summary />
        [EnumMember]
        [Description("Liquid")]
        liquid = 0,

        /// <summary />
        [EnumMember]
        [Description("Gas")]
        gas = 1,

        /// <summary />
        [EnumMember]
        [Description("Water")]
        water = 2,

        /// <summary />
        [EnumMember]
        [Description("Oil")]
        oil = 3,

        /// <summary />
        [EnumMember]
        [Description("Gas & Oil")]
        gasOil = 4,

        /// <summary />
        [EnumMember]
        [Description("Gas & Water")]
        gasWater = 5,
        OilAndWater,
        // Named by callers of another version; no value of this model sets them.
        InSituEmulsion,
        Gas = gas,
        Oil = oil,
        Water = water,
        OilAndGas = gasOil,
        WaterAndGas = gasWater,
        LiquidsOnly = liquid,
    }
}
