using System.Linq;
using NORVOTOR.Data.PSEntities;

namespace NORVOTOR.Data.Monitoring
{
    /// <summary>
    /// The summary of one data set of a monitoring application's time series, with the level of
    /// raw mass imbalance (in percent) above which the data set is flagged.
    /// </summary>
    public class DataSetSummary
    {
        public const double DefaultWarningLevel = 5.0;

        DataSetSummary(PetroSIM_Collections dataSet, double rawBalanceWarningLevel)
        {
            DataSet = dataSet;
            RawBalanceWarningLevel = rawBalanceWarningLevel;
        }

        public PetroSIM_Collections DataSet { get; private set; }

        public double RawBalanceWarningLevel { get; set; }

        /// <summary>
        /// One summary for each data set of the application's current time series, in its order.
        /// </summary>
        public static DataSetSummary[] CreateFor(MonitoringAppInfo appInfo)
        {
            var level = appInfo.MassBalanceWarningLevel;
            return (appInfo.TimeSeries ?? new PetroSIM_Collections[0])
                .Select(c => new DataSetSummary(c, level))
                .ToArray();
        }
    }
}
