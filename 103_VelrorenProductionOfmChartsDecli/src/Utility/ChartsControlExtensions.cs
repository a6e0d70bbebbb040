using Infragistics.Controls.Charts;
using Infragistics.Windows.DataPresenter;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.TemplateModels;
using Velroren.Production.Ofm.Common.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Dynamic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Utility
{
	public static class ChartsControlExtensions
	{
		/// <summary>
		/// Extract data from curve data container
		/// </summary>
		public static List<double> ToData(this Dictionary<string, List<double>> curveDictionary, string name)
		{
			// Null, empty or whitespace names give a new empty list instead of a lookup.
			if (string.IsNullOrWhiteSpace(name))
				return new List<double>();

			List<double> data;

			// A found entry is returned as the stored list itself, so changes to it affect the
			// dictionary.
			return curveDictionary.TryGetValue(name, out data) ? data : new List<double>();
		}

		public static ICurveViewModel GetCurve(this Series series)
		{
			var curveSeries = series as CurveSeries;
			if (curveSeries == null)
			{
				var curveContainerSeries = series as CurveContainerSeries;
				// A container series holds several curves, so the one under the current mouse
				// position is picked; the result depends on where the pointer is when this is
				// called.
				curveSeries = curveContainerSeries?.GetSeriesUnderMouse(Mouse.GetPosition(curveContainerSeries), false) as CurveSeries;
			}

			// Falls back to the series' own Tag when no inner curve series is found, so a plain
			// series tagged with a curve view model still resolves.
			return curveSeries == null ? series?.Tag as ICurveViewModel : curveSeries.Tag as ICurveViewModel;
		}

		public static List<FrameworkElement> ToList(this UIElementCollection collection)
		{
			var list = new List<FrameworkElement>();
			foreach (var item in collection)
			{
				// Items that are not FrameworkElements are added as null, so the list keeps the
				// collection's count and order.
				list.Add(item as FrameworkElement);
			}
			return list;
		}

		public static IEnumerable<ForecastParameterRowContainer> ToResults(this ImmutableList<IMultiChartViewModel> charts)
		{
			var result = new List<ForecastParameterRowContainer>();

			foreach (var c in charts)
			{
				foreach (var axis in c.YAxes)
				{
					var vm = axis as IYAxisViewModel;
					if (vm != null)
					{
						foreach (var container in vm.CurveContainers)
						{
							var dcaCurveContainer = container as DcaCurveContainer;
							if (dcaCurveContainer != null && dcaCurveContainer.ContainerType == CurveContainerType.Forecast)
							{
								// Contains uses the row container's equality, so a results object
								// shared by several axes or charts is listed once.
								if (!result.Contains(dcaCurveContainer.DcaSummaryResult.Results))
									result.Add(dcaCurveContainer.DcaSummaryResult.Results);

								// Saved results are only added when the summary reports them,
								// keeping unsaved forecasts to a single row set.
								if (dcaCurveContainer.DcaSummaryResult.HasSavedResult && !result.Contains(dcaCurveContainer.DcaSummaryResult.SavedResults))
								{
									result.Add(dcaCurveContainer.DcaSummaryResult.SavedResults);
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Converts a ForecastTypeOption to a Color.
		/// </summary>
		public static Color ToForecastTypeColor(this ForecastTypeOptions forecastType)
		{
			switch (forecastType)
			{
				case ForecastTypeOptions.Initial:
					return Colors.Black;

				case ForecastTypeOptions.Workover:
					return Colors.Green;

				case ForecastTypeOptions.Recompletion:
					return Colors.Purple;

				case ForecastTypeOptions.NewWellPotential:
					return Colors.SaddleBrown;

				case ForecastTypeOptions.Actual:
					return Colors.Black;

				// Unlisted forecast types share black with Initial and Actual.
				default:
					return Colors.Black;
			}
		}

		/// <summary>
		/// Appends a value to all items
		/// </summary>
		public static List<ScatterSeriesItem> AppendValue(this List<ScatterSeriesItem> curveItems, double value)
		{
			var result = new List<ScatterSeriesItem>();

			if (curveItems == null)
				return result;

			// A NaN offset yields an empty list rather than items whose values all become NaN.
			if (double.IsNaN(value))
				return result;

			foreach (var item in curveItems)
			{
				// Each item is copied before shifting, so the input list is left unchanged; for
				// example a YValue of 10 with value 2.5 gives 12.5.
				ScatterSeriesItem newItem = new ScatterSeriesItem(item) { YValue = item.YValue + value };
				result.Add(newItem);
			}

			return result;
		}


		/// <summary>
		/// Auto resizes all fields of the data grid.
		/// </summary>
		/// <param name="grid"> The grid whose fields are resized. </param> 
		public static void AutoSizeGridFields(this XamDataGrid grid)
		{
			AutoSizeGrid(grid);
		}

		/// <summary>
		/// Auto resizes the fields of every field layout of a data grid, ignoring fields that fail to resize.
		/// </summary>
		/// <param name="grid"> The grid whose fields are resized. </param>
		private static void AutoSizeGrid(XamDataGrid grid)
		{
			foreach (FieldLayout fl in grid.FieldLayouts)
			{
				foreach (Field field in fl.Fields)
				{
					try
					{
						// A field that throws during auto-size is skipped so the remaining fields
						// and layouts are still sized.
						field?.PerformAutoSize();
					}
					catch (Exception) { }
				}
			}
		}

		/// <summary>
		/// Extension method used to set a property on a expando object. This method handles properties that have already been added to the 
		/// target exando object by simply assigning new value to property rather than adding a duplicate property (which is not allowed).
		/// </summary>
		public static void AddProperty(this ExpandoObject expando, string propertyName, object propertyValue)
		{
			// ExpandoObject supports IDictionary so we can extend it like this
			var expandoDict = expando as IDictionary<string, object>;
			if (expandoDict.ContainsKey(propertyName))
				expandoDict[propertyName] = propertyValue;
			else
				expandoDict.Add(propertyName, propertyValue);
		}

		public static string ToForecastName(this DcaCurveContainer container)
		{
			return container?.ForecastCase?.Name ?? string.Empty;
		}

		public static string ToPhaseName(this DcaCurveContainer container)
		{
			return container?.Request?.ForecastPhase?.Name ?? string.Empty;
		}

		public static string ToEntityName(this DcaCurveContainer container)
		{
			if (container?.Request?.Entity == null)
				return string.Empty;

			// A null display name becomes an empty string, matching the other name helpers.
			return DeclineCurvesAnalysis.WorkspaceService.GetEntityDisplayName(container.Request.Entity) ?? string.Empty;
		}
	}
}
