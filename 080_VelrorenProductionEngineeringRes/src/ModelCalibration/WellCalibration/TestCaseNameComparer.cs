/*
 * Orders well calibration test names so that normalized items sort after the others and the
 * remaining names sort by an embedded date. The first ddMMMyy token in a name is rewritten as
 * yyyyMMdd, which lets a case-insensitive string comparison follow calendar order. The non-generic
 * Compare casts both arguments and delegates to the typed one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration
{
    public class TestCaseNameComparer : IComparer<IWellCalibrationTestName>, IComparer
    {
        public int Compare(IWellCalibrationTestName item1, IWellCalibrationTestName item2)
        {
			// Either argument being null makes the pair compare as equal.
			if (item1 == null || item2 == null)
			{
				return 0;
			}
            // item1 is checked first, so when both items are normalized the result is 1.
            if (item1.IsNormalized)
            {
                return 1;
            }
            if (item2.IsNormalized)
            {
                return -1;
            }
            var name1 = item1.ResultTestName;
            var name2 = item2.ResultTestName;
            var n1 = GetDateString(name1);
            var n2 = GetDateString(name2);
            // For example, "Test 05Mar21" becomes "Test 20210305" and "Test 12Jan22" becomes "Test
            // 20220112", so the 2021 test sorts first.
            return string.Compare(n1, n2, System.StringComparison.InvariantCultureIgnoreCase);
        }

        private static string GetDateString(string name)
        {
            // Word boundaries are required, so a token glued to letters, as in "A05Mar21", does
            // not match; only the first match is used.
            var match = SafeRegex.Match(name, @"\b\d{2}[A-Za-z]{3}\d{2}\b", RegexOptions.None);
            if (match.Success)
            {
                var dateString = match.Value;
                // A token that matches the pattern but is no real date, for example 45Xyz21, is
                // left as it is.
                DateTime digitalDate;
                if (!DateTime.TryParseExact(dateString, "ddMMMyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out digitalDate))
                {
                    return name;
                }
                string s = digitalDate.ToString("yyyyMMdd");
                // Every occurrence of the matched token in the name is replaced, not only the
                // first.
                return name.Replace(dateString, s);
            }
            return name;
        }
		public int Compare(object x, object y)
		{
			// Arguments that are not IWellCalibrationTestName become null and therefore compare as
			// equal.
			return this.Compare(x as IWellCalibrationTestName, y as IWellCalibrationTestName);
		}
    }
}
