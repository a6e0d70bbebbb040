/*
 * Writes the corrosion section of the simulation input as JSON-like text: the model's name, then
 * model-specific settings, then optional risk-index limits. The constructor fixes the limits
 * object once. It is null when limits are not requested or the model is None. Otherwise it is the
 * limits set belonging to the chosen model. Write emits the limits only when that object exists
 * and reports itself valid. When the model is None, Write returns an empty string.
 */
using System;
using System.Text;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    public class CorrosionModelWriter
    {

        private readonly Model m_model;
        private readonly ICorrosionModel m_corrosionMode;
        private readonly RiskIndexLimits m_riskLimits;

        private Model Model
        {
            get { return m_model; }
        }

        private ICorrosionModel CorrosionModelSettings
        {
            get { return m_corrosionMode; }
        }

        private RiskIndexLimits RiskLimits
        {
            get { return m_riskLimits; }
        }

        public CorrosionModelWriter(Model model, ICorrosionModel corrosionModel, bool writeRisLimits)
        {
            m_model = model;
            m_corrosionMode = corrosionModel;
            // The early return leaves RiskLimits null, so Write later skips the limits block.
            if (!writeRisLimits || model.CorrosionModel == CorrosionModel.None)
            {
                m_riskLimits = null;
                return;
            }
            switch (Model.CorrosionModel)
            {
                case CorrosionModel.deWaard1995:
                    m_riskLimits = Model.CorrosionLimits;
                    break;
                case CorrosionModel.Tpa:
                    m_riskLimits = Model.TpaCorrosionLimits;
                    break;
                case CorrosionModel.None:
                    m_riskLimits = null;
                    break;
                default:
                    // Any corrosion model other than the two with limit sets fails at construction
                    // when limits are requested.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public string Write()
        {
            if (Model.CorrosionModel == CorrosionModel.None)
                return string.Empty;
            var sb = new StringBuilder();
            // The first key has no leading comma; every later field starts with one so that the
            // pieces join as a list.
            sb.AppendFormat(@" ""corrosion_model"": ""{0}""", EnumHelper.EnumMemberValue(Model.CorrosionModel));
            if (Model.CorrosionModel == CorrosionModel.deWaard1995)
                WriteDeWaardSettings(sb, CorrosionModelSettings.ActiveDeWaardCorrosionModel);
            if (Model.CorrosionModel == CorrosionModel.Tpa)
                WriteTpaSettings(sb, CorrosionModelSettings.ActiveTpaCorrosionModel);

            // Without valid limits the output ends on the settings line, with no trailing newline.
            if (!WriteRiskIndexLimits)
                return sb.ToString();

            sb.AppendLine();
            // write Risk Limits
            var lowerLimitNegligible = EngineHelper.Format(@"  ""%s"": %.7f{0}", "risk_indx_as_nmbr_limits", RiskLimits.Negligible);
            var lowerLimitLow = EngineHelper.Format(@"  ""%s"": %.7f{0}", "risk_indx_as_nmbr_limits", RiskLimits.Low);
            var lowerLimitModerate = EngineHelper.Format(@"  ""%s"": %.7f{0}", "risk_indx_as_nmbr_limits", RiskLimits.Moderate);
            var lowerLimitHigh = EngineHelper.Format(@"  ""%s"": %.7f{0}", "risk_indx_as_nmbr_limits", RiskLimits.High);
            // Wraps the four formatted limits in a nested object keyed NEGLIGIBLE, LOW, MODERATE
            // and HIGH, appended after a comma and a newline.
            var risk = @" ,""nmbr_numeric_risk_lim"" : {""NEGLIGIBLE"" : " + lowerLimitNegligible + @",""LOW"" : " + lowerLimitLow + @",""MODERATE"" : " + lowerLimitModerate + @",""HIGH"" : " + lowerLimitHigh + @"}";
            sb.AppendLine(risk);
            return sb.ToString();
        }

        private void WriteDeWaardSettings(StringBuilder sb, IDeWaardCorrosionModel deWaardCorrosionModel)
        {
            sb.Append(EngineHelper.Format(@" ,""efficiency"": %.7f{0}", deWaardCorrosionModel.Efficiency));
            // When pH is to be calculated, 0 is written in place of the stored PHValue.
            sb.Append(EngineHelper.Format(@" ,""pH"": %.7f{0}", deWaardCorrosionModel.CalculatePH ? 0 : deWaardCorrosionModel.PHValue));
        }

        private void WriteTpaSettings(StringBuilder sb, ITpaCorrosionModel tpaModel)
        {
            // Booleans are written as lowercase true and false literals. The keys are fixed
            // strings that differ from the property names.
            sb.Append(@" ,""fitness_for_service"":" + (tpaModel.OxygenOrBacteria ? "true" : "false"));
            sb.Append(@" ,""powder_debries"":" + (tpaModel.PowderOrDebris ? "true" : "false"));
            sb.Append(@" ,""damage"":" + (tpaModel.PreExistingDamage ? "true" : "false"));
            sb.Append(EngineHelper.Format(@" ,""pipe_deployment"": %d{0}", tpaModel.PipeDeploymentYear));
            sb.Append(EngineHelper.Format(@" ,""compute_corrosion_rate_year"": %d{0}", tpaModel.CorrosionAssessmentYear));
        }

        private bool WriteRiskIndexLimits
        {
            get { return RiskLimits != null && RiskLimits.IsValid(); }
        }
    }
}
