using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Xunit;

namespace Velroren.Production.Engineering.PerforationAnalysis.Tests
{
    // The rows of the perforation analysis results and reports, read from the stored results.
    public class ResultRecordTests
    {
        /// <summary>
        /// The summary result stores the completion type's localized name, which is null when the
        /// resources hold none; the interval label then is the cased-hole one.
        /// </summary>
        [Fact]
        public void CompletionWithoutACompletionTypeNameGetsTheCasedHoleIntervalLabel()
        {
            var summary = new Dictionary<string, IResultValue>
            {
                [PerforationAnalysisSummaryResult.CompletionTypeKey] = new ResultValue { StringValue = null },
            };
            var record = new CompletionTabularRecord(summary, new ResultDataFormatter(null, null));

            Assert.Equal(CoreStrings.PerforatedInterval, record.PerforatedIntervalLabel);
        }

        /// <summary>A value whose thousandths round to a whole number shows that rounded number.</summary>
        [Fact]
        public void ValuesThatRoundUpToAWholeNumberShowTheRoundedNumber()
        {
            Assert.Equal("13", ResultEntityRecord.FormatPerm(12.9996));
            Assert.Equal("13", ResultTabularRecord.FormatDouble(12.9996));
        }

        /// <summary>
        /// A hole result whose remaining casing strengths hold no numbers counts no casings, and
        /// its entrance hole cells stay empty.
        /// </summary>
        [Fact]
        public void HoleResultsWithoutCasingStrengthNumbersShowNoCasings()
        {
            var holes = new Dictionary<string, IResultVector>
            {
                [PerforationAnalysisHoleResult.RemainingCasingStrengthKey] = new ResultVector(new IResultValue[0]),
            };
            var record = new PerforatingSystemDetailRecord(holes, new Dictionary<string, IResultValue>(), new ResultDataFormatter(null, null), 0);

            Assert.Equal(0, record.NumCasings);
            Assert.Equal(string.Empty, record.LastCasingEHDiameter);
            Assert.Equal(string.Empty, record.CasingEHDiameter1);
        }
    }
}
