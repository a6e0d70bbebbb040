/*
 * Produces the keyword block for an OSSBOOSTER booster. It starts with the base class's shared
 * header and then adds tuning, parallel count, speed limit and recirculation entries, bracketed by
 * GRMT/PSEUDO lines. An IBODATA2 line follows, naming the bag's pump data file with the generated
 * operation-booster file name as a comment, and a THRESH line ends the block. The short
 * constructor resolves the pump data provider from ServiceDirectory, and the long one accepts the
 * provider directly.
 */
using System.Collections.Generic;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.KeywordConverters
{
    public class MelteToBoosterKeywordConverter : BoosterKeywordConverterBase, IMultiphaseBoosterKeywordConverter
    {
        public const string FramoMainCode = "FRAMO2009";

        public const string OSSMainCode = "OSSBOOSTER";

        private readonly MelteToBoosterParameterBag _parameterBag;
        private readonly IMultiphaseBoosterPumpDataProvider _pumpDataProvider;
        private readonly IWriter _writer;
		private readonly Dictionary<int, KeywordInfo> _keywordInfo;

        /// <summary>
        /// Service lookup happens once, when the converter is constructed, and the result is
        /// forwarded to the full constructor.
        /// </summary>
        public MelteToBoosterKeywordConverter(MelteToBoosterParameterBag parameterBag, IWriter writer, Dictionary<int, KeywordInfo> keywordInfo) : this(parameterBag, ServiceDirectory.GetService<IMultiphaseBoosterPumpDataProvider>(), writer, keywordInfo)
        {
        }

        public MelteToBoosterKeywordConverter(MelteToBoosterParameterBag parameterBag, IMultiphaseBoosterPumpDataProvider provider, IWriter writer, Dictionary<int, KeywordInfo> keywordInfo)
        {
            _parameterBag = parameterBag;
            _pumpDataProvider = provider;
            _writer = writer;
            _keywordInfo = keywordInfo;
        }

		public string ToKeywords(ISubcodeProvider subcodeProvider, double ambientTemp, double ambientVelocity)
        {
            var stringBuilder = new StringBuilder();
            // The shared header, including any UID line, must come before the booster-specific
            // keywords so that the block begins with the main code and booster name.
            GenerateSharedKeywords(stringBuilder, _parameterBag.Booster, subcodeProvider, _writer, _keywordInfo);

            stringBuilder.AppendFormat(GetBoosterKeywords(subcodeProvider));
            return stringBuilder.ToString();
        }

        private string GetBoosterKeywords(ISubcodeProvider subcodeProvider)
        {
            var stringBuilder = new StringBuilder();
            var Id = _parameterBag.Booster.Id;
            // Four placeholders are filled in order: tuning factor, parallel booster count, speed
            // limit and recirculation flow rate. The first two use the three-argument Format
            // overload and the last two use the four-argument overload. Every subcode lookup is
            // keyed by booster id and MainCode.
            stringBuilder.AppendFormat("ITUNING={0}\nGRMT=1 PRES 0\nITDATA=1 ELRP\nIZMAX={1}\nGRMT=0 PRES 1\n" +
                                       "GRMT=1 PRES 0\nITSPEED={2}\nPSEUDO 1\nGRMT=0 PRES 1\nITRECIR={3}\nPSEUDO 1\nGRMT=0 PRES 1\n",
                EngineHelper.Format("", _parameterBag.TuningFactor, subcodeProvider.GetSubCodeKeyword(Id, MainCode, "")),
                EngineHelper.Format("", _parameterBag.NumberOfBoostersInParallel, subcodeProvider.GetSubCodeKeyword(Id, MainCode, "")),
                EngineHelper.Format("", "", _parameterBag.SpeedLimit, subcodeProvider.GetSubCodeKeyword(Id, MainCode, "")),
                EngineHelper.Format("", "", _parameterBag.RecirculationFlowRate, subcodeProvider.GetSubCodeKeyword(Id, MainCode, "")));
            // The text after ';' carries the name from GetFileName, for example "Case A-B_1", next
            // to the IBODATA2 pump data file value.
            stringBuilder.AppendFormat("IBODATA2={0} ; FILE={1}\n",
                _parameterBag.PumpDataFile, GetFileName(subcodeProvider.Operation, _parameterBag.Booster.Name));
            // No trailing newline is written; the MultiphaseBoosterKeywordConverter above appends
            // the line separator after this text.
            stringBuilder.Append("THRESH=100 INHIB\nGRMT=0 PRES 1");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns the same literal as OSSMainCode, and this value drives both the shared header
        /// and every subcode lookup.
        /// </summary>
        public override string MainCode
        {
            get { return "OSSBOOSTER"; }
        }
    }
}
