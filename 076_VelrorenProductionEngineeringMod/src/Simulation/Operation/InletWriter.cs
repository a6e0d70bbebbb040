/*
 * Builds one INLET keyword line for network simulations. The object overload formats temperature
 * and pressure with unit codes through EngineHelper.Format and passes the text on. The string
 * overload then joins INLET, two main-code separators, optional TEMPERATURE and PRESSURE parts,
 * and a LABEL part, ending with InputWriterBase.LineEnd.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{	
	namespace Writers
	{
		/// <summary>
		/// Helper class to generate inlet lines for network simulations
		/// </summary>
		public class InletWriter
		{
			public static string GetLine(object temperature, object pressure, string label)
			{
				string temperatureText = EngineHelper.Format("{0}", "TEMPERATURE_UNIT", temperature, string.Empty);
				string pressureText = EngineHelper.Format("{0}", "psia", pressure, string.Empty);
				return GetLine(temperatureText, pressureText, label);
			}

			public static string GetLine(string temperature, string pressure, string label)
			{
				// A null or empty value drops its whole part, separator included, while the label
				// part is always written.
				string temperaturePart = string.IsNullOrEmpty(temperature)
					? string.Empty
					: "TEMPERATURE" + EqualSign + temperature + KeywordConverter.KeywordConstants.SubCodeSeparator;
				string pressurePart = string.IsNullOrEmpty(pressure)
					? string.Empty
					: "PRESSURE" + EqualSign + pressure + KeywordConverter.KeywordConstants.SubCodeSeparator;
				// The label is enclosed by the literal text QUOTE on both sides.
				string labelPart = "LABEL" + EqualSign + "QUOTE" + label + "QUOTE";
				return "INLET" + MainCodeSeparator + MainCodeSeparator + temperaturePart + pressurePart + labelPart + InputWriterBase.LineEnd;
			}

			private static readonly string MainCodeSeparator = KeywordConverter.KeywordConstants.MainCodeSeparator;
			private static readonly string EqualSign = KeywordConverter.KeywordConstants.Equal;
		}
	}
}
