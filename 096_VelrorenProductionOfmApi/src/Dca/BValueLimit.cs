using System;
using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum BValueLimit
    {
        /// <summary>
        /// Optimize is the zero value and therefore the default of an unset field.
        /// </summary>
        [Description("Optimize")]
        Optimize,

        [Description("User")]
        User,

        [Description("Range")]
        Range
    }
}
