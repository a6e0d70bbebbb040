/*
 * Builds the chart for an auxiliary spot report. CreateChart makes the chart area and keeps it.
 * GetAuxiliarySeries turns parsed plot lines into series; for a positive profile index it also
 * adds the operating point and the full pressure-temperature profile taken from the result
 * profile. SetChartSeries pushes any series list onto a chart, and CreateChart must run before it
 * because it clears shapes on the stored chart area and adds polygons there. The owning view model
 * sets LineThickness and ShowInLegend, and they are applied to line and point series each time
 * SetChartSeries runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.Results.AuxiliaryResults;
namespace Velroren.Production.Engineering.Results.AuxiliaryResults.SpotReport
{
	public class AuxiliaryChartProvider : IAuxiliaryChartProvider
	{
		private const int DefaultXAxisMaximumOffset = 40;

		private const int DefaultYAxisMaximumOffset = 20;

		private readonly IAuxiliaryReportObject reportObject;

		private readonly ResultProfile resultProfile;

		private readonly int profileIndex;

		private readonly IUnitServiceSettings unitServiceSettings;

		/// <summary>
		/// Chart area made by the last CreateChart call. SetChartSeries clears and adds shapes here
		/// even when it is given a different chart to add series to.
		/// </summary>
		private ChartAreaDefinition _chartDefinition;

		/// <summary>
		/// When positive, this replaces the style thickness of every non-area series in
		/// SetChartSeries; zero or less keeps each style's own value.
		/// </summary>
		public double LineThickness
		{
			get;
			set;
		}

		/// <summary>
		/// When false, every non-area series is hidden from the legend; when true, only series
		/// whose style title is not null are shown.
		/// </summary>
		public bool ShowInLegend
		{
			get;
			set;
		}

		public AuxiliaryChartProvider(IUnitServiceSettings unitServiceSettings, ResultProfile resultProfile, IAuxiliaryReportObject reportObject, int index)
		{
			this.unitServiceSettings = unitServiceSettings;
			this.resultProfile = resultProfile;
			this.reportObject = reportObject;
			profileIndex = index;
		}

		/// <summary>
		/// Makes a new chart area each call with fixed axis offsets, colors taken from each series'
		/// style definition, and a read-only update check that always returns false. It stores the
		/// area for SetChartSeries before returning it.
		/// </summary>
		public ChartAreaDefinition CreateChart()
		{
			ChartAreaDefinition chartAreaDefinition = new ChartAreaDefinition
			{
				AddRemoveSeriesNotAllowed = true
			};
			chartAreaDefinition.Legend.IsVisibleBasedOnSeriesCount = false;
			chartAreaDefinition.SeriesColorBy = SeriesColorBy.ColorDefinition;
			chartAreaDefinition.PrimaryAxis.MaximumOffset = 40.0;
			chartAreaDefinition.SecondaryAxis.MaximumOffset = 20.0;
			chartAreaDefinition.Title = GetChatTitle();
			chartAreaDefinition.UpdateReadOnlyAction = (() => false);
			_chartDefinition = chartAreaDefinition;
			return chartAreaDefinition;
		}

		private string GetChatTitle()
		{
			// For a report named R and case C the title is "R ", a line break, then "Case: C".
			return reportObject.Name + " " + Environment.NewLine + "Case: " + resultProfile.Name;
		}

		/// <summary>
		/// Each parsed line becomes one series with its own style and label and a single
		/// dimensionless condition. With a profile index above zero and at least one line, two more
		/// series follow, the operating point and then the PT profile, both reusing the first
		/// line's axis names and units. Index 0 or the default -1 yields only the parsed lines, and
		/// an empty parse yields an empty list.
		/// </summary>
		public IEnumerable<AuxiliarySeries> GetAuxiliarySeries(PlotParser parser)
		{
			AuxiliaryChartResultsProvider auxiliaryChartResultsProvider = new AuxiliaryChartResultsProvider(parser);
			List<AuxiliarySeries> list = new List<AuxiliarySeries>();
			foreach (AuxiliaryChartResult line in auxiliaryChartResultsProvider.Lines)
			{
				list.Add(ConstructSeriesWithSingleOperatingCondition(line, line.SeriesStyles, line.Label, "Dimensionless"));
			}
			if (profileIndex > 0 && list.Count > 0)
			{
				string xParameterDisplayName = list.First().XData.Parameter.Name;
				string yParameterDisplayName = list.First().YData.Parameter.Name;
				string xUnitMeasurement = list.First().XData.Parameter.UnitMeasurement;
				string yUnitMeasurement = list.First().YData.Parameter.UnitMeasurement;
				// These two series put temperature on X and pressure on Y under the first parsed
				// line's axis titles and units.
				list.Add(ConstructPtOnSpotReport(xParameterDisplayName, yParameterDisplayName, xUnitMeasurement, yUnitMeasurement));
				list.Add(ConstructPtProfileSeries(xParameterDisplayName, yParameterDisplayName, xUnitMeasurement, yUnitMeasurement));
			}
			return list;
		}

		/// <summary>
		/// Placeholder shown while the real series load: one annotation-styled series with no
		/// values, whose two axes both use the flow rate name. It is a lazy iterator, so every
		/// enumeration yields a new series object.
		/// </summary>
		public IEnumerable<AuxiliarySeries> GetSkeletonSeries()
		{
			yield return new AuxiliarySeries
			{
				XData = new NumericParameterData(new Parameter(Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.Flowrate, "Flow_Velocity")),
				YData = new NumericParameterData(new Parameter(Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.Flowrate, "Flow_Velocity")),
				SeriesStyle = MultiphaseBoosterPerfSeriesStyles.AnnotationStyle
			};
		}

		/// <summary>
		/// Replaces all series on chart with seriesData and rebuilds the area shapes on the stored
		/// chart area. Area series become filled polygons; every other series gets its style copied
		/// onto its definition. Each input series receives its SeriesDefinition, which the view
		/// model later uses to retitle it.
		/// </summary>
		public void SetChartSeries(ChartAreaDefinition chart, IEnumerable<AuxiliarySeries> seriesData)
		{
			chart.ClearAllSeries();
			_chartDefinition.ClearShapes();
			// All series are added through one handler scope that is disposed after the loop, and
			// each series' property changes are batched by SuspendPropertyChangedUpdate.
			using (IAddSeries addSeriesHandler = chart.AddSeriesHandler)
			{
				foreach (AuxiliarySeries series in seriesData)
				{
					SeriesDefinition seriesDefinition = addSeriesHandler.AddSeries(series.XData, series.YData, series.SeriesStyle.StyleType);
					using (seriesDefinition.SuspendPropertyChangedUpdate())
					{
						if (series.SeriesStyle.ChartType == ChartTypeEnum.Area)
						{
							List<double> xValues = series.XData.ToList();
							List<double> yValues = series.YData.ToList();
							// A closing NaN pair is dropped so the polygon gets only real
							// vertices: X {1,2,NaN} with Y {5,6,NaN} becomes {1,2} and {5,6}. Only
							// the last pair is checked. An area series needs at least one point,
							// because Last throws on an empty list.
							if (xValues.Last().IsNaN() && yValues.Last().IsNaN())
							{
								int index = xValues.Count;
								xValues.RemoveAt(index - 1);
								yValues.RemoveAt(index - 1);
							}
							// The polygon is bound to the stored chart area's primary and
							// secondary axes, not to the axes of the chart passed in.
							Velroren.Production.Engineering.UI.Chart.Shapes.PolygonDefinition item = new Velroren.Production.Engineering.UI.Chart.Shapes.PolygonDefinition(_chartDefinition.PrimaryAxis, _chartDefinition.SecondaryAxis, xValues.ToArray(), yValues.ToArray(), Colors.Black, series.SeriesStyle.Color)
							{
								BeforeDraw = true
							};
							_chartDefinition.AddShape(item);
						}
						else
						{
							seriesDefinition.KeepUndefined = series.SeriesStyle.KeepUndefined;
							// A null style title is shown as an empty name, and it also forces the
							// series out of the legend below.
							seriesDefinition.Title = (series.SeriesStyle.Title ?? "");
							seriesDefinition.DisplayName = seriesDefinition.Title;
							seriesDefinition.PointsVisible = series.SeriesStyle.PointsVisible;
							seriesDefinition.PointSize = series.SeriesStyle.PointSize;
							// Example: with LineThickness 3 every series draws 3 wide; with 0, a
							// style thickness of 2 is kept.
							seriesDefinition.LineThickness = ((LineThickness > 0.0) ? LineThickness : series.SeriesStyle.LineThickness);
							seriesDefinition.LineColor = series.SeriesStyle.Color;
							seriesDefinition.HideInSpreadSheet = series.SeriesStyle.HideInSpreadSheet;
							seriesDefinition.HideInLegend = !ShowInLegend;
							if (series.SeriesStyle.Title == null)
							{
								seriesDefinition.HideInLegend = true;
							}
							// Point-type series color their points with the line color.
							if (series.SeriesStyle.StyleType == SeriesStyleType.Point)
							{
								seriesDefinition.UseLineColorForPointColor = true;
							}
							seriesDefinition.PointStyle = series.SeriesStyle.PointStyle;
							// Marks are switched on, with star style, only when the style asks for
							// them; otherwise the definition's mark settings are left as they are.
							if (series.SeriesStyle.MarksVisible)
							{
								seriesDefinition.MarkStyle = SeriesMarkStyle.Star;
								seriesDefinition.MarksVisible = true;
							}
						}
						series.SeriesDefinition = seriesDefinition;
						// Area and non-area series alike set a Y minimum offset of 10, and one
						// style flag makes both axes logarithmic or both linear. Each series
						// writes these axis settings in turn.
						seriesDefinition.YAxis.MinimumOffset = 10.0;
						seriesDefinition.XAxis.IsLogarithmic = series.SeriesStyle.IsLogarithmic;
						seriesDefinition.YAxis.IsLogarithmic = series.SeriesStyle.IsLogarithmic;
					}
				}
			}
		}

		/// <summary>
		/// Copies a parsed line's X and Y values, axis titles and units into a new series. The
		/// series uses the given style and label, and gets one condition with an empty key, value 0
		/// and the given unit.
		/// </summary>
		private static AuxiliarySeries ConstructSeriesWithSingleOperatingCondition(AuxiliaryChartResult lineResult, AuxilarySeriesStyle style, string titleTemplate, string operationCondtionUnitMeasurement)
		{
			NumericParameterData numericParameterData = new NumericParameterData(new Parameter(lineResult.XAxisTitle, lineResult.XAxisMeasurement));
			numericParameterData.AddRange(lineResult.XValues);
			NumericParameterData numericParameterData2 = new NumericParameterData(new Parameter(lineResult.YAxisTitle, lineResult.YAxisMeasurement));
			numericParameterData2.AddRange(lineResult.YValues);
			AuxiliarySeries auxiliarySeries = new AuxiliarySeries
			{
				XData = numericParameterData,
				YData = numericParameterData2,
				TitleTemplate = titleTemplate,
				SeriesStyle = style
			};
			auxiliarySeries.Conditions.Add(new SeriesCondition
			{
				Key = "",
				Measurement = operationCondtionUnitMeasurement,
				Value = 0.0,
				IsEngineUnit = false,
				ValueForamt = ValueForamts.NoDecimal
			});
			return auxiliarySeries;
		}

		/// <summary>
		/// Wraps the variable's value at profileIndex in a one-element list, which gives a single
		/// chart point.
		/// </summary>
		private IList<double> GetSingleValue(Velroren.Production.Engineering.Model.Infrastructure.IOutputVariable varibale)
		{
			return new List<double>
			{
				resultProfile.GetValueAt(varibale.VariableKey, profileIndex)
			};
		}

		/// <summary>
		/// A single green scatter point at the profile index, temperature on X and pressure on Y,
		/// titled "Operating point".
		/// </summary>
		private AuxiliarySeries ConstructPtOnSpotReport(string xTitle, string yTitle, string xMeasurement, string yMeasurement)
		{
			IList<double> singleValue = GetSingleValue(OutputVariables.Temperature);
			IList<double> singleValue2 = GetSingleValue(OutputVariables.Pressure);
			NumericParameterData numericParameterData = new NumericParameterData(new Parameter(xTitle, xMeasurement));
			numericParameterData.AddRange(singleValue);
			NumericParameterData numericParameterData2 = new NumericParameterData(new Parameter(yTitle, yMeasurement));
			numericParameterData2.AddRange(singleValue2);
			AuxilarySeriesStyle style = new AuxilarySeriesStyle
			{
				Color = Color.FromRgb(54, 134, 50),
				PointSize = 5.0,
				PointStyle = SeriesPointStyle.Scatter,
				StyleType = SeriesStyleType.Point,
				PointsVisible = true,
				Title = "Operating point"
			};
			AuxiliarySeries auxiliarySeries = new AuxiliarySeries
			{
				XData = numericParameterData,
				YData = numericParameterData2,
				TitleTemplate = "Operating point",
				SeriesStyle = style
			};
			auxiliarySeries.Conditions.Add(new SeriesCondition
			{
				Key = "",
				Measurement = "Temperature",
				Value = 0.0,
				IsEngineUnit = false,
				ValueForamt = ValueForamts.NoDecimal
			});
			return auxiliarySeries;
		}

		/// <summary>
		/// Reads the whole array stored for the variable and keeps only its double elements;
		/// entries of any other type, and nulls, are skipped rather than converted.
		/// </summary>
		private IEnumerable<double> GetProfileValues(Velroren.Production.Engineering.Model.Infrastructure.IOutputVariable varibale)
		{
			Array array = resultProfile[varibale.VariableKey];
			return Enumerable.OfType<double>(array);
		}

		private AuxiliarySeries ConstructPtProfileSeries(string xTitle, string yTitle, string xMeasurement, string yMeasurement)
		{
			IEnumerable<double> profileValues = GetProfileValues(OutputVariables.Temperature);
			IEnumerable<double> profileValues2 = GetProfileValues(OutputVariables.Pressure);
			NumericParameterData numericParameterData = new NumericParameterData(new Parameter(xTitle, xMeasurement));
			numericParameterData.AddRange(profileValues);
			NumericParameterData numericParameterData2 = new NumericParameterData(new Parameter(yTitle, yMeasurement));
			numericParameterData2.AddRange(profileValues2);
			AuxilarySeriesStyle style = new AuxilarySeriesStyle
			{
				Color = Colors.Black,
				PointSize = 1.0,
				StyleType = SeriesStyleType.Line,
				PointsVisible = false,
				MarksVisible = false,
				LineThickness = 2.0,
				Title = "PT profile"
			};
			AuxiliarySeries auxiliarySeries = new AuxiliarySeries
			{
				XData = numericParameterData,
				YData = numericParameterData2,
				TitleTemplate = "PT profile",
				SeriesStyle = style
			};
			auxiliarySeries.Conditions.Add(new SeriesCondition
			{
				Key = "",
				Measurement = "Temperature",
				Value = 0.0,
				IsEngineUnit = false,
				ValueForamt = ValueForamts.NoDecimal
			});
			return auxiliarySeries;
		}
	}
}
