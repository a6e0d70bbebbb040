using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum DeclineRateFormat
    {
        /// <summary>
        /// Members are numbered by position, so reordering them changes the integer each one maps
        /// to.
        /// </summary>
        [Description("Monthly Nominal (M.n.)")]
        MonthlyNominal,

        [Description("Monthly Effective (M.e.)")]
        MonthlyEffective,

        [Description("Annual Effective (A.e.)")]
        AnnualEffective,

        [Description("Annual Nominal (A.n.)")]
        AnnualNominal,

        // The decline curve analysis's name.
        Nominal = MonthlyNominal
    }
}
