/*
 * Builds the keyword text for one well calibration operation by filling a KeywordBlock, in a fixed
 * order, with a parameter section, vertical and horizontal correlation multipliers, a U-factor
 * section, a fluid density section and an optional injection type section. The parameter section
 * is built first and is handed the shared key counter. Every multiplier that follows checks that
 * counter and, on a hit, writes a key reference in place of a number. Otherwise it writes a stored
 * normalized result in normalized runs, or the factor's initial value. Optimized factors and what
 * their sections return are recorded in the test's opt keyword map, which the normalized-result
 * lookup later reads.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration;
using System;
using System.Globalization;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
	internal class WellCalibrationKeywordWriter : OperationKeywordWriterBase<WellCalibrationOperation>
	{
		/// <summary>
		/// Source of the test name, the results manager and the normalized-run flag; the
		/// constructor reads TestName from it to fetch the opt map.
		/// </summary>
		private readonly IWellCalibrationResultValueProvider resultProvider;
		/// <summary>
		/// Copied once at construction and left false when no result provider is given.
		/// </summary>
		private readonly bool isNormalizeRun;
		/// <summary>
		/// Opt keyword map fetched for this writer's test. It is filled by
		/// BuildParameterKeywordCode and read by GetFallbackKeywordValueFromResult.
		/// </summary>
		private readonly WellCalibrationOptKeywordMap optMap;
		/// <summary>
		/// Counter shared by all sections of one writer, so keys registered while building the
		/// parameter section stay visible to the sections built after it.
		/// </summary>
		private readonly WellCalibrationKeyCounter keyCounter = new WellCalibrationKeyCounter(StringResolver.Resolve("", 34467));

		public WellCalibrationKeywordWriter(IWellCalibrationResultValueProvider resultProvider, IWellCalibrationOptimizeKeywordMapProvider optKeywordProvider)
		{
			this.resultProvider = resultProvider;
			if (this.resultProvider != null)
			{
				isNormalizeRun = this.resultProvider.IsNormalizedRun;
			}
			optMap = optKeywordProvider.GetWellCalibrationOptKeywordMap(TestName);
		}

		public WellCalibrationKeyCounter KeyCounter
		{
			get { return keyCounter; }
		}

		private IWellCalibrationResultManager ResultsManager
		{
			get { return resultProvider.ResultsManager; }
		}

		private string TestName
		{
			get { return resultProvider.TestName; }
		}

		private bool IsNormalizedRun
		{
			get { return isNormalizeRun; }
		}

		private WellCalibrationOptKeywordMap OptMap
		{
			get { return optMap; }
		}

		/// <summary>
		/// Appends a newline and the rendering of an empty KeywordBlock after the body.
		/// </summary>
		public string ToKeywords(WellCalibrationOperation operation)
		{
			string footer = new KeywordBlock().ToKeywords();
			string body = ToKeywordsImpl(operation);
			return body + KeywordFormat.NewLine + footer;
		}

		/// <summary>
		/// The collection initializer runs its elements in order, so the parameter section, and
		/// with it anything it puts in KeyCounter, is built before the multiplier sections that
		/// query KeyCounter.
		/// </summary>
		protected string ToKeywordsImpl(WellCalibrationOperation operation)
		{
			return new KeywordBlock
			{
				GetParameterKeywordCode(operation),
				GetVerticalCorrelationMultipliersKeywordCode(operation),
				GetHorizontalCorrelationMultipliersKeywordCode(operation),
				GetOptionsMainCode(operation),
				GetLiquidGasFactorsKeywordCode(operation),
				GetInjectionTypeKeywordCode(operation)
			}.ToKeywords();
		}

		/// <summary>
		/// Yields null in normalized runs, so no parameter section is built or optimized there.
		/// </summary>
		private KeywordSection GetParameterKeywordCode(WellCalibrationOperation operation)
		{
			if (!IsNormalizedRun)
			{
				return BuildParameterKeywordCode(operation);
			}
			return null;
		}

		/// <summary>
		/// Takes the first parameter whose key matches, or null when none does.
		/// </summary>
		private WellCalibrationParameter GetCalibrationParameter(WellCalibrationOperation operation, string propertyKey)
		{
			return operation.CalibrationParameters.FirstOrDefault(c => c.ParameterKey == propertyKey);
		}

		private WellCalibrationParameterFactor GetCalibrationParameterFactor(WellCalibrationOperation operation, string propertyKey)
		{
			return operation.CurrentKeywordWriterTest.GetCalibrationParameterFromKey(propertyKey);
		}

		private WellCalibrationScalarItem GetCalibrationScalarItem(WellCalibrationOperation operation, string propertyKey)
		{
			return operation.CurrentKeywordWriterTest.GetCalibrationScalarItemFromPropertyKey(propertyKey);
		}

		/// <summary>
		/// True only when the parameter exists and its Calibrate flag is set. A missing parameter
		/// counts as not calibrated.
		/// </summary>
		private bool IsCorrelationParameterSpecifiedForCalibration(WellCalibrationOperation operation, string propertyKey)
		{
			WellCalibrationParameter parameter = GetCalibrationParameter(operation, propertyKey);
			return parameter != null && parameter.Calibrate;
		}

		private WellCalibrationParameterFactor GetCalibrationWeightFactorIfSpecifiedForCalibration(WellCalibrationOperation operation, string propertyKey)
		{
			if (IsCorrelationParameterSpecifiedForCalibration(operation, propertyKey))
			{
				return GetCalibrationParameterFactor(operation, propertyKey);
			}
			return null;
		}

		/// <summary>
		/// Goes through the applicable parameters, and for each one marked for calibration stores
		/// the factor together with the section's AppendOpt result in OptMap. The hardcoded keyword
		/// is appended once, after all opt entries.
		/// </summary>
		private KeywordSection BuildParameterKeywordCode(WellCalibrationOperation operation)
		{
			if (IsNormalizedRun)
			{
				return null;
			}
			// The second argument is true only when at least one measured temperature value is
			// present.
			ParameterKeywordSection section = new ParameterKeywordSection(KeyCounter, !IsNormalizedRun && HasMeasuredTemperature(operation));
			foreach (var parameterProperty in operation.ApplicableCalibrationParameters())
			{
				WellCalibrationParameterFactor factor = GetCalibrationWeightFactorIfSpecifiedForCalibration(operation, parameterProperty.ParameterKey);
				if (factor != null && !IsNormalizedRun)
				{
					OptMap.Add(factor, section.AppendOpt(factor));
				}
			}
			section.AppendHardcodeKeyword();
			return section;
		}

		/// <summary>
		/// Any single measured temperature key with a real value is enough.
		/// </summary>
		private bool HasMeasuredTemperature(WellCalibrationOperation operation)
		{
			return WellCalibrationOperation.MeasuredTemperaturePropertyKeys.Any(parameterKey => HasMeasuredValue(operation, parameterKey));
		}

		/// <summary>
		/// A missing item and a NaN value both count as not measured.
		/// </summary>
		private bool HasMeasuredValue(WellCalibrationOperation operation, string propertyKey)
		{
			WellCalibrationScalarItem item = GetCalibrationScalarItem(operation, propertyKey);
			return item != null && DataHelper.IsNotNaN(item.DoubleValue);
		}

		/// <summary>
		/// Example: π/2 radians gives 90 degrees.
		/// </summary>
		protected static double RadiansToDegrees(double radians)
		{
			return radians * 180d / Math.PI;
		}

		/// <summary>
		/// Fallback chain: NaN when there is no results manager or no results for this test.
		/// Otherwise the normalized result is looked up under the parameter name that OptMap gives
		/// for the key. If that result is absent, the factor's initial value is used instead.
		/// </summary>
		private double GetFallbackKeywordValueFromResult(string propertyKey, WellCalibrationOperation operation)
		{
			if (ResultsManager == null)
			{
				return double.NaN;
			}
			string testName = TestName;
			WellCalibrationScalarResults results = ResultsManager[testName];
			if (results == null)
			{
				return double.NaN;
			}
			var nameAndMeasurement = OptMap.GetParameterNameAndMeasurement(propertyKey);
			WellCalibrationScalarItemResult result = results[nameAndMeasurement.Item1, WellCalibrationResultConstants.Normalized];
			if (result == null)
			{
				WellCalibrationParameterFactor factor = GetCalibrationParameterFactor(operation, propertyKey);
				return factor.InitialValue;
			}
			return result.DoubleValue;
		}

		/// <summary>
		/// Chooses between a key reference when the counter holds the key, a normalized result in
		/// normalized runs, and the factor's initial value in any other case.
		/// </summary>
		protected KeywordSection GetOptionsMainCode(WellCalibrationOperation operation)
		{
			UFactorSection section = new UFactorSection();
			if (KeyCounter.ContainsKey(StringResolver.Resolve("", 22322)))
			{
				section.AppendUFactor(KeyCounter.GetPropertyOptKey(StringResolver.Resolve("", 22322)));
			}
			else if (IsNormalizedRun)
			{
				section.AppendUFactor(GetFallbackKeywordValueFromResult(StringResolver.Resolve("", 22322), operation));
			}
			else
			{
				WellCalibrationParameterFactor factor = GetCalibrationParameterFactor(operation, StringResolver.Resolve("", 22322));
				section.AppendUFactor(factor.InitialValue);
			}
			return section;
		}

		/// <summary>
		/// Oil operations write the liquid value and all others write the gas value, each taken
		/// from the scalar item whose key matches that fluid type.
		/// </summary>
		private KeywordSection GetLiquidGasFactorsKeywordCode(WellCalibrationOperation operation)
		{
			FluidDensitySection section = new FluidDensitySection();
			string propertyKey = operation.FluidTypeIsOil ? StringResolver.Resolve("", 31831) : StringResolver.Resolve("", 39506);
			WellCalibrationScalarItem item = GetCalibrationScalarItem(operation, propertyKey);
			if (operation.FluidTypeIsOil)
			{
				section.AppendLiquid(item.DoubleValue);
			}
			else
			{
				section.AppendGas(item.DoubleValue);
			}
			return section;
		}

		/// <summary>
		/// Non-injection wells yield null, so they get no injection type section.
		/// </summary>
		private KeywordSection GetInjectionTypeKeywordCode(WellCalibrationOperation operation)
		{
			if (!operation.WellHead.IsInjection)
			{
				return null;
			}
			InjectionTypeSection section = new InjectionTypeSection();
			section.AppendType(StringResolver.Resolve("", 33057));
			return section;
		}

		/// <summary>
		/// Fills the friction multiplier and then the holdup multiplier, each with the same
		/// three-way choice, and then adds the correlation lines.
		/// </summary>
		private KeywordSection GetVerticalCorrelationMultipliersKeywordCode(WellCalibrationOperation operation)
		{
			VcorrKeywordWriter writer = new VcorrKeywordWriter();
			string propertyKey = StringResolver.Resolve("", 4635);
			if (KeyCounter.ContainsKey(propertyKey))
			{
				writer.AppendFfactor(KeyCounter.GetPropertyOptKey(propertyKey));
			}
			else if (IsNormalizedRun)
			{
				writer.AppendFfactor(GetFallbackKeywordValueFromResult(propertyKey, operation));
			}
			else
			{
				WellCalibrationParameterFactor frictionFactor = GetCalibrationParameterFactor(operation, propertyKey);
				writer.AppendFfactor(frictionFactor.InitialValue);
			}
			propertyKey = StringResolver.Resolve("", 10185);
			if (KeyCounter.ContainsKey(propertyKey) && !IsNormalizedRun)
			{
				writer.AppendHfactor(KeyCounter.GetPropertyOptKey(propertyKey));
			}
			else if (IsNormalizedRun)
			{
				writer.AppendHfactor(GetFallbackKeywordValueFromResult(propertyKey, operation));
			}
			else
			{
				WellCalibrationParameterFactor holdupFactor = GetCalibrationParameterFactor(operation, propertyKey);
				writer.AppendHfactor(holdupFactor.InitialValue);
			}
			// The second argument is false here and true in the horizontal builder. Item2 is
			// trimmed and written as an extra line before the type, and Item1 is written as the
			// type itself.
			var correlationType = FlowCorrelationWriter<WellCalibrationOperation>.GetFlowCorrelationType(operation.FlowCorrelation.VerticalFlowCorrelation, false);
			writer.AddExtraLineBefore(correlationType.Item2.Trim());
			writer.AppendType(correlationType.Item1);
			// The swap angle is converted from radians to degrees and formatted with the invariant
			// culture, so the decimal separator does not change with the machine's locale; for
			// example π/6 prints as about 30.
			writer.AppendAngle(RadiansToDegrees(operation.FlowCorrelation.SwapAngle).ToString(CultureInfo.InvariantCulture));
			return writer;
		}

		/// <summary>
		/// Same friction and holdup choices as the vertical builder, with the horizontal
		/// correlation and no swap angle line.
		/// </summary>
		private KeywordSection GetHorizontalCorrelationMultipliersKeywordCode(WellCalibrationOperation operation)
		{
			HcorrKeywordWriter writer = new HcorrKeywordWriter();
			string propertyKey = StringResolver.Resolve("", 51610);
			if (KeyCounter.ContainsKey(propertyKey) && !IsNormalizedRun)
			{
				writer.AppendFfactor(KeyCounter.GetPropertyOptKey(propertyKey));
			}
			else if (IsNormalizedRun)
			{
				writer.AppendFfactor(GetFallbackKeywordValueFromResult(propertyKey, operation));
			}
			else
			{
				WellCalibrationParameterFactor frictionFactor = GetCalibrationParameterFactor(operation, propertyKey);
				writer.AppendFfactor(frictionFactor.InitialValue);
			}
			propertyKey = StringResolver.Resolve("", 1982);
			if (KeyCounter.ContainsKey(propertyKey) && !IsNormalizedRun)
			{
				writer.AppendHfactor(KeyCounter.GetPropertyOptKey(propertyKey));
			}
			else if (IsNormalizedRun)
			{
				writer.AppendHfactor(GetFallbackKeywordValueFromResult(propertyKey, operation));
			}
			else
			{
				WellCalibrationParameterFactor holdupFactor = GetCalibrationParameterFactor(operation, propertyKey);
				writer.AppendHfactor(holdupFactor.InitialValue);
			}
			var correlationType = FlowCorrelationWriter<WellCalibrationOperation>.GetFlowCorrelationType(operation.FlowCorrelation.HorizontalFlowCorrelation, true);
			writer.AddExtraLineBefore(correlationType.Item2.Trim());
			writer.AppendType(correlationType.Item1);
			return writer;
		}
	}
}
