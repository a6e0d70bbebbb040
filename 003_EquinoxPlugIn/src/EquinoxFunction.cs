using System.Collections.Generic;
using Velroren.Production.Ofm.Api.PlugIn;
using System.Linq;

namespace EquinoxPlugIn
{
    /// <summary>
    /// The first argument is the name the function is exposed under; renaming it changes what
    /// callers type.
    /// </summary>
    [OfmFunction("Equinox", "Returns string values indicating whether the production day was a solstice or equinox. Pass in a variable like dailyprod.oil")]
    public class EquinoxFunction : BaseFunction
    {
        // You pass in some result data of type double ("dailyprod.oil", for example) and I need to send back new result data of another type, in this case string type
        public Velroren.Production.Ofm.Api.Result<string> Evaluate(Velroren.Production.Ofm.Api.Result<double> result)
        {
            // One label per time period, in the same order as the input, so the Nth string belongs
            // to the Nth sample time. The double values themselves are never read; only the sample
            // time decides the label.
            List<string> results =
                result.TimePeriods
                .Select(resultTimePeriod => Seasons.DayTypeName(resultTimePeriod.SampleTime)).ToList();

            // The output reuses the input's period length and sample times, so each label stays
            // aligned with the production day it was computed from.
            return CreateResult(result.PeriodLength, result.SampleTimes, results);
        }
    }
}
