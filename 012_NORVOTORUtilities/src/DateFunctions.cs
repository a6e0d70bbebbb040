using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;

namespace NORVOTOR.Utilities
{
	/// <summary>
	/// Collection of helper functions for converting between date types
	/// </summary>
	public static class DateFunctions
	{
		#region Predicates and serialization

		/// <summary>
		/// Predicate for determining if a given DateTime value is empty (MinValue)
		/// </summary>
		/// <param name="dt">DateTime value to check</param>
		/// <returns>True if value is MinValue or MaxValue, false otherwise</returns>
		public static bool IsEmpty(this DateTime dt)
		{
			// Only values strictly between MinValue and MaxValue count as set; both extremes are
			// treated as empty.
			if (dt > DateTime.MinValue && dt < DateTime.MaxValue)
				return false;

			return true;
		}

		/// <summary>
		/// Get the display string for a timestamp in DD-MMM-YYYY HH:MM:SS where MMM is a 3-char month name
		/// </summary>
		/// <param name="dt">DateTime instance to format</param>
		/// <returns>Output string</returns>
		public static string GetDateString(this DateTime dt)
		{
			// MMM uses the current culture's abbreviated month names, so the output varies by
			// culture. HH is a 24-hour clock.
			return dt.ToString("dd-MMM-yyyy HH:mm:ss");
		}

		/// <summary>
		/// Given a timestamp, convert to an ODBC canonical string (yyyy-mm-dd hh:mi:ss)
		/// </summary>
		/// <param name="dt">DateTime instance to format</param>
		/// <returns>Output string</returns>
		public static string GetODBCCanonical(this DateTime dt)
		{
			// Fields run from year down to second, so strings in this format sort in time order.
			return dt.ToString("yyyy-MM-dd HH:mm:ss");
		}

		/// <summary>
		/// Initalizes a timestamp value suitable for passing to message debug logs
		/// </summary>
		/// <returns>A timestamp string</returns>
		public static string GetLogTimeStamp()
		{
			// Local time with six fractional digits, i.e. microsecond resolution.
			return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffffff");
		}

		/// <summary>
		/// Create a new DateTime from the supplied object, returning a flag indicating success
		/// </summary>
		/// <remarks>
		/// The object will usually be of type DateTime or double, but the implementation will
		/// also attempt to parse any other type as a date. For doubles, we account for the case
		/// where minValue and maxValue are indicated with 0.0 and gt maxValue in VFP respectively.
		/// </remarks>
		/// <param name="timeStampO">An object that could represent a DateTime value</param>
		/// <param name="timeStamp">If successful, the extracted DateTime value, otherwise DateTime.MinValue</param>
		/// <returns>True if successful, false otherwise</returns>
		public static bool GetDateTime(object timeStampO, out DateTime timeStamp)
		{
			// FromOADate and the fallback parse can throw on bad input. Any exception drops to the
			// failure result below instead of escaping.
			try
			{
				if (null != timeStampO)
				{
					if (timeStampO is DateTime)
					{
						timeStamp = (DateTime)timeStampO;
						return true;
					}

					// The double is an OLE Automation date. Zero marks an empty date, and anything
					// at or above the threshold is clamped to MaxValue before FromOADate is
					// called.
					if (timeStampO is double)
					{
						double tmpDouble = (double)timeStampO;
						if (0.0 == tmpDouble)
							timeStamp = DateTime.MinValue;
						else if (tmpDouble >= 2958465.99999999)
							timeStamp = DateTime.MaxValue;
						else
							timeStamp = DateTime.FromOADate(tmpDouble);

						return true;
					}

					// Default to the operating system
					if (DateTime.TryParse(timeStampO.ToString(), out timeStamp))
						return true;
				}
			}
			catch
			{
				// Just don't crash
			}

			// Reached for null input, an unparseable string or a caught exception. The out value
			// is always MinValue here.
			timeStamp = DateTime.MinValue;
			return false;
		}

		/// <summary>
		/// Create a nullable DateTime from the supplied object, returning a flag indicating success
		/// </summary>
		/// <param name="timeStampO">An object that could represent a DateTime value</param>
		/// <param name="timeStamp">If successful, the extracted DateTime value, otherwise null</param>
		/// <returns>True if successful, false otherwise</returns>
		public static bool GetDateTime(object timeStampO, out DateTime? timeStamp)
		{
			// Null only on failure. A double 0.0 still succeeds and yields a non-null MinValue.
			timeStamp = null;

			DateTime dateTime;
			if (GetDateTime(timeStampO, out dateTime))
			{
				timeStamp = dateTime;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Specifies a determined <see cref="System.DateTimeKind"/> unless it's already specified.
		/// </summary>
		/// <param name="source">The source <see cref="DateTime"/> to be operated on.</param>
		/// <param name="kind">A <see cref="DateTimeKind"/> to be used when kind of source it unspecified.</param>
		/// <returns>Source with the specified kind if the kind was missing, source otherwise.</returns>
		/// <remarks>In most cases, <see cref="MakeLocalIfUnspecified"/> or <see cref="MakeUtcIfUnspecified"/>
		/// should be simpler and clearer alternative.</remarks>
		public static DateTime SetKindIfUnspecified(this DateTime source, DateTimeKind kind)
		{
			// Local and Utc values come back untouched, even when they differ from the requested
			// kind.
			if (DateTimeKind.Unspecified == source.Kind)
			{
				// SpecifyKind doesn't convert the time according to timezone,
				// it only marks the existing value with the given kind.
				return DateTime.SpecifyKind(source, kind);
			}

			return source;
		}

		/// <summary>
		/// Specifies <see cref="DateTimeKind.Local"/> unless it's already specified.
		/// </summary>
		/// <param name="source">The source <see cref="DateTime"/> to be operated on.</param>
		/// <returns>Source with the specified kind if the kind was missing, source otherwise.</returns>
		/// <seealso cref="DateFunctions.MakeUtcIfUnspecified"/>
		public static DateTime MakeLocalIfUnspecified(this DateTime source)
		{
			return source.SetKindIfUnspecified(DateTimeKind.Local);
		}

		/// <summary>
		/// Specifies <see cref="DateTimeKind.Utc"/> unless it's already specified.
		/// </summary>
		/// <param name="source">The source <see cref="DateTime"/> to be operated on.</param>
		/// <returns>Source with the specified kind if the kind was missing, source otherwise.</returns>
		/// <seealso cref="DateFunctions.MakeLocalIfUnspecified"/>
		public static DateTime MakeUtcIfUnspecified(this DateTime source)
		{
			return source.SetKindIfUnspecified(DateTimeKind.Utc);
		}

		/// <summary>
		/// Checks whether two <see cref="DateTime"/> instances represent same calendar day.
		/// </summary>
		/// <param name="source">The source <see cref="DateTime"/> to be operated on.</param>
		/// <param name="dateTime">The other <see cref="DateTime"/> instance to be compared to.</param>
		/// <returns>True if the instances represent same calendar day, false otherwise.</returns>
		/// <remarks>Both instances need to have the same Kind,
		/// due to days changing due to timezone offset.</remarks>
		/// <exception cref="ArgumentException">Instances with different Kind are passed in.</exception>
		public static bool IsDayEquivalentTo(this DateTime source, DateTime dateTime)
		{
			// Only Kind is checked; no time zone conversion happens. Two Unspecified values always
			// pass this check.
			if (source.Kind != dateTime.Kind)
				throw new ArgumentException("In order to compare days, both timestamps must have same Kind");

			return source.Year == dateTime.Year
				&& source.Month == dateTime.Month
				&& source.Day == dateTime.Day;
		}

		/// <summary>
		/// Acts on a DateTime value based on a delta specification
		/// </summary>
		/// <param name="baseTime">The reference time</param>
		/// <param name="deltaString">A string in the form "+/-nnnn.nnY|M|W|D|h|m|s" where the suffix represents years|months|weeks|days|hr|min|seconds</param>
		/// <returns>The adjusted time value</returns>
		public static DateTime ApplyDelta(this DateTime baseTime, string deltaString)
		{
			if (string.IsNullOrWhiteSpace(deltaString))
				return baseTime;

			int deltaLength = deltaString.Length;
			if (0 == deltaLength)
				return baseTime;

			// The first character must be an explicit '+' or '-'.
			bool isNegative = '-' == deltaString[0];
			if (!isNegative && '+' != deltaString[0])
				throw new ArgumentException("Invalid delta time spec: " + deltaString);

			var result = DateTime.MinValue;
			var found = false;
			// Strips the sign and the one-character unit, e.g. "+1.5D" gives "1.5". Years and
			// months need whole numbers, so "+1.5M" fails.
			var deltaInner = deltaString.Substring(1, deltaLength - 2);
			var deltaUnit = deltaString[deltaLength - 1];
			// Case matters only for M/m (months versus minutes) and W, which is uppercase only. Y,
			// D, H and S accept either case.
			if ('Y' == deltaUnit || 'y' == deltaUnit)
			{
				int years;
				if (int.TryParse(deltaInner, out years))
				{
					if (isNegative)
						years = -years;

					result = baseTime.AddYears(years);
					found = true;
				}
			}
			else if ('M' == deltaUnit)
			{
				int months;
				if (int.TryParse(deltaInner, out months))
				{
					if (isNegative)
						months = -months;

					result = baseTime.AddMonths(months);
					found = true;
				}
			}
			else if ('W' == deltaUnit)
			{
				double weeks;
				if (double.TryParse(deltaInner, NumberStyles.Float, CultureInfo.InvariantCulture, out weeks))
				{
					// Weeks are applied as days, e.g. "+2W" adds 14 days.
					double days = weeks * 7;
					if (isNegative)
						days = -days;

					result = baseTime.AddDays(days);
					found = true;
				}
			}
			else if ('D' == deltaUnit || 'd' == deltaUnit)
			{
				double days;
				if (double.TryParse(deltaInner, NumberStyles.Float, CultureInfo.InvariantCulture, out days))
				{
					if (isNegative)
						days = -days;

					result = baseTime.AddDays(days);
					found = true;
				}
			}
			else if ('H' == deltaUnit || 'h' == deltaUnit)
			{
				double hours;
				if (double.TryParse(deltaInner, NumberStyles.Float, CultureInfo.InvariantCulture, out hours))
				{
					if (isNegative)
						hours = -hours;

					result = baseTime.AddHours(hours);
					found = true;
				}
			}
			else if ('m' == deltaUnit)
			{
				double minutes;
				if (double.TryParse(deltaInner, NumberStyles.Float, CultureInfo.InvariantCulture, out minutes))
				{
					if (isNegative)
						minutes = -minutes;

					result = baseTime.AddMinutes(minutes);
					found = true;
				}
			}
			else if ('S' == deltaUnit || 's' == deltaUnit)
			{
				double seconds;
				if (double.TryParse(deltaInner, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				{
					if (isNegative)
						seconds = -seconds;

					result = baseTime.AddSeconds(seconds);
					found = true;
				}
			}

			// Reached for an unknown unit or a number that does not parse.
			if (!found)
				throw new ArgumentException("Invalid delta time spec: " + deltaString);

			return result;
		}

		#endregion //Predicates and serialization


		#region Converters

		/// <summary>
		/// Format a timespan into an English description of its duration
		/// </summary>
		/// <remarks>
		/// Rules are such that if a given duration is GT 1 hour (for instance, greater
		/// than 1.0 hour, not 1 hour and some seconds) then the timespan is expressed
		/// in hours. Otherwise, if the value is GT 1 minute then the timespan is expressed
		/// in minutes, and seconds otherwise. This is meant to be used for relatively short,
		/// human-scale timespans (i.e., on the order of seconds to days).
		/// </remarks>
		/// <param name="timeSpan">Source timespan instance</param>
		/// <returns>Intepreted output string</returns>
		public static string ToVerboseString(this TimeSpan timeSpan)
		{
			double hours = timeSpan.TotalHours;
			double minutes = timeSpan.TotalMinutes;
			double seconds = timeSpan.TotalSeconds;

			// The thresholds are strict, so exactly one hour gives "60.0 minutes" and 90 minutes
			// gives "1.5 hours". Negative spans always fall through to seconds.
			if (hours > 1.0)
				return string.Format("{0:0.0} hours", hours);
			else if (minutes > 1.0)
				return string.Format("{0:0.0} minutes", minutes);
			else
				return string.Format("{0:0.0} seconds", seconds);
		}

		#endregion //Converters

		#region Whidbey support

		public static DateTime? TryGetDate(this string source, DateTimeStyles style = DateTimeStyles.AssumeUniversal)
		{
			DateTime? result = null;
			DateTime temp;

			// Only AssumeUniversal parses with the invariant culture; every other style uses the
			// current thread culture. With AssumeUniversal the parsed value is converted to local
			// time.
			var culture = (style == DateTimeStyles.AssumeUniversal)
				? CultureInfo.InvariantCulture
				: Thread.CurrentThread.CurrentCulture;

			// A null or unparseable source yields null rather than throwing.
			if (DateTime.TryParse(source, culture, style, out temp))
				result = temp;

			return result;
		}

		#endregion //Whidbey support

		#region Pattern formatting

		public static string ToLongDateWithoutWeekday(this DateTime dateTime)
		{
			// The pattern comes from the per-LCID cache in GetLongDateWithoutWeekdayPattern.
			string formatPattern = Thread.CurrentThread.CurrentCulture.GetLongDateWithoutWeekdayPattern();
			return dateTime.ToString(formatPattern);
		}

		public static string ToUnambiguousShortDateString(this DateTime dateTime, string timePattern = null)
		{
			var datePattern = Thread.CurrentThread.CurrentCulture.GetUnambiguousShortDatePattern();
			var builder = new StringBuilder(dateTime.ToString(datePattern));

			// A time part is appended, after a single space, only when a pattern is given.
			if (!string.IsNullOrEmpty(timePattern))
			{
				builder.Append(' ');
				builder.Append(dateTime.ToString(timePattern));
			}

			return builder.ToString();
		}

		/// <summary>
		/// Returns <see cref="DateTimeFormatInfo.ShortDatePattern"/>
		/// with short month name
		/// </summary>
		/// <param name="culture"></param>
		/// <returns></returns>
		public static string GetUnambiguousShortDatePattern(this CultureInfo culture)
		{
			var pattern = culture.DateTimeFormat.ShortDatePattern;
			const string abbreviatedMonthPlaceholder = "MMM";
			const string longDayPlaceholder = "dd";

			// Contains also matches MMMM, so a full-month short pattern is returned as is.
			if (pattern.Contains(abbreviatedMonthPlaceholder))
				return pattern;

			// find a suitable candidate pattern with abbreviated month.
			var candidatePatternCandidates = culture.DateTimeFormat
				.GetAllDateTimePatterns('d')
				.Where(p => p.Contains(abbreviatedMonthPlaceholder)).ToArray();

			string patternCandidate = null;

			// Keeps two-digit days when the culture's short pattern uses them.
			if (pattern.Contains(longDayPlaceholder))
			{
				patternCandidate = candidatePatternCandidates
					.FirstOrDefault(p => p.Contains(longDayPlaceholder));
			}

			if (string.IsNullOrEmpty(patternCandidate))
			{
				// just take the first one if no better was found
				patternCandidate = candidatePatternCandidates.FirstOrDefault();
			}

			// If no abbreviated-month pattern exists, the culture's original short pattern is
			// returned, possibly all numeric.
			if (!string.IsNullOrWhiteSpace(patternCandidate))
			{
				pattern = patternCandidate;

				// For English, any found candidate is replaced by the fixed pattern, regardless of
				// which candidate was chosen.
				if (culture.TwoLetterISOLanguageName == "en")
				{
					// Formatter surprisingly outputs full day names with patterns with single-char day names:
					// e.g. .ToString("d ddd") => "9 Sunday". For English, a fixed day-month-year pattern is used instead.
					// It's unclear if the same happens with other cultures, so this temp fix is executed only for English.
					pattern = "d MMM yyyy";
				}
			}

			return pattern;
		}

		private static object _mapLock = new object();
		private static Dictionary<int, string> _patternMap;

		/// <summary>
		/// Returns <see cref="DateTimeFormatInfo.LongDatePattern"/> with day name excluded
		/// </summary>
		/// <param name="culture"></param>
		/// <returns></returns>
		public static string GetLongDateWithoutWeekdayPattern(this CultureInfo culture)
		{
			string longDatePattern = null;

			// The lock guards both the lazy creation and all reads and writes of the map.
			lock (_mapLock)
			{
				if (null == _patternMap)
					_patternMap = new Dictionary<int, string>();

				if (_patternMap.TryGetValue(culture.LCID, out longDatePattern))
					return longDatePattern;

				longDatePattern = culture.DateTimeFormat.LongDatePattern;

				var candidatePattern = string.Empty;

				try
				{
					var candidateList = culture
						.DateTimeFormat
						.GetAllDateTimePatterns('D')
						.Where(s => !s.Contains("ddd") // abbreviated weekday
							&& !s.Contains("dddd")) // full weekday
						.ToArray();

					// Picks the longest weekday-free pattern that is a substring of the long
					// pattern. For example, "dddd, MMMM d, yyyy" would yield "MMMM d, yyyy".
					foreach (var candidate in candidateList)
					{
						// choose the longest candidate that is still and embedded substring
						// of the long date pattern in the culture
						if (candidate.Length > candidatePattern.Length && longDatePattern.Contains(candidate))
							candidatePattern = candidate;
					}

					// With no match, the full long pattern is cached, weekday included.
					if (string.IsNullOrEmpty(candidatePattern))
						candidatePattern = longDatePattern; // just fall back to the default

					// An exception before this point leaves nothing cached, so a later call tries
					// again.
					_patternMap.Add(culture.LCID, candidatePattern);

					return candidatePattern;
				}
				catch
				{
					// Give up and keep the default
				}
			}

			// Reached only after an exception. Returns the unfiltered LongDatePattern.
			return longDatePattern;
		}

		#endregion //Pattern formatting
	}
}
