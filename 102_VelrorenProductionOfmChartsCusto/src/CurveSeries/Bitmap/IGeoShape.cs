/*
 * Declares a keyed marker shape that takes a curve item and an integer radius through Initialize,
 * and reports whether its colour is locked.
 */
#region Using Directives

using System;

using System.Collections.Immutable;


using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
#endregion


namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap
{
	public interface IGeoShape
	{
		string Key { get; }

		bool LockColor { get; }

		bool IsChart { get; }

		/// <summary>
		/// Yields the shape's pixel map for a curve item, using the given border brush.
		/// </summary>
		PixelMap GetPixelMap(ICurveSeriesItem point, SolidColorBrush border);

		void Initialize(ICurveSeriesItem point, Int32 radius);
	}
}
