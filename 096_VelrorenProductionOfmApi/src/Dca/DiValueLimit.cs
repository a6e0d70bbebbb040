using System;
using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum DiValueLimit
    {
        /// <summary>
        /// Optimize is the zero default here. Unlike BValueLimit, there is no User option.
        /// </summary>
        [Description("Optimize")]
        Optimize,

        [Description("Range")]
        Range
    }
}
