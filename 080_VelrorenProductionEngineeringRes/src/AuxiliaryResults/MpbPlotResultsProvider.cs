using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Media;

using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Units;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
	using Model.StandardDomain;

	/// <summary>
	/// Respresents a consumer of the results from a mpb plot file.
	/// </summary>
	public class MpbPlotResultsProvider
	{
		/// <summary>
		/// Gets the mpb results, given a <see cref="PlotParser"/> instance.
		/// </summary>
		/// <param name="parser">The plot parser holding the series.</param>
		/// <returns>An instance of <see cref="IMpbPumpPerformanceResult"/>.</returns>
		public IMpbPumpPerformanceResult GetResults(PlotParser parser)
		{
			var results = new MpbPumpPerformanceResult();
			// Each entry of parser.Series is one pump line made of several series; a line is a
			// boundary or a speed line, never both.
			foreach (var seriesClasses in parser.Series)
			{
				var r = new MpbPumpLineResult(seriesClasses);
				if (r.IsBoundaryLine)
				{
					results.Boundaries.Add(r);
				}
				else
				{
					results.Lines.Add(r);
				}
			}

			return results;
		}
	}

	/// <summary>
	/// Represents a line result in a pump curves plot.
	/// </summary>
	public class MpbPumpLineResult
	{
		/// <summary>
		/// Gets the Flowrates.
		/// </summary>
		public double[] Flowrates { get; private set; }

		/// <summary>
		/// Gets the DifferentialPressures.
		/// </summary>
		public double[] DifferentialPressures { get; private set; }

		/// <summary>
		/// Gets the Powers.
		/// </summary>
		public double[] Powers { get; private set; }

		/// <summary>
		/// Gets the Speeds.
		/// </summary>
		public double[] Speeds { get; private set; }

		/// <summary>
		/// Gets the Label.
		/// </summary>
		public string Label { get; private set; }

		/// <summary>
		/// Gets the label value.
		/// </summary>
		public double LabelValue { get; private set; }

		/// <summary>
		/// Gets the Flowrate measurement.
		/// </summary>
		public string FlowrateMeasurement { get; set; }

		/// <summary>
		/// Gets the Power measurement.
		/// </summary>
		public string PowerMeasurement { get; private set; }

		/// <summary>
		/// Gets the Speed Measurement.
		/// </summary>
		public string SpeedMeasurement { get; private set; }

		/// <summary>
		/// Gets the Differential Pressure measurement.
		/// </summary>
		public string DifferentialPressureMeasurement { get; private set; }

		/// <summary>
		/// Gets the Flowrate title.
		/// </summary>
		public string FlowrateTitle { get; private set; }

		/// <summary>
		/// Gets the Power title.
		/// </summary>
		public string PowerTitle { get; private set; }

		/// <summary>
		/// Gets the Speed title.
		/// </summary>
		public string SpeedTitle { get; private set; }

		/// <summary>
		/// Gets the Differential Pressure title.
		/// </summary>
		public string DifferentialPressureTitle { get; private set; }

		/// <summary>
		/// Gets the IsBoundaryLine flag.
		/// </summary>
		public bool IsBoundaryLine { get; set; }

		/// <summary>
		/// Gets the measurement of the label's unit.
		/// </summary>
		public string LabelUnitMeaurement { get; set; }

		/// <summary>
		/// Gets the Style of the series.
		/// </summary>
		public AuxilarySeriesStyle SeriesStyles { get; private set; }

		/// <summary>
		/// Returns a title without any unit definitions. <br />
		/// <example>"Volt (Vdc)" will return "Volt" </example>
		/// </summary>
		/// <param name="title">The uncleansed title string.</param>
		/// <returns>The cleansed title.</returns>
		private string GetTitle(string title)
		{
			// Cuts at the first opening bracket, so "Volt (Vdc)" becomes "Volt". An index of 0 is
			// not cut, so a title starting with "(" is only trimmed.
			var index = title.IndexOf("(", StringComparison.Ordinal);
			if (index > 0)
			{
				title = title.Substring(0, index);
			}

			return title.Trim();
		}

		private AuxilarySeriesStyle GetSeriesStyles(SeriesClass series)
		{
			var style = new AuxilarySeriesStyle();

			// The plot file stores the colour as an HTML colour string; it is converted from
			// System.Drawing to the WPF colour type the chart uses.
			var color = ColorTranslator.FromHtml(series.Color);
			style.Color = System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
			style.MarkerFormat = series.MarkerType;

			// Series drawn with both markers and lines, or with neither, are kept out of the
			// legend.
			style.HideInLegend = series.MarkerType == MarkerFormatEnum.Both || series.MarkerType == MarkerFormatEnum.None;
			style.StyleType = SeriesStyleType.Line;
			style.LineThickness = 1;
			switch (series.LineType)
			{
				case SeriesClass.LineFormatEnum.Spline:
					style.StyleType = SeriesStyleType.Spline;
					style.PointsVisible = true;
					break;
				case SeriesClass.LineFormatEnum.Line:
					style.StyleType = SeriesStyleType.Line;
					break;
				case SeriesClass.LineFormatEnum.Dashed:
				case SeriesClass.LineFormatEnum.Dotted:
				case SeriesClass.LineFormatEnum.Custom:
					style.StyleType = SeriesStyleType.Dot;
					break;
				// Thick line styles keep the Line style type and only raise the thickness from the
				// default of 1.
				case SeriesClass.LineFormatEnum.ThickLine:
					style.LineThickness = 4;
					break;

				case SeriesClass.LineFormatEnum.VeryThickLine:
					style.LineThickness = 6;
					break;
			}

			style.MarksVisible = series.MarkerType == MarkerFormatEnum.Markers;
			switch (series.SymbolType)
			{
				case SeriesClass.SymbolFormatEnum.None:
					style.PointSize = 0;
					break;
				case SeriesClass.SymbolFormatEnum.Cross:
					style.PointSize = 6;
					break;
				case SeriesClass.SymbolFormatEnum.Ball:
					style.PointSize = 4;
					break;
				case SeriesClass.SymbolFormatEnum.GreaterThan:
					// For this symbol, points stay visible only on splines, keeping the value the
					// Spline case set.
					style.PointsVisible = false;
					if (style.StyleType == SeriesStyleType.Spline)
					{
						style.PointsVisible = true;
					}

					break;
			}

			return style;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MpbPumpLineResult"/> class.
		/// </summary>
		/// <param name="seriesList">The series values.</param>
		public MpbPumpLineResult(IEnumerable<SeriesClass> seriesList)
		{
			// Each line needs series with head ordinals 1 to 4 (flow rate, differential pressure,
			// power, speed); First throws if any is missing, and with duplicates the first match
			// wins.
			var list = seriesList as IList<SeriesClass> ?? seriesList.ToList();
			var head = list.First(s => s.HeadProperties.Ordinal == 1);
			var pressure = list.First(s => s.HeadProperties.Ordinal == 2);
			var power = list.First(s => s.HeadProperties.Ordinal == 3);
			var speed = list.First(s => s.HeadProperties.Ordinal == 4);
			FlowrateMeasurement = PipesimMeasurements.PipesimToOceanMeasurement(head.HeadProperties.UnitClassId);
			PowerMeasurement = PipesimMeasurements.PipesimToOceanMeasurement(power.HeadProperties.UnitClassId);
			// Speed is always treated as a percentage, whatever unit the speed series declares.
			SpeedMeasurement = "Percent";
			DifferentialPressureMeasurement = PipesimMeasurements.PipesimToOceanMeasurement(pressure.HeadProperties.UnitClassId);
			FlowrateTitle = GetTitle(head.HeadProperties.Title);
			PowerTitle = GetTitle(power.HeadProperties.Title);
			SpeedTitle = GetTitle(speed.HeadProperties.Title);
			DifferentialPressureTitle = GetTitle(pressure.HeadProperties.Title);

			// Styling and the label come from the flow rate series only.
			SeriesStyles = GetSeriesStyles(head);
			Flowrates = head.Values.ToArray();
			DifferentialPressures = pressure.Values.ToArray();
			Powers = power.Values.ToArray();
			Speeds = speed.Values.ToArray();
			Label = head.Title.Trim();

			// LabelValue takes the first run of digits in the label, so "Speed 85.5 %" yields 85;
			// with no digits it stays 0.
			var strLabelVal = SafeRegex.Match(Label, @"\d+", RegexOptions.None).Value;
			double val;
			if (double.TryParse(strLabelVal, out val))
			{
				LabelValue = val;
			}

			// A label of only "." marks a boundary line.
			IsBoundaryLine = Label.Trim() == ".";
			LabelUnitMeaurement = "Dimensionless";
			// Percent labels are rewritten for display and the value stored as a fraction: "80%"
			// becomes "Speed = 80 %" with LabelValue 0.8.
			if (Label.Contains("%"))
			{
				Label = Label.Replace("%", "");
				Label = "Speed = " + Label + " %";
				LabelUnitMeaurement = "Percent";
				LabelValue = LabelValue / 100.0d;
			}
			else if (Label.Contains("("))
			{
				// Labels with a unit in brackets take their unit class, and a converted value,
				// from the series that owns that symbol.
				var l = Label;
				GetLabelUnitMeasurement(l, list);
			}
		}

		private void GetLabelUnitMeasurement(string label, IList<SeriesClass> seriesClasses)
		{
			// Takes the text from the last "(" onwards and strips the brackets, so "Speed (rpm)"
			// gives "rpm"; a closing bracket before other text would leave that text in the
			// symbol.
			var lastOpenBracketIndex = label.LastIndexOf("(", StringComparison.InvariantCulture);

			var symb = label.Substring(lastOpenBracketIndex).Trim();
			symb = symb.Replace("(", "");
			symb = symb.Replace(")", "");

			// The first series whose measurement class lists the symbol wins; if none does, the
			// label stays Dimensionless and LabelValue is left unchanged.
			foreach (var s in seriesClasses)
			{
				var measurementClass = PipesimMeasurements.PipesimToOceanMeasurement(s.HeadProperties.UnitClassId);
				var lc = new OceanUnitConverter(measurementClass, 4);
				var symbols = lc.GetSymbols();
				if (symbols.Contains(symb))
				{
					LabelUnitMeaurement = measurementClass;
					// Applies the series' scale before its offset: a value of 10 with Mult 2 and
					// Add 5 becomes 25.
					LabelValue = LabelValue * s.HeadProperties.Mult;
					LabelValue = LabelValue + s.HeadProperties.Add;
					break;
				}
			}
		}
	}

	/// <summary>
	/// A concrete implementation of <see cref="IMpbPumpPerformanceResult"/>
	/// </summary>
	internal class MpbPumpPerformanceResult : IMpbPumpPerformanceResult
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MpbPumpPerformanceResult"/> class.
		/// </summary>
		public MpbPumpPerformanceResult()
		{
			Boundaries = new List<MpbPumpLineResult>();
			Lines = new List<MpbPumpLineResult>();
		}

		/// <summary>
		/// Gets or sets the boundary lines.
		/// </summary>
		public IList<MpbPumpLineResult> Boundaries { get; set; }

		/// <summary>
		/// Gets or sets the normal lines.
		/// </summary>
		public IList<MpbPumpLineResult> Lines { get; set; }
	}
}
