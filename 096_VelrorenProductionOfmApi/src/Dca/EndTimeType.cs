using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum EndTimeType
    {
        /// <summary>
        /// The member CalendarDate carries the label Date, so code name and label differ here.
        /// </summary>
        [Description("Date")]
        CalendarDate,
        [Description("Months From Start")]
        MonthsFromStart,
    }
}
