namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;

	using JetBrains.Annotations;

	using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
	using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

	/// <summary>
	/// Data matching operation specific operation writer.
	/// </summary>
	internal class DataMatchingMainCodeWriter : FlowCorrelationWriter<DataMatchingOperation>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DataMatchingMainCodeWriter" /> class.
		/// </summary>
		/// <param name="operation">operation to write.</param>
		/// <param name="mainCodeItems">main code items.</param>
		public DataMatchingMainCodeWriter(DataMatchingOperation operation, IReadOnlyDictionary<string, string> mainCodeItems)
			: base(operation, mainCodeItems, false)
		{
		}

		/// <summary>
		/// Generates all flow correlation lines.
		/// </summary>
		/// <param name="flowCorr">flow correlation values for all segment types.</param>
		/// <returns>generated lines.</returns>
		protected override string GenerateCorrelationLines(FlowCorrelation flowCorr)
		{
			var builder = new StringBuilder();

			// Vertical
			if (!this.TypedOperation.VerticalFlowCorrelations.Any())
			{
				var verticalCorrelationName = FlowCorrelation.VerticalFlowCorrelationConverter(
					flowCorr.VerticalFlowCorrelation.Correlation,
					flowCorr.VerticalFlowCorrelation.CorrelationSource);
				if (string.IsNullOrWhiteSpace(verticalCorrelationName))
				{
					builder.Append(GetFlowCorrelationPluginLines(
						flowCorr.VerticalFlowCorrelation.Correlation,
						flowCorr.VerticalFlowCorrelation.CorrelationSource,
						FlowCorrelationEntryPointType.Vertical,
						out verticalCorrelationName));
				}

				builder.Append("VCorr,");
				builder.AppendFormat(" Type={0}!Required;", verticalCorrelationName);
				builder.AppendLine();
			}

			if (!this.TypedOperation.VerticalFrictionFactor.IsEnabled || !this.TypedOperation.VerticalHoldupFactor.IsEnabled)
			{
				// always write Vcorr with factors when some of them are not enabled
				builder.Append("VCorr,");
				if (!this.TypedOperation.VerticalFrictionFactor.IsEnabled)
				{
					builder.AppendFormat(" Ffactor={0};", flowCorr.VerticalFlowCorrelation.FrictionFactor);
				}

				if (!this.TypedOperation.VerticalHoldupFactor.IsEnabled)
				{
					builder.AppendFormat(" Hfactor={0};", flowCorr.VerticalFlowCorrelation.HoldupFactor);
				}

				builder.AppendLine();
			}

			// Horizontal
			if (!this.TypedOperation.HorizontalFlowCorrelations.Any())
			{
				var horizontalCorrelationName = FlowCorrelation.HorizontalFlowCorrelationConverter(
					flowCorr.HorizontalFlowCorrelation.Correlation,
					flowCorr.HorizontalFlowCorrelation.CorrelationSource);
				if (string.IsNullOrWhiteSpace(horizontalCorrelationName))
				{
					builder.Append(GetFlowCorrelationPluginLines(
						flowCorr.HorizontalFlowCorrelation.Correlation,
						flowCorr.HorizontalFlowCorrelation.CorrelationSource,
						FlowCorrelationEntryPointType.Horizontal,
						out horizontalCorrelationName));
				}

				builder.Append("HCorr,");
				builder.AppendFormat(" Type={0}!Required;", horizontalCorrelationName);
				builder.AppendLine();
			}

			if (!this.TypedOperation.HorizontalFrictionFactor.IsEnabled || !this.TypedOperation.HorizontalHoldupFactor.IsEnabled)
			{
				// always write Hcorr with factors when some of them are not enabled
				builder.Append("HCorr,");
				if (!this.TypedOperation.HorizontalFrictionFactor.IsEnabled)
				{
					builder.AppendFormat(" Ffactor={0};", flowCorr.HorizontalFlowCorrelation.FrictionFactor);
				}

				if (!this.TypedOperation.HorizontalHoldupFactor.IsEnabled)
				{
					builder.AppendFormat(" Hfactor={0};", flowCorr.HorizontalFlowCorrelation.HoldupFactor);
				}

				builder.AppendLine();
			}

			// Single phase
			builder.AppendFormat("SPCorr, Type={0}!Required;", SingleFlowCorrelationConverter(flowCorr.SinglePhaseFlowCorrelation));
			builder.AppendLine();

			return builder.ToString();
		}
	}

	/// <summary>
	/// Data matching operation specific keyword converter.
	/// </summary>
	internal class DataMatchingKeywordConverter : OperationKeywordBuilder<DataMatchingOperation>, IOperationKeywordWriter<DataMatchingOperation>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DataMatchingKeywordConverter" /> class.
		/// </summary>
		/// <param name="pluginServices">list of <see cref="IPluginService" />.</param>
		public DataMatchingKeywordConverter(IEnumerable<IPluginService> pluginServices)
			: base(pluginServices)
		{
		}

		/// <summary>
		/// Convert the operation object to Keywords of the underlying Simulator
		/// </summary>
		/// <param name="operation"><see cref="Operation" /> to convert.</param>
		/// <returns>The Keywords.</returns>
		public new string ToKeywords(DataMatchingOperation operation)
		{
			var matchingKeywords = new SearchSpaceKeywordFormatter().Format();
			var keywords = this.ToKeywordsImpl(operation);
			return keywords + KeywordFormatter.NewLine + matchingKeywords;
		}

		/// <summary>
		/// Return MainCode item for factors for hcorr.
		/// </summary>
		/// <param name="operation">target operation.</param>
		/// <returns><see cref="MainCodeItem" />.</returns>
		protected override MainCodeItem GetHcorrMainCodeForFactors(DataMatchingOperation operation)
		{
			if (!operation.HorizontalFrictionFactor.IsEnabled && !operation.HorizontalHoldupFactor.IsEnabled)
			{
				return null;
			}

			var item = new HcorrMainCodeItem();
			if (operation.HorizontalFrictionFactor.IsEnabled)
			{
				item.AppendFfactor("Calculated");
			}

			if (operation.HorizontalHoldupFactor.IsEnabled)
			{
				item.AppendHfactor("Calculated");
			}

			return item;
		}

		/// <summary>
		/// Return MainCode item for options (optimize items).
		/// </summary>
		/// <param name="operation">target operation.</param>
		/// <returns><see cref="OptimizeMainCodeItem" />.</returns>
		protected override MainCodeItem GetOptimizeMainCode(DataMatchingOperation operation)
		{
			// Always write Optimize
			var item = new OptimizeMainCodeItem();
			if (operation.HorizontalFrictionFactor.IsEnabled)
			{
				item.AppendOpt01(this.GetMinMaxPair(operation.HorizontalFrictionFactor));
			}

			if (operation.HorizontalHoldupFactor.IsEnabled)
			{
				item.AppendOpt02(this.GetMinMaxPair(operation.HorizontalHoldupFactor));
			}

			if (operation.VerticalFrictionFactor.IsEnabled)
			{
				item.AppendOpt03(this.GetMinMaxPair(operation.VerticalFrictionFactor));
			}

			if (operation.VerticalHoldupFactor.IsEnabled)
			{
				item.AppendOpt04(this.GetMinMaxPair(operation.VerticalHoldupFactor));
			}

			if (operation.UValue.IsEnabled)
			{
				item.AppendOpt05(this.GetMinMaxPair(operation.UValue));
			}

			if (HasAnyValue(operation, x => x.Pressure))
			{
				item.AppendPmatch(EngineHelper.Format("Required", operation.PressureWeightFactor, false, string.Empty));
			}

			if (HasAnyValue(operation, x => x.Temperature))
			{
				item.AppendTmatch(EngineHelper.Format("Required", operation.TemperatureWeightFactor, false, string.Empty));
			}

			if (HasAnyValue(operation, x => x.LiquidHoldup))
			{
				item.AppendHmatch(EngineHelper.Format("Required", operation.LiquidHoldupWeightFactor, false, string.Empty));
			}

			return item;
		}

		/// <summary>
		/// Return MainCode item for options.
		/// </summary>
		/// <param name="operation">target operation.</param>
		/// <returns><see cref="OptionsMainCodeItem" />.</returns>
		protected override MainCodeItem GetOptionsMainCode(DataMatchingOperation operation)
		{
			if (!operation.UValue.IsEnabled)
			{
				return null;
			}

			var item = new OptionsMainCodeItem();
			item.AppendUFactor("Calculated");
			return item;
		}

		/// <summary>
		/// Return MainCode item data push.
		/// </summary>
		/// <param name="operation">target operation.</param>
		/// <returns><see cref="PushMainCodeItem" />.</returns>
		/// <remarks>Override to replace the MainCode delegation to direct assignment to target object's property.</remarks>
		protected override IEnumerable<MainCodeItem> GetPushMainCodes(DataMatchingOperation operation)
		{
			string objectType;
			string property;
			if (!Helper.GetEngineKeywords(operation.CalcVariable, out objectType, out property))
			{
				return Enumerable.Empty<MainCodeItem>();
			}

			var separator = operation.CalcVariable.BaseObject as TwoPhaseSeparator;
			if (separator == null || separator.SeparatedFluid != SeparatorFluidType.gasWater)
			{
				var defaultItem = GetPushMainCodeItem(operation, objectType, property);
				return new List<MainCodeItem> { defaultItem };
			}

			// Write 2 MainCodes for vented gas & dissolved gas
			var ventedGasItem = GetPushMainCodeItem(operation, objectType, property, "(Vented gas)");
			var waterCutPerItem = GetPushMainCodeItem(operation, objectType, property, "(WaterCut %)");
			return new List<MainCodeItem> { ventedGasItem, waterCutPerItem };
		}

		/// <summary>
		/// Return MainCode item for vcorr for factors.
		/// </summary>
		/// <param name="operation">target operation.</param>
		/// <returns><see cref="VcorrMainCodeItem" />.</returns>
		protected override MainCodeItem GetVcorrMainCodeForFactors(DataMatchingOperation operation)
		{
			if (!operation.VerticalFrictionFactor.IsEnabled && !operation.VerticalHoldupFactor.IsEnabled)
			{
				return null;
			}

			var item = new VcorrMainCodeItem();
			if (operation.VerticalFrictionFactor.IsEnabled)
			{
				item.AppendFfactor("Calculated");
			}

			if (operation.VerticalHoldupFactor.IsEnabled)
			{
				item.AppendHfactor("Calculated");
			}

			return item;
		}

		/// <summary>
		/// Creates PushMainCodeItem for search Data.
		/// </summary>
		/// <param name="operation">target operation.</param>
		/// <param name="objectType">object type to push.</param>
		/// <param name="property">property name to push.</param>
		/// <param name="mainCodeLabelSuffix">Label suffix.</param>
		/// <returns><see cref="PushMainCodeItem" />.</returns>
		private static PushMainCodeLineItem GetPushMainCodeItem(DataMatchingOperation operation, string objectType, string property, string mainCodeLabelSuffix = "")
		{
			var pushItem = new PushMainCodeLineItem();
			pushItem.AppendMaincode(objectType);
			pushItem.AppendLabel($"Data-{operation.CalcVariable.BaseObject.Name} {mainCodeLabelSuffix}");
			pushItem.AppendText($"{property} {Helper.GetEngineDisplaySymbol(operation.CalcVariable.UnitMeasurementName)}");

			return pushItem;
		}

		/// <summary>
		/// Checks whether the well or flowline measured data holds any value.
		/// </summary>
		/// <param name="operation">target operation.</param>
		/// <param name="valueFunc">selects the measured value of a data point.</param>
		/// <returns>true when at least one measured value is present.</returns>
		private static bool HasAnyValue(DataMatchingOperation operation, Func<MeasuredDataPoint, double> valueFunc)
		{
			return (operation.HasWell(null) && operation.WellLevelMeasuredData.Any(x => !double.IsNaN(valueFunc(x))))
				|| (operation.HasFlowline(null) && operation.FlowlineMeasuredData.Any(x => !double.IsNaN(valueFunc(x))));
		}

		/// <summary>
		/// get MinMaxPair.
		/// </summary>
		/// <param name="cv">target CalculationVariable.</param>
		/// <returns><see cref="MinMaxPair" />.</returns>
		private MinMaxPair GetMinMaxPair(CalculationVariable cv)
		{
			return new MinMaxPair { Min = cv.MinValue, Max = cv.MaxValue };
		}
	}
}
