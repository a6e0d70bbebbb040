/*
 * Names forecast methods and kinds; only the first five carry a Description attribute. Several
 * aliases share values with those first members.
 */
using System.ComponentModel;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Common.TemplateModels
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum ForecastTypeOptions
    {
        [Description("Arps")]
        Arps,
        [Description("Duong")]
        Duong,
        [Description("SEPD")]
        SEPD,
        [Description("Power Law")]
        PowerLaw,
        [Description("Calculated")]
        Calculated,

        // The decline curve analysis's names of the methods, and its other kinds of forecast.
        Unconventional,
        /// <summary>
        /// Unconventional follows Calculated at 5, so Combination is 6 and UserEditedForecast 19;
        /// inserting a member earlier renumbers every later implicit one.
        /// </summary>
        Combination,
        MaterialBalance,
        Rta,
        ShaleGas,
        Initial,
        Workover,
        Recompletion,
        NewWellPotential,
        Actual,
        HistoricalForecast,
        LimitApplied,
        FitCalculation,
        UserInputForecast,
        UserEditedForecast,
        /// <summary>
        /// Each alias holds its target's value, so Sepd and StretchedExponential both equal SEPD at
        /// 2. ToString on a shared value may return any of its names, and Enum.GetValues lists the
        /// value once per name.
        /// </summary>
        Sepd = SEPD,
        StretchedExponential = SEPD,
        Powerlaw = PowerLaw,
        PowerLawExponential = PowerLaw,
        ArpsDecline = Arps,
        ArpsOnStreamTime = Arps,
        Conventional = Arps
    }
}
