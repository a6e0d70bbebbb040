using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    /// <summary>
    /// One row of the gun system report (the "=Fields.*" names GunSystemReport binds) for a single
    /// perforating-gun case: display text from the gun result, units in parentheses.
    /// </summary>
    public class GunSystemRecord : ResultTabularRecord
    {
        public GunSystemRecord(Dictionary<string, IResultVector> resultMap, ResultDataFormatter dataFormatter, int index)
            : base(resultMap, dataFormatter, index)
        {
            CaseNumber = index + 1;
        }

        public string GunSystem { get { return GetValueAsString(PerforationAnalysisGunResult.GunSystemKey); } }

        public string ChargeWeight { get { return GetValueAsString(PerforationAnalysisGunResult.ChargeWeightKey); } }

        public string ChargeWeightUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisGunResult.ChargeWeightKey); } }

        public string GunOD { get { return GetValueAsString(PerforationAnalysisGunResult.GunODKey); } }

        public string GunODUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisGunResult.GunODKey); } }

        public string APIPen { get { return GetValueAsString(PerforationAnalysisGunResult.APIPenKey); } }

        public string APIPenUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisGunResult.APIPenKey); } }

        public string APIEH { get { return GetValueAsString(PerforationAnalysisGunResult.APIEHKey); } }

        public string APIEHUnit { get { return GetUnitSymbolWithParenthesis(PerforationAnalysisGunResult.APIEHKey); } }

        public string APITestEdition { get { return GetValueAsString(PerforationAnalysisGunResult.APITestEditionKey); } }

        public string PenetrationModel { get { return GetValueAsString(PerforationAnalysisGunResult.PenetrationModelKey); } }
            /// <summary>Case number, one more than the row index.</summary>
        public int CaseNumber { get; }

        public string DamagedZoneSkin { get { return GetValueAsString(PerforationAnalysisGunResult.DamagedZoneSkinKey); } }

        public string PerforationSkin { get { return GetValueAsString(PerforationAnalysisGunResult.PerforationSkinKey); } }

        public string DeviationSkin { get { return GetValueAsString(PerforationAnalysisGunResult.DeviationSkinKey); } }

        public string CompactedZoneSkin { get { return GetValueAsString(PerforationAnalysisGunResult.CompactedZoneSkinKey); } }

        public string GravelPackSkin { get { return GetValueAsString(PerforationAnalysisGunResult.GravelPackSkinKey); } }

        public string FracPackSkin { get { return GetValueAsString(PerforationAnalysisGunResult.FracPackSkinKey); } }

        public string MechanicalSkin { get { return GetValueAsString(PerforationAnalysisGunResult.MechanicalSkinKey); } }

        /// <summary>The fluid's or the gas's dynamic skin, whichever the completion has (as PerforatingSystemRecord picks it).</summary>
        public string DynamicSkin { get { return GetValueAsString(DynamicSkinKey); } }

        public string DynamicSkinUnit { get { return GetUnitSymbolWithParenthesis(DynamicSkinKey); } }

        // The supported flags are written once per run (PerforationAnalysisGunResultGenerator) and
        // read for every row; a flag that was not written (no skin at all) reads false.
        public bool DamagedZoneSkinSupported { get { return GetBoolean(PerforationAnalysisSummaryResult.DamagedSkinSupportedKey); } }

        public bool PerforationSkinSupported { get { return GetBoolean(PerforationAnalysisSummaryResult.PerforationSkinSupportedKey); } }

        public bool DeviationSkinSupported { get { return GetBoolean(PerforationAnalysisSummaryResult.DeviationSkinSupportedKey); } }

        public bool CompactedZoneSkinSupported { get { return GetBoolean(PerforationAnalysisSummaryResult.CompactedSkinSupportedKey); } }

        public bool GravelPackSkinSupported { get { return GetBoolean(PerforationAnalysisSummaryResult.GravelPackSkinSupportedKey); } }

        public bool FracPackSkinSupported { get { return GetBoolean(PerforationAnalysisSummaryResult.FracPackSkinSupportedKey); } }

        public bool DynamicSkinSupported { get { return GetBoolean(PerforationAnalysisSummaryResult.DynamicSkinSupportedKey); } }

        public bool MechanicalSkinSupported { get { return GetBoolean(PerforationAnalysisSummaryResult.MechanicalSkinSupportedKey); } }

        private string DynamicSkinKey
        {
            get
            {
                var isGasWell = GetBoolean(PerforationAnalysisSummaryResult.SkinSupportedKey) && GetBoolean(PerforationAnalysisSummaryResult.IsGasCompletionKeyKey);
                return isGasWell ? PerforationAnalysisGunResult.DynamicSkinGasKey : PerforationAnalysisGunResult.DynamicSkinFluidKey;
            }
        }
    }
}
