/*
 * Builds chart axis labels and default variable names. Units are appended in parentheses only when
 * they are non-blank, and the key parts and variable name are joined with slashes.
 */
using System.Linq;

using NORVOTOR.Data.Display;

namespace NORVOTOR.Data.Reporting
{
	public static class IChartExtensions
	{
		public static string GetXAxisLabelWithUnits(this IChartVariable var, string units)
		{
			if (string.IsNullOrWhiteSpace(units)) { return var.FullName; }
			return string.Format("{0} ({1})", var.FullName, units);
		}

		public static string GetYAxisLabelWithUnits(this IChartVariable var, string units)
		{
			var prop = var.PropertyType;
			var hasUnits = !string.IsNullOrWhiteSpace(units);
			// A null, ExtraData or Unknown property type is replaced: by Dimensionless when units
			// are blank, otherwise by the type that matches the units.
			if (prop == null || PropertyTypes.ExtraData == prop || PropertyTypes.Unknown == prop)
			{
				if (!hasUnits) { prop = PropertyTypes.Dimensionless; }
				else { prop = PropertyType.FindTypeByUnits(units, false); }
			}
			if (!hasUnits) { return prop.DisplayName; }
			return string.Format("{0} ({1})", prop.DisplayName, units);
		}

		public static string KeyToString(this IChartVariable var)
		{
			string allKeys = string.Empty;
			if (var.Key != null && var.Key.Count > 0)
			{
				// Example: key parts A and B give "A/B"; with Name T, GetDefaultFullName returns
				// "A/B/T".
				allKeys = var.Key.Aggregate((accum, item) => accum + "/" + item);
			}
			return allKeys;
		}

		public static string GetDefaultFullName(this IChartVariable var)
		{
			string name = var.KeyToString();
			if (!string.IsNullOrWhiteSpace(var.Name))
			{
				if (!string.IsNullOrWhiteSpace(name)) { name += "/"; }
				name += var.Name;
			}
			return name;
		}
	}
}
