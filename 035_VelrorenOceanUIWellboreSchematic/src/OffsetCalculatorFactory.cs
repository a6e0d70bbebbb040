/*
 * Builds one Y-tool, one pump-sub and one short-dual-tubing calculator over the same wellbore. Get
 * returns that same list instance on every call, so any change to it is seen by later callers.
 */
using System;
using System.Collections.Generic;
using Velroren.Ocean.UI.WellboreSchematic;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    [Obsolete("Not recommended to use")]
    public class OffsetCalculatorFactory
    {
        private readonly List<OffSetCalculator> calculators;

        public OffsetCalculatorFactory(Wellbore wellbore)
        {
            calculators = new List<OffSetCalculator> { new YtoolOffSetCalculator(wellbore), new PumpSubOffSetCalculator(wellbore), new ShortDualTubingOffSetCalculator(wellbore) };
        }

        public List<OffSetCalculator> Get()
        {
            return calculators;
        }
    }
}
