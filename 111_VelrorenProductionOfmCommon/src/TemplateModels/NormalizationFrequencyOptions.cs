/*
 * Names the normalization frequencies Date, ElapsedMonths and ElapsedDays as values 0 to 2.
 */
using System.ComponentModel;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Common.TemplateModels
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum NormalizationFrequencyOptions
    {
        [Description("Date")]
        Date,
        [Description("Elapsed Months")]
        ElapsedMonths,
        [Description("Elapsed Days")]
        ElapsedDays,
        /// <summary>
        /// Equals ElapsedMonths, so a switch cannot list both as case labels.
        /// </summary>
        Monthly = ElapsedMonths, // the type-well chart's name
    }
}
