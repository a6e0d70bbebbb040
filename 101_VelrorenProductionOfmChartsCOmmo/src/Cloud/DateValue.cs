/*
 * One time-stamped numeric sample, serialized to JSON under the explicit property names Date and
 * Value.
 */
using Newtonsoft.Json;
using System;

namespace Velroren.Production.Ofm.Charts.Common.Cloud
{
    public class DateValue
    {
        [JsonProperty("Date")]
        public DateTime Date { get; set; }
        [JsonProperty("Value")]
        public double Value { get; set; }
    }
}
