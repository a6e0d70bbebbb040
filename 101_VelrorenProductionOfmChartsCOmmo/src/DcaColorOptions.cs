using System.ComponentModel;
using Velroren.Production.Ofm.Api.Dca;

namespace Velroren.Production.Ofm.Charts.Common
{
    /// <summary>
    /// The type converter lets bound UI show the Description text instead of the member name.
    /// </summary>
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum DcaColorOptions
    {
        [Description("Phase")]
        Phase,
        [Description("Entity")]
        Entity,
        [Description("Case")]
        Case,
        [Description("Forecast Method")]
        ForecastMethod,
        [Description("Template")]
        Template,
        [Description("Input")]
        Input,

        // The decline curve analysis's names, and its colours by variable and custom colours.
        ByVariable,
        Custom,
        ByEntity = Entity,
        ByForecastCase = Case,
        ByForecastInput = Input,
        ByForecastTemplate = Template,
        ByForecastType = ForecastMethod,
        TypeColor = ForecastMethod
    }
}
