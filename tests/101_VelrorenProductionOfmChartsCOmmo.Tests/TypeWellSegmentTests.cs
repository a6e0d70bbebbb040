using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Models;
using Xunit;

namespace Velroren.Production.Ofm.Charts.Common.Tests
{
    /// <summary>
    /// A type well's Arps segment: its parameters and the monthly rate and cumulative curves they
    /// give.
    /// </summary>
    public class TypeWellSegmentTests
    {
        [Fact]
        public void Arps_segment_gives_monthly_rates_and_cumulatives_from_its_start_to_its_end()
        {
            var segment = new ArpsResultSegmentViewModel(new TypeWellResultSegment
            {
                Index = 1,
                RegressionName = ForecastMethod.Arps,
                Parameters = new List<ForecastParameter>
                {
                    new ForecastParameter("qi", "qi", 100, "bbl/d"),
                    new ForecastParameter("Di", "Di", 0.1, "M.n."),
                    new ForecastParameter("b", "b", 0, string.Empty),
                    new ForecastParameter("ti", "ti", new DateTime(2020, 1, 1).ToOADate(), string.Empty),
                    new ForecastParameter("te", "te", new DateTime(2021, 1, 1).ToOADate(), string.Empty),
                },
            }, null);

            // 2020 has 366 days; a month is 30.4368 days.
            Assert.Equal(366 / 30.436833333333336, segment.Duration, 10);
            Assert.Equal(13, segment.Values.Count());
            Assert.Equal(Tuple.Create(0.0, 100.0), segment.Values.First());
            Assert.Equal(100 * Math.Exp(-1.2), segment.Values.Last().Item2, 10);
            Assert.Equal(100 * 30.4368 * (1 - Math.Exp(-1.2)) / 0.1, segment.CumulativeValues.Last().Item2, 6);
            Assert.Equal("bbl/d", segment.Arps_qi_unit);
            Assert.Null(segment.Arps_Res);
        }
    }
}
