/*
 * Turns a line-style string into OfmLineStyleEnum for binding; ConvertBack throws, so it fits
 * one-way bindings only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using OfmLineTypeEnum = Velroren.Production.Ofm.Api.LineType;
using OfmLineStyleEnum = Velroren.Production.Ofm.Charts.Common.Series.OfmLineStyleEnum;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.CustomSeries.Converters
{
	public class OfmSeriesLineTypeConverter : MarkupExtension, IValueConverter
	{
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Null or any non-string value gives Solid.
			if (!(value is string))
			{
				return OfmLineStyleEnum.Solid;
			}

			var lineStyle = (string)value;
			// Exact, case-sensitive "Dash" and "Dot" are matched before any parsing.
			if (lineStyle == "Dash")
			{
				return OfmLineStyleEnum.Dash;
			}
			if (lineStyle == "Dot")
			{
				return OfmLineStyleEnum.Dot;
			}

			// Other strings go through ParseEnum with Solid as its second argument; each listed
			// OfmLineTypeEnum maps to the style of the same name, and any other member falls to
			// Solid.
			switch (lineStyle.ParseEnum(OfmLineTypeEnum.Solid))
			{
				case OfmLineTypeEnum.Solid:
					return OfmLineStyleEnum.Solid;
				case OfmLineTypeEnum.DashDot:
					return OfmLineStyleEnum.DashDot;
				case OfmLineTypeEnum.DashDotDot:
					return OfmLineStyleEnum.DashDotDot;
				case OfmLineTypeEnum.Dash:
					return OfmLineStyleEnum.Dash;
				case OfmLineTypeEnum.Dot:
					return OfmLineStyleEnum.Dot;
				case OfmLineTypeEnum.None:
					return OfmLineStyleEnum.None;
				default:
					return OfmLineStyleEnum.Solid;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
