/*
 * Builds the complete keyword block for a MelteTo wet gas compressor without the booster base
 * class. It writes a header like the shared one, then speed set point, maximum temperature,
 * parallel count and pump data file entries. Upstream and downstream cooler entries depend on each
 * cooler's mode. Tuning factor, recirculation, ambient temperature and velocity follow. If the
 * writer has a UID generator, the block then registers a UID and appends its line. A comment
 * holding the generated file name and a closing THRESH line end the block. All subcode lookups use
 * the booster id with MainCode OSSWGC.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.KeywordConverters
{
    public class MelteToWetGasCompressorKeywordConverter : IMultiphaseBoosterKeywordConverter
    {
        public const string OSSMainCode = "OSSWGC";

        private readonly MelteToWetGasCompressorParameterBag _parameterBag;
        private readonly IWriter _writer;
		private readonly Dictionary<int, KeywordInfo> _keywordInfo;

		public MelteToWetGasCompressorKeywordConverter(MelteToWetGasCompressorParameterBag parameterBag, IWriter writer, Dictionary<int, KeywordInfo> keywordInfo)
        {
            _parameterBag = parameterBag;
            _writer = writer;
            _keywordInfo = keywordInfo;
        }

        public string ToKeywords(ISubcodeProvider subcodeProvider, double ambientTemp, double ambientVelocity)
        {
            var stringBuilder = new StringBuilder();
            var booster = _parameterBag.Booster;
            //This is where the keyword generation is happening. 
            var boosterMainCode = MainCode;
            stringBuilder.Append(boosterMainCode);
            // Unlike the base class header, IHOLD passes an empty keyword instead of choosing
            // SSCALC or ITOWNH by booster type.
            stringBuilder.AppendFormat("{0} PRES={1} DELT={2} RATI={3} IHOLD={4}\n",
                booster.Name,
                EngineHelper.Format("", "", booster.Pressure, subcodeProvider.GetSubCodeKeyword(booster.Id, boosterMainCode, "")),
                EngineHelper.Format("", "", booster.PressureDifferential, subcodeProvider.GetSubCodeKeyword(booster.Id, boosterMainCode, "")),
                EngineHelper.Format("", booster.PressureRatio, subcodeProvider.GetSubCodeKeyword(booster.Id, boosterMainCode, "")),
                EngineHelper.Format("", "", booster.Power, subcodeProvider.GetSubCodeKeyword(booster.Id, boosterMainCode, "")));

            stringBuilder.Append(EngineHelper.Format("", "GRMT=0 PRES 1", _parameterBag.SpeedSetPoint, subcodeProvider.GetSubCodeKeyword(booster.Id, MainCode, "")));
            stringBuilder.Append(EngineHelper.Format("", "ITEMP={0}\n", _parameterBag.MaxTemperature, subcodeProvider.GetSubCodeKeyword(booster.Id, MainCode, "")));
            // The parallel booster count goes through the three-argument Format overload, like
            // RATI in the header.
            stringBuilder.Append(EngineHelper.Format("IZ={0}\n", _parameterBag.NumberOfBoostersInParallel, subcodeProvider.GetSubCodeKeyword(booster.Id, MainCode, "")));
            // The pump data file name comes from the bag, resolved from the selected pump model.
            stringBuilder.AppendFormat("PUMPDATA FILE={0}\n", _parameterBag.GetModelDataFile(_parameterBag.PumpModel));
            //Upstream Cooler
            if (_parameterBag.IsUpstreamCoolerUserSpecified)
            {
                stringBuilder.Append(EngineHelper.Format("", "GRMT=1 PRES 0\nITCOLCHG ELRP = {0}\nGRMT= 0 PRES 1",
                  _parameterBag.UpstreamCoolerDuty, subcodeProvider.GetSubCodeKeyword(booster.Id, boosterMainCode, "")));
            }
            else if (!_parameterBag.IsUpstreamCoolerNone)
            {
                stringBuilder.AppendFormat("", _parameterBag.GetCoolerDataFile(_parameterBag.UpstreamCoolerModel));
            }
            
            //Downstream Cooler
            if(_parameterBag.IsDownstreamCoolerUserSpecified)
            {
                stringBuilder.Append(EngineHelper.Format("", "GRMT=1 PRES 0\nITCOLDIS ELRP = {0}\nGRMT= 0 PRES 1",
                  _parameterBag.DownstreamCoolerDuty, subcodeProvider.GetSubCodeKeyword(booster.Id, boosterMainCode, "")));
            }
            else if (!_parameterBag.IsDownstreamCoolerNone)
            {
                stringBuilder.AppendFormat("", _parameterBag.GetCoolerDataFile(_parameterBag.DownstreamCoolerModel));
            }
            //Tuning Factor
            stringBuilder.Append(EngineHelper.Format("GRMT=1 PRES 0\nIFBOOST={0}\nGRMT=0 PRES 1",
                _parameterBag.TuningFactor, subcodeProvider.GetSubCodeKeyword(booster.Id, MainCode, "")));
            //Recirculation Rate Factor
            stringBuilder.Append(EngineHelper.Format("", "GRMT= 1 PRES 0\nITRECIR ELRP= {0}\nGRMT= 0 PRES 1",
                _parameterBag.RecirculationRate, subcodeProvider.GetSubCodeKeyword(booster.Id, boosterMainCode, "")));

            // Ambient temperature and velocity come from the caller rather than the parameter bag,
            // and they use an overload that takes a false flag and an empty keyword instead of a
            // subcode lookup.
            stringBuilder.Append(EngineHelper.Format("", "IT AMBIENT=", ambientTemp, false, ""));
            stringBuilder.Append(EngineHelper.Format("", "Ż AMBIENT=", ambientVelocity, false, ""));

            // Registration mirrors the base class: a new UID from the booster's durable instance,
            // a KeywordInfo stored in the shared map (replacing any entry under that UID), then
            // the writer's UID line.
            if (_writer.EngineUIDGenerator != null)
            {
                var uid = _writer.EngineUIDGenerator.GetNextUID(booster.DurableId.Instance);
                _keywordInfo[uid] = new KeywordInfo(booster.DurableId) {Keyword = boosterMainCode, Uid = uid, Label = booster.Name};
                var uidLine = _writer.GetUidLine(uid, booster);
                stringBuilder.Append(uidLine);
            }

            // The generated operation-booster file name goes on its own comment line after the UID
            // line.
            stringBuilder.AppendFormat("; {0}\n",
                BoosterKeywordConverterBase.GetFileName(subcodeProvider.Operation, booster.Name));
            // Like the OSSBOOSTER block, this text ends without a newline, and the outer converter
            // appends the separator.
            stringBuilder.Append("THRESH=100 INHIB\nGRMT=0 PRES 1");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// MainCode is not virtual here, since this class has no base converter; it returns
        /// OSSMainCode.
        /// </summary>
        public string MainCode
        {
            get { return OSSMainCode; }
        }
	}
}
