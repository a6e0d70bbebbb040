/*
 * Declares what a curve series exposes beyond selection and highlighting: marker radius and
 * brushes, visibility, an object-typed title and its numeric axes.
 */
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.ChartTypes;
using Velroren.Production.Ofm.Charts.Common;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries
{
	/// <summary>
	/// The OfmLineSeries class interface.
	/// </summary>
	public interface ICurveSeries : ISelectable, IHighlightable
	{
		/// <summary>Gets the uniform radius size.</summary>
		double UniformRadiusSize { get; }

		Brush MarkerBorderBrush { get; set; }

		Brush Brush { get; set; }

		Visibility Visibility { get; set; }

		SolidColorBrush MarkerBrush { get; set; }

		bool IsInteractionActivated { get; }

		object Title { get; }

		/// <summary>
		/// Settable, unlike YAxis, so an existing series can be given a different X axis.
		/// </summary>
		NumericXAxis XAxis { get; set; }

		NumericYAxis YAxis { get; }
	}
}
