/*
 * Collects everything read from one survey file. That is a fixed set of six channels (depth DEPT
 * plus data channels WPRE, WTEP, YO, YW and YG), the well name and date, and the Start, Stop and
 * Step header values. Units and values are routed to channels by exact code match, so codes
 * outside the set are ignored. Temperature units are stripped of characters above '~', and the
 * short forms F, C and R are mapped to degF, degC and degR. Holdup channels that received values
 * decide whether the fluid counts as three-phase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Catalog.SurveyDataImport
{
    internal class SurveyDataInfo
    {
        /// <summary>
        /// Characters with codes above '~' (126) are treated as invalid in unit text.
        /// </summary>
        private const int MaxAsciiChar = '~';

        /// <summary>
        /// Depth first, then the five data channels; AllChannelCodes and the bulk-read filter
        /// follow this order.
        /// </summary>
        private readonly List<SurveyChannelInfo> allChannelInfos = new List<SurveyChannelInfo>();
        private readonly List<SurveyChannelInfo> allDataChannelInfos = new List<SurveyChannelInfo>();
        private readonly SurveyChannelInfo depthChannelInfo = new SurveyChannelInfo
        {
            Code = "DEPT",
            Name = CoreStrings.Depth,
            UnitMeasurement = "Distance"
        };

        private readonly SurveyChannelInfo gasHoldupChannelInfo = new SurveyChannelInfo
        {
            Code = "YG",
            Name = CoreStrings.GasHoldup,
            UnitMeasurement = "Percent"
        };

        private readonly SurveyChannelInfo oilHoldupChannelInfo = new SurveyChannelInfo
        {
            Code = "YO",
            Name = CoreStrings.OilHoldup,
            UnitMeasurement = "Percent"
        };

        private readonly SurveyChannelInfo pressureChannelInfo = new SurveyChannelInfo
        {
            Code = "WPRE",
            Name = CoreStrings.Pressure,
            UnitMeasurement = "Pressure"
        };

        private readonly SurveyChannelInfo temperatureChannelInfo = new SurveyChannelInfo
        {
            Code = "WTEP",
            Name = CoreStrings.Temperature,
            UnitMeasurement = "Temperature"
        };

        /// <summary>
        /// Maps single-letter temperature units to the forms handed to the unit converter.
        /// </summary>
        private readonly Dictionary<string, string> TemperatureUnitsDictionary = new Dictionary<string, string> {
            { "F", "degF" }, { "C", "degC" }, { "R", "degR" }
        };

        private readonly SurveyChannelInfo waterHoldupChannelInfo = new SurveyChannelInfo
        {
            Code = "YW",
            Name = CoreStrings.WaterHoldup,
            UnitMeasurement = "Percent"
        };

        public SurveyDataInfo()
        {
            // The channel infos are shared: the same objects sit in both lists and behind the
            // typed properties, so a unit or value set through either is seen by all.
            allDataChannelInfos.Add(pressureChannelInfo);
            allDataChannelInfos.Add(temperatureChannelInfo);
            allDataChannelInfos.Add(oilHoldupChannelInfo);
            allDataChannelInfos.Add(waterHoldupChannelInfo);
            allDataChannelInfos.Add(gasHoldupChannelInfo);

            allChannelInfos.Add(depthChannelInfo);
            allChannelInfos.AddRange(allDataChannelInfos);
        }

        public IEnumerable<string> AllChannelCodes => allChannelInfos.Select(x => x.Code);

        public List<SurveyChannelInfo> AllChannelInfos => allChannelInfos;

        public List<SurveyChannelInfo> DataChannelInfos => allDataChannelInfos;

        public DateTime DateTime { get; set; }

        public SurveyChannelInfo DepthChannelInfo => depthChannelInfo;

        /// <summary>
        /// Three-phase when oil or water holdup values were imported; gas holdup alone leaves it
        /// two-phase.
        /// </summary>
        public SurveyFluidPhaseOptions FluidPhase => IsThreePhase()
            ? SurveyFluidPhaseOptions.ThreePhase
            : SurveyFluidPhaseOptions.TwoPhase;

        public SurveyChannelInfo GasHoldupChannelInfo => gasHoldupChannelInfo;

        /// <summary>
        /// A Step of 0 counts as increasing depth.
        /// </summary>
        public bool IsDepthIncreasing => Step >= 0;

        public SurveyChannelInfo OilHoldupChannelInfo => oilHoldupChannelInfo;

        public SurveyChannelInfo PressureChannelInfo => pressureChannelInfo;

        public double Start { get; set; }

        public double Step { get; set; }

        public double Stop { get; set; }

        public SurveyChannelInfo TemperatureChannelInfo => temperatureChannelInfo;

        public SurveyChannelInfo WaterHoldupChannelInfo => waterHoldupChannelInfo;

        public string WellName { get; set; }

        public void SetChannelUnit(string channelCode, string unit)
        {
            // Only the temperature unit is normalised. For example, '°F' loses '°' (above '~') and
            // becomes 'F', which is replaced by 'degF'.
            if (channelCode.Equals(TemperatureChannelInfo.Code))
            {
                unit = GetTemperatureUnit(unit);
            }
            // An unknown code matches no channel, so nothing changes.
            FindChannelListByCode(channelCode).ForEach(channelInfo =>
            {
                channelInfo.Unit = unit;
            });
        }

        public void SetChannelValues(string channelCode, IEnumerable<double> values)
        {
            // Values are appended, not replaced, so repeated calls for one code accumulate.
            FindChannelListByCode(channelCode).ForEach(channelInfo => channelInfo.AddValues(values));
        }

        private static string RemoveInvalidAsciiChar(string unit)
        {
            char[] charArray = unit.ToArray();
            // Characters above '~' are only logged as a warning, and the cleaned unit is still
            // returned.
            if (charArray.Any(x => x > MaxAsciiChar))
            {
                NuLogger.Warn(string.Format(CoreStrings.LasInvalidAsciiInUnit, unit));
            }

            return new string(charArray.Where(x => x <= MaxAsciiChar).ToArray());
        }

        private List<SurveyChannelInfo> FindChannelListByCode(string channelCode)
        {
            // Each code appears once in the list, so this yields at most one channel.
            return allChannelInfos.Where(x => x.Code.Equals(channelCode)).ToList();
        }

        private string GetTemperatureUnit(string unit)
        {
            unit = RemoveInvalidAsciiChar(unit);
            if (TemperatureUnitsDictionary.ContainsKey(unit))
            {
                NuLogger.Warn(string.Format(CoreStrings.LasUnitWillBeReplaced, unit, TemperatureUnitsDictionary[unit]));
                return TemperatureUnitsDictionary[unit];
            }

            return unit;
        }

        private bool IsThreePhase()
        {
            // IsImproted is set on the first AddValues call, even with an empty sequence.
            return oilHoldupChannelInfo.IsImproted || waterHoldupChannelInfo.IsImproted;
        }
    }
}
