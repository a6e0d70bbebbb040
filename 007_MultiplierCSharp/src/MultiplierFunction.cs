/*
 * Registers a plug-in function that multiplies every value of an input result by a factor, keeping
 * its period length and sample times.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Multiplier__C_Sharp_
{
    [OfmFunction("Multiplier", "Returns the result parameter multiplied by the factor parameter")]
    public class MultiplierFunction : BaseFunction
    {
        public Result<Double> Evaluate(Double factor, Result<Double> inputResult)
        {
            // Values keep their order, so each stays paired with its sample time; factor 2 turns
            // 1.5 into 3.0.
            var newValues = new List<Double>(from d in inputResult.Values select d * factor);
            return CreateResult(inputResult.PeriodLength, inputResult.SampleTimes, newValues);
        }
    }
}
