/*
 * Writes the MAOP block for the active model of the supplied support object. The block starts with
 * a MAOP header line. It then writes either ratio inputs (minimum yield strength, construction
 * design factor, longitudinal joint factor) when CalculateRatio is set, or else a single MAXPRES
 * value. Risk limits are taken from the model at construction only when requested and are written
 * as a RISKLIMIT line only if present and valid.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{	
	namespace Writers
	{
		/// <summary>
		/// Helper class to generate MAOP related models for Network roll up operation
		/// </summary>
		public class MAOPModelWriter
		{
			public const string MainKeyword = "MAOP";
			public const string MINYSP = "MINYSP";
			public const string CONSTDTF = "CONSTDTF";
			public const string LONGJF = "LONGJF";
			public const string MAXPRES = "MAXPRES";
			public const string RISKLIMIT = "RISKLIMIT";

			private readonly IMAOPModelSupport _maopModelSuppot;
			private readonly RiskIndexLimits _maopRiskLimits;

			private IMAOPModelSupport MaopModelSupport
			{
				get => this._maopModelSuppot;
			}

			private RiskIndexLimits RiskLimits
			{
				get => this._maopRiskLimits;
			}

			public MAOPModelWriter(Model model, IMAOPModelSupport maopModel, bool writeRiskLimits)
			{
				this._maopModelSuppot = maopModel;
				// Null here turns off RISKLIMIT output for this writer's whole life.
				this._maopRiskLimits = writeRiskLimits ? model.MAOPLimits : null;
			}

			public string Write()
			{
				// The header ends with an explicit CRLF instead of Environment.NewLine.
				var fullCode = new StringBuilder("MAOP\r\n");
				if (this.MaopModelSupport.ActiveMAOPModel.CalculateRatio)
				{
					this.WriteRatioInputs(fullCode, this.MaopModelSupport.ActiveMAOPModel);
				}
				else
				{
					this.WriteMaopValue(fullCode, this.MaopModelSupport.ActiveMAOPModel);
				}

				if (this.hasLimitsToWrite)
				{
					this.WriteRiskLimits(fullCode);
				}

				return fullCode.ToString();
			}

			/// <summary>
			/// Ratio mode writes three values and no MAXPRES; WriteMaopValue covers the other mode.
			/// </summary>
			private void WriteRatioInputs(StringBuilder builder, IMAOPModel model)
			{
				builder.Append(EngineHelper.Format("MINYSP={0}", "psia", model.MinimumPipeYieldStrength, false, ""));
				builder.Append(EngineHelper.Format("CONSTDTF={0}", "psia", model.ConstructionDesignTypeFactor, false, ""));
				builder.Append(EngineHelper.Format("LONGJF={0}", "psia", model.LongitudinalJointFactor, false, ""));
			}

			private void WriteMaopValue(StringBuilder builder, IMAOPModel model)
			{
				builder.Append(EngineHelper.Format("MAXPRES={0}", "psia", model.MAOPValue, false, ""));
			}

			private void WriteRiskLimits(StringBuilder builder)
			{
				string negligibleLimit = EngineHelper.Format("{0}", "psia", this.RiskLimits.Negligible, false, "");
				// The Low limit fills the second slot, between Negligible and Moderate.
				string mediumLimit = EngineHelper.Format("{0}", "psia", this.RiskLimits.Low, false, "");
				string moderateLimit = EngineHelper.Format("{0}", "psia", this.RiskLimits.Moderate, false, "");
				string highLimit = EngineHelper.Format("{0}", "psia", this.RiskLimits.High, false, "");
				// Limits are joined by double commas, e.g. "RISKLIMIT=a,,b,,c,,d"; the string ends
				// with CRLF and AppendLine adds another newline, so a blank line follows.
				string str = "RISKLIMIT=" + negligibleLimit + ",," + mediumLimit + ",," + moderateLimit + ",," + highLimit + "\r\n";
				builder.AppendLine(str);
			}

			/// <summary>
			/// Guards WriteRiskLimits: the null check covers writers built without risk limits, and
			/// IsValid rejects unusable ones.
			/// </summary>
			private bool hasLimitsToWrite => this.RiskLimits != null && this.RiskLimits.IsValid();
		}
	}
}
