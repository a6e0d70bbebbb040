/*
 * Writes the keyword header that multiphase booster converters share: the main code and booster
 * name, then pressure, differential, ratio and power entries. Each entry is formatted by
 * EngineHelper together with a subcode keyword that the provider looks up by booster id and main
 * code. When a UID generator is present, the header also registers a KeywordInfo under a new UID
 * and appends that UID's line. A derived converter overrides MainCode, calls
 * GenerateSharedKeywords first and then appends its own keywords. GetFileName turns the operation
 * and booster names into a file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.KeywordConverters
{
    public class BoosterKeywordConverterBase
    {
		private readonly string 	_mainCode;
		/// <summary>
        /// Generate all the keyword value that is common to all multiphase boosters
        /// </summary>
        protected void GenerateSharedKeywords(StringBuilder sb, MultiphaseBooster booster, ISubcodeProvider subcodeProvider, IWriter writer, Dictionary<int, KeywordInfo> keywordInfo)
        {
            // MainCode is read once so that the header text, the subcode lookups and the
            // registered KeywordInfo all use the same virtual value from the derived class.
            var boosterMainCode = MainCode;
            //This is where the keyword generation is happening. 
            sb.Append(boosterMainCode);
            // The IHOLD power value takes the keyword from GetPowerKeyword both as EngineHelper's
            // first argument and in the subcode lookup, while RATI goes through a three-argument
            // Format overload.
            sb.AppendFormat("{0} PRES={1} DELT={2} RATI={3} IHOLD={4}\n",
                booster.Name,
                EngineHelper.Format("", "", booster.Pressure, subcodeProvider.GetSubCodeKeyword(booster.Id, boosterMainCode, "")),
                EngineHelper.Format("", "", booster.PressureDifferential, subcodeProvider.GetSubCodeKeyword(booster.Id, boosterMainCode, "")),
                EngineHelper.Format("", booster.PressureRatio, subcodeProvider.GetSubCodeKeyword(booster.Id, boosterMainCode, "")),
                EngineHelper.Format(GetPowerKeyword(booster), "", booster.Power, subcodeProvider.GetSubCodeKeyword(booster.Id, boosterMainCode, GetPowerKeyword(booster))));
            // The null-conditional check skips UID registration and the UID line when either the
            // writer or its generator is null.
            if (writer?.EngineUIDGenerator != null)
            {
                var uid = writer.EngineUIDGenerator.GetNextUID(booster.DurableId.Instance);
                // The indexer assignment overwrites any earlier KeywordInfo stored under the same
                // UID in the caller's shared map.
                keywordInfo[uid] = new KeywordInfo(booster.DurableId)
                {

                    Keyword = boosterMainCode,
                    Uid = uid,
                    Label = booster.Name
                };
                var uidLine = writer.GetUidLine(uid, booster);
                sb.Append(uidLine);
            }
        }

        /// <summary>
        /// Picks the power keyword by booster type: melteToBooster gets SSCALC, and every other
        /// type gets ITOWNH.
        /// </summary>
        private string GetPowerKeyword(MultiphaseBooster booster)
        {
            if (booster.BoosterType == BoosterType.melteToBooster)
            {
                return "SSCALC";
            }

            return "ITOWNH";
        }

        public virtual string MainCode
        {
            get { return _mainCode; }
        }

        /// <summary>
        /// A NetworkSimOperation contributes its model's name, and any other operation contributes
        /// its own name. A blank name becomes empty, so the result then starts with "-".
        /// </summary>
        public static string GetFileName(IOperation operation, string boosterName)
        {
            var operationName = operation is NetworkSimOperation
                ? (string.IsNullOrWhiteSpace(operation.Model.Name) ? string.Empty : operation.Model.Name)
                : (string.IsNullOrWhiteSpace(operation.Name) ? string.Empty : operation.Name);

            var compositeFileName = $"{operationName}-{boosterName}";

            // Replaces each character that the platform forbids in file names with '_'. For
            // example, operation "Case A" and booster "B:1" give "Case A-B_1" on a platform where
            // ':' is invalid.
            var result = Path.GetInvalidFileNameChars().Aggregate(compositeFileName,
                (current, c) => current.Replace(c, '_'));
            return result;
        }
	}

    /// <summary>
    /// Converter for generic boosters: it writes the shared header under MainCode ITOFFSH and then
    /// an EFFCALC line and an ITEMP line.
    /// </summary>
    public class GenericBoosterKeywordConverter : BoosterKeywordConverterBase, IMultiphaseBoosterKeywordConverter
    {
        private readonly GenericBoosterParameterBag _parameterBag;
        private readonly IWriter _writer;
		private readonly Dictionary<int, KeywordInfo> _keywordInfo;

		/// <summary>
		/// Uses a fresh builder on each call, so repeated calls return independent text. The only
		/// shared state touched is the keywordInfo map, through the UID registration.
		/// </summary>
		public string ToKeywords(ISubcodeProvider subcodeProvider, double ambientTemp, double ambientVelocity)
        {
            var stringBuilder = new StringBuilder();
            GenerateSharedKeywords(stringBuilder, _parameterBag.Booster, subcodeProvider, _writer, _keywordInfo);
			stringBuilder.AppendFormat(GetEfficiencyKeywords(subcodeProvider));
            return stringBuilder.ToString();
        }

        private string GetEfficiencyKeywords(ISubcodeProvider subcodeProvider)
        {
            // EFFCALC takes the bag's Efficiency and ITEMP takes BoosterEfficiency, each on its
            // own line, with both subcode lookups keyed by this converter's MainCode.
            var propertyInfo = string.Format("EFFCALC={0}\nITEMP={1}\n",
                EngineHelper.Format("", "", _parameterBag.Efficiency,
                    subcodeProvider.GetSubCodeKeyword(_parameterBag.Booster.Id, MainCode, "")),
                EngineHelper.Format("", "", _parameterBag.BoosterEfficiency,
                    subcodeProvider.GetSubCodeKeyword(_parameterBag.Booster.Id, MainCode, "")));
            return propertyInfo;
        }

        public GenericBoosterKeywordConverter(GenericBoosterParameterBag genericPropertyBagParameterBag, IWriter writer, Dictionary<int, KeywordInfo> keywordInfo)
        {
            _writer = writer;
            _parameterBag = genericPropertyBagParameterBag;
            _keywordInfo = keywordInfo;
        }

        /// <summary>
        /// This override is what makes the inherited GenerateSharedKeywords write ITOFFSH and look
        /// up subcodes under that code.
        /// </summary>
        public override string MainCode
        {
            get { return "ITOFFSH"; }
        }
	}
}
