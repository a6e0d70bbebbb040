/*
 * Static helpers shared across the domain model: workspace and transaction access, unique-name
 * generation, null-object checks, XML loading, fluid-coefficient lookups, and tolerance-based
 * double comparison with linear interpolation. Most numeric helpers funnel into the three-argument
 * AlmostEqual or the rounded comparisons, which use Tolerance (1e-5) or NumOfToleranceDigits (5)
 * when no precision is given. Both-NaN is treated as equal in every comparison, while NaN against
 * a number is never equal. The array InterpolateBFromA sorts and picks a bracketing pair of
 * points, then hands them to the five-argument overload, which does the arithmetic.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using System.Xml.Serialization;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public static partial class DataHelper
    {
        /// <summary>
        /// Default number of decimal places for the rounded comparisons; Tolerance is the matching
        /// relative tolerance, 0.1^5 = 1e-5.
        /// </summary>
        public const int NumOfToleranceDigits = 5;
        public const int AlmostZeroToleranceDigits = 15;
        private const int MapToleranceDigits = 9;

        /// <summary>
        /// Returns null rather than throwing when the system is closed, no workspace is open, or
        /// the workspace has no default root, so callers must null-check.
        /// </summary>
        public static Model GetCurrentWorkspaceModel()
        {
            if (NuSystem.State != NuSystemState.Closed)
            {
                IProductionWorkspace currentWorkspace = ProductionWorkspace.CurrentWorkspace;
                if (currentWorkspace != null && currentWorkspace.DefaultWorkspaceRoot != null)
                {
                    return currentWorkspace.DefaultWorkspaceRoot.Model;
                }
            }
            return null;
        }

        /// <summary>
        /// Only forwards to the trajectory plotting utility, which takes md first and the surveys
        /// last.
        /// </summary>
        public static double GetTvdFromMd(
          IEnumerable<TrajectoryMeasurement> sortedSurveys,
          DeviationSurveyType surveyType,
          double md)
        {
            return Simulation.Operation.FieldManagerUtilPlotTrajectory.GetTVDFromMD(md, surveyType, sortedSurveys);
        }

        /// <summary>
        /// Same as GetUniqueName with isCopy false.
        /// </summary>
        public static string GenerateUniqueName(string baseName, ICollection<string> existingNames)
        {
            return GetUniqueName(baseName, existingNames);
        }

        /// <summary>
        /// Tries rootName first and formats numbered candidates until one is not in existingNames;
        /// each candidate re-enumerates existingNames, so a lazy sequence is evaluated once per
        /// attempt. With isCopy the sequence is the first-copy format without a number, then copy
        /// formats numbered 1, 2 and so on.
        /// </summary>
        public static string GetUniqueName(string rootName, IEnumerable<string> existingNames, bool isCopy = false)
        {
            int num = 0;
            string uniqueName = rootName;
            while (existingNames.Any(existingName => uniqueName == existingName))
            {
                if (num == 0)
                {
                    ++num;
                    uniqueName = !isCopy ? string.Format(CoreResourceStrings.NetworkEditorInsertEquipement, rootName, num.ToString()) : string.Format(CoreResourceStrings.NetworkEditorCopyEquipementFirst, rootName);
                }
                else
                {
                    string nextName = !isCopy ? string.Format(CoreResourceStrings.NetworkEditorInsertEquipement, rootName, num.ToString()) : string.Format(CoreResourceStrings.NetworkEditorCopyEquipement, rootName, num.ToString());
                    ++num;
                    uniqueName = nextName;
                }
            }
            return uniqueName;
        }

        /// <summary>
        /// The object cast forces a reference comparison against the accessor's NullObject
        /// sentinel, so an instance that is that sentinel counts as null, as do a null reference or
        /// a missing accessor or data source.
        /// </summary>
        public static bool IsNullObject(this IDomainObject obj)
        {

            return obj == null || obj.FacadeAccessor == null || obj.DataSource == null || (object)obj == (object)obj.FacadeAccessor.NullObject;
        }

        /// <summary>
        /// All items are locked in one call on the current transaction of the default context.
        /// </summary>
        public static void LockForWrite(params IDomainObject[] items)
        {
            INuTransaction current = NuDataManager.TransactionManager.GetCurrent(NuDataManager.TransactionManager.DefaultTransactionContext);
            // Locking needs an open transaction, so calling this outside one throws instead of
            // silently doing nothing.
            if (current == null)
            {
                throw new Exception(JetBrains.Annotations.StringResolver.mf5ztghr("", 40455));
            }

            current.Lock(items);
        }

        /// <summary>
        /// False for NaN and for positive or negative infinity.
        /// </summary>
        public static bool HasValue(double p)
        {
            return !DataHelper.IsNaNOrInfinity(p);
        }

        public static T DeserializeFromXMLFile<T>(string filePath) where T : class
        {
            var default1 = default(T);

            // A blank path or a missing file gives null (the default for a class T) without
            // touching the disk.
            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
            {
                return default(T);
            }

            try
            {
                // Read-only access with FileShare.Read lets other readers open the file at the
                // same time.
                using (Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                    default1 = (T)serializer.Deserialize(stream);
                }
            }
            catch
            {
                // ignored
            }

            // Any exception while opening or deserializing is swallowed, so null also means the
            // file could not be read as T.
            return default1;
        }

        /// <summary>
        /// Null input gives an empty sequence. The projection is lazy, so each enumeration builds
        /// new SeawaterGradientData objects, mapping HorizontalDistance to DepthMSL.
        /// </summary>
        public static IEnumerable<SeawaterGradientData> ConvertGeothermalSurveysToSeawaterGradientDataTable(IEnumerable<GeothermalSurvey> geothermalTable)
        {
            return geothermalTable == null
              ? Enumerable.Empty<SeawaterGradientData>()
              : geothermalTable.Select(item => new SeawaterGradientData()
              {
                  DepthMSL = item.HorizontalDistance,
                  SeawaterTemperature = item.Temperature,
                  CurrentVelocity = item.CurrentVelocity
              });
        }

        public static IEnumerable<FluidBinaryCoefficient>
          GetBIPs(
            this IEnumerable<FluidBinaryCoefficient> bips,
            FluidComponent component1,
            FluidComponent component2)
        {
            // The match ignores order: a coefficient stored as (B, A) is found when asking for (A,
            // B).
            return bips.Where(x => x.Component1 == component1 && x.Component2 == component2 || x.Component1 == component2 && x.Component2 == component1);
        }

        public static IEnumerable<FluidBinaryCoefficient>
          GetBIPs(
            this IEnumerable<FluidBinaryCoefficient> bips,
            string componentName1,
            string componentName2)
        {
            // Names are compared with string.Equals, which is ordinal and case-sensitive, and the
            // match ignores the order of the two components.
            return bips.Where(o => o.Component1.Name.Equals(componentName1)
                                   && o.Component2.Name.Equals(componentName2) ||
                                   o.Component1.Name.Equals(componentName2)
                                   && o.Component2.Name.Equals(componentName1));
        }

        public static byte[] SecureString2AsciiBytes(SecureString ss)
        {
            IntPtr source = IntPtr.Zero;
            try
            {
                // Copies the secret into an unmanaged ANSI buffer, then reads exactly ss.Length
                // bytes, one per character, into a managed array that the caller then owns in
                // plain form.
                source = System.Runtime.InteropServices.Marshal.SecureStringToGlobalAllocAnsi(ss);
                var numArray = new byte[ss.Length];
                for (int index = 0; index < ss.Length; ++index)
                {
                    numArray[index] = System.Runtime.InteropServices.Marshal.ReadByte(source, index);
                }

                return numArray;
            }
            finally
            {
                // Runs even if copying throws, so the unmanaged copy is always zeroed and
                // released.
                System.Runtime.InteropServices.Marshal.ZeroFreeGlobalAllocAnsi(source);
            }
        }

        public static double WaterDensityConstant { get; } = 62.4286;


        public static double Tolerance { get; } = Math.Pow(0.1, 5);


        /// <summary>
        /// 0.1^9 = 1e-9, from MapToleranceDigits.
        /// </summary>
        public static double MapTolerance { get; } = Math.Pow(0.1, MapToleranceDigits);


        /// <summary>
        /// int.MinValue serves as the missing-value marker for integers.
        /// </summary>
        public static bool IsNaN(int value)
        {
            return value == int.MinValue;
        }

        /// <summary>
        /// Two nulls are equal, and one null against a value is not; otherwise the default relative
        /// Tolerance applies.
        /// </summary>
        public static bool AlmostEqual(this double? x, double? y)
        {
            if (!x.HasValue || !y.HasValue)
            {
                return !x.HasValue && !y.HasValue;
            }

            return x.Value.AlmostEqual(y.Value, Tolerance);
        }

        public static bool AlmostEqual(this double x, double? y)
        {
            return y.HasValue && x.AlmostEqual(y.Value, Tolerance);
        }

        public static bool AlmostEqual(this double x, double y)
        {
            return x.AlmostEqual(y, Tolerance);
        }

        /// <summary>
        /// Digits become a relative tolerance: 5 gives 1e-5.
        /// </summary>
        public static bool AlmostEqual(this double x, double y, int numOfSignificantDigits)
        {
            return x.AlmostEqual(y, Math.Pow(0.1, numOfSignificantDigits));
        }

        /// <summary>
        /// Tolerance is relative to x, so the test is not symmetric. Example: x = 100, y =
        /// 100.0005, tolerance 1e-5 gives an allowed gap of 0.001, so true.
        /// </summary>
        public static bool AlmostEqual(this double x, double y, double tolerance)
        {
            //EDGE CASE: Since we are doing an approximation here, - making sure that NaN doesn't return almostEqual = false
            if (double.IsNaN(x) && double.IsNaN(y))
            {
                return true;
            }

            // Any infinity, even +Infinity against +Infinity, falls through to false.
            if (!x.IsNaNOrInfinity() && !y.IsNaNOrInfinity())
            {
                double absTolerance = Math.Abs(x * tolerance);
                return Math.Abs(x - y) <= absTolerance;
            }

            return false;
        }

        /// <summary>
        /// With double.Epsilon as the absolute gap this is effectively an exact comparison that
        /// also treats two NaNs as equal.
        /// </summary>
        public static bool AlmostEqualAbsolute(this double x, double y)
        {
            return x.AlmostEqualAbsolute(y, double.Epsilon);
        }

        /// <summary>
        /// Unlike AlmostEqual, the tolerance here is an absolute gap. Example: 1.004 against 1.0
        /// with tolerance 0.01 is true.
        /// </summary>
        public static bool AlmostEqualAbsolute(this double x, double y, double tolerance)
        {
            if (double.IsNaN(x) && double.IsNaN(y))
            {
                return true;
            }

            return !x.IsNaNOrInfinity() && !y.IsNaNOrInfinity() && Math.Abs(x - y) <= tolerance;
        }

        public static bool AlmostLessThan(this double x, double y)
        {
            return AlmostLessThan(x, y, NumOfToleranceDigits);
        }

        /// <summary>
        /// Both values are rounded to the given decimals before the strict comparison. Example with
        /// 5 digits: 1.000001 &lt; 1.000004 is false, because both round to 1.0. At 10 or more
        /// digits it compares without rounding. Two NaNs return true even though the comparison is
        /// strict.
        /// </summary>
        public static bool AlmostLessThan(
          double x,
          double y,
          int numOfSignificantDigits)
        {
            if (double.IsNaN(x) && double.IsNaN(y))
            {
                return true;
            }

            if (!double.IsNaN(x) && !double.IsNaN(y))
            {
                // Exact equality ends the check early, so equal values are never less.
                if (x == y)
                {
                    return false;
                }

                return numOfSignificantDigits >= 10 ? x < y : Math.Round(x, numOfSignificantDigits) < Math.Round(y, numOfSignificantDigits);
            }

            return false;
        }

        public static bool AlmostLessThanOrEqualTo(this double x, double y)
        {
            return AlmostLessThanOrEqualTo(x, y, NumOfToleranceDigits);
        }

        /// <summary>
        /// Example with 5 digits: 1.000004 &lt;= 1.000001 is true, because both round to 1.0. Two
        /// NaNs count as equal, and NaN against a number is false.
        /// </summary>
        public static bool AlmostLessThanOrEqualTo(
          double x,
          double y,
          int numOfSignificantDigits)
        {
            if (double.IsNaN(x) && double.IsNaN(y))
            {
                return true;
            }

            if (!double.IsNaN(x) && !double.IsNaN(y))
            {
                if (x == y)
                {
                    return true;
                }

                return numOfSignificantDigits >= 10 ? x <= y : Math.Round(x, numOfSignificantDigits) <= Math.Round(y, numOfSignificantDigits);
            }

            return false;
        }

        public static bool AlmostGreaterThan(this double x, double y)
        {
            return AlmostGreaterThan(x, y, NumOfToleranceDigits);
        }

        /// <summary>
        /// Mirrors AlmostLessThan: equal values are never greater, and values that are equal after
        /// rounding are not greater either.
        /// </summary>
        public static bool AlmostGreaterThan(
          double x,
          double y,
          int numOfSignificantDigits)
        {
            if (double.IsNaN(x) && double.IsNaN(y))
            {
                return true;
            }

            if (!double.IsNaN(x) && !double.IsNaN(y))
            {
                if (x == y)
                {
                    return false;
                }

                return numOfSignificantDigits >= 10 ? x > y : Math.Round(x, numOfSignificantDigits) > Math.Round(y, numOfSignificantDigits);
            }

            return false;
        }

        public static bool AlmostGreaterThanOrEqualTo(this double x, double y)
        {
            return AlmostGreaterThanOrEqualTo(x, y, NumOfToleranceDigits);
        }

        /// <summary>
        /// Equal values, including values equal after rounding and two NaNs, return true.
        /// </summary>
        public static bool AlmostGreaterThanOrEqualTo(
          double x,
          double y,
          int numOfSignificantDigits)
        {
            if (double.IsNaN(x) && double.IsNaN(y))
            {
                return true;
            }

            if (!double.IsNaN(x) && !double.IsNaN(y))
            {
                if (x == y)
                {
                    return true;
                }

                return numOfSignificantDigits >= 10 ? x >= y : Math.Round(x, numOfSignificantDigits) >= Math.Round(y, numOfSignificantDigits);
            }

            return false;
        }

        public static bool IsNaNOrAlmostZero(this double value)
        {
            return double.IsNaN(value) || value.AlmostEqual(0.0, double.Epsilon);
        }

        public static bool IsNaNOrInfinity(this double value)
        {
            // Used by the comparisons to reject values that cannot take part in tolerance
            // arithmetic.
            return double.IsNaN(value) || value.IsAnyInfinity();
        }

        public static bool IsAnyInfinity(this double value)
        {
            return double.IsInfinity(value) || double.IsNegativeInfinity(value) || double.IsPositiveInfinity(value);
        }

        public static bool IsNaN(this double value)
        {
            return double.IsNaN(value);
        }

        public static bool IsNotNaN(this double value)
        {
            return !double.IsNaN(value);
        }

        public static bool IsInteger(this double x)
        {
            double d = x % 1.0;
            return d.AlmostEqual(0.0);
        }

        public static bool IsInteger(this double x, int numOfSignificantDigits)
        {
            double d = x % 1.0;
            return d.AlmostEqual(0.0, Math.Pow(0.1, numOfSignificantDigits));
        }

        /// <summary>
        /// Only NaN is replaced; infinities pass through unchanged.
        /// </summary>
        public static double ValueOrDefaultIfNaN(this double value, double defaultValue)
        {
            return !double.IsNaN(value) ? value : defaultValue;
        }

        /// <summary>
        /// Lazy: the action runs only as the returned sequence is enumerated, and again on every
        /// re-enumeration. Calling it without consuming the result does nothing.
        /// </summary>
        public static IEnumerable<T> ForEach<T>(
          this IEnumerable<T> items,
          Action<T> action)
        {
            foreach (T obj in items)
            {
                action(obj);
                yield return obj;
            }
        }

        /// <summary>
        /// Linear interpolation or extrapolation of b at a, from two (a, b) points; nothing clamps
        /// a to the interval.
        /// </summary>
        public static double InterpolateBFromA(
          double a,
          double node1_a,
          double node1_b,
          double node2_a,
          double node2_b)
        {
            // Differences are rounded to 4 decimals. Coincident a-values, a at node1, or a flat b
            // range all return node1_b, which avoids dividing by zero.
            if (a.IsNaN() || node1_a.IsNaN() || node1_b.IsNaN() || node2_a.IsNaN() || node2_b.IsNaN() || Math.Round(node2_a - node1_a, 4) == 0.0 || Math.Round(a - node1_a, 4) == 0.0 || Math.Round(node2_b - node1_b, 4) == 0.0)
            {
                return node1_b;
            }

            // Example: a = 2 with nodes (1, 10) and (3, 30) gives 10 + 1 * 20 / 2 = 20. When a
            // sits at node2, node2_b is returned directly.
            return !(Math.Round(a - node2_a, 4) == 0.0) ? node1_b + (a - node1_a) * (node2_b - node1_b) / (node2_a - node1_a) : node2_b;
        }

        public static double InterpolateBFromA(
          double a,
          IEnumerable<double> node_a,
          IEnumerable<double> node_b)
        {
            if (node_a == null || node_b == null)
            {
                return double.NaN;
            }

            // When the input is already a double[], the same array is used, so the Array.Sort
            // below reorders the caller's array in place.
            double[] numArray1 = node_a as double[] ?? node_a.ToArray();
            double[] numArray2 = node_b as double[] ?? node_b.ToArray();
            // Unequal lengths are cut to the shorter one, so the pairs stay aligned by position.
            int num = Math.Min(numArray1.Count(), numArray2.Count());
            if (numArray1.Length > num)
            {
                numArray1 = numArray1.Take(num).ToArray();
            }

            if (numArray2.Length > num)
            {
                numArray2 = numArray2.Take(num).ToArray();
            }

            // Sorts the a-values and moves each b with its a, keeping the pairs together.
            Array.Sort(numArray1, numArray2);
            if (num == 0)
            {
                return double.NaN;
            }

            if (num == 1)
            {
                // With only one point, its b is returned whatever a is.
                return numArray2[0];
            }

            // Finds the first a-value strictly above a; num means that a is at or above every
            // point.
            int index = num;
            for (int i = 0; i < num; ++i)
            {
                if (a < numArray1[i])
                {
                    index = i;
                    break;
                }
            }

            double node1_a;
            double node1_b;
            // When a is below the first point, the first two points are used (node1 = [1], node2 =
            // [0]), so the result extrapolates.
            if (index <= 0)
            {
                node1_a = numArray1[1];
                node1_b = numArray2[1];
            }
            else
            {
                node1_a = numArray1[index - 1];
                node1_b = numArray2[index - 1];
            }

            double node2_a;
            double node2_b;
            // When a is at or above the last point, the last two points are used. Example:
            // a-values {1, 2, 4}, b {10, 20, 40}, a = 3 gives index 2, nodes (2, 20) and (4, 40),
            // and result 30.
            if (index >= num)
            {
                node2_a = numArray1[num - 2];
                node2_b = numArray2[num - 2];
            }
            else
            {
                node2_a = numArray1[index];
                node2_b = numArray2[index];
            }

            return InterpolateBFromA(a, node1_a, node1_b, node2_a, node2_b);
        }

        public static bool IsBetween(double d, double d1, double d2)
        {
            // The bounds can be given in either order, and each difference is rounded to 4
            // decimals, so values just outside still count. Example: d = 5.00003 with bounds 1 and
            // 5 gives d - d2 = 0.00003, which rounds to 0, so the result is true. Any NaN gives
            // false.
            return !double.IsNaN(d) && !double.IsNaN(d1) && !double.IsNaN(d2) && ((Math.Round(d1 - d, 4) <= 0.0 && Math.Round(d - d2, 4) <= 0.0) || (Math.Round(d2 - d, 4) <= 0.0 && Math.Round(d - d1, 4) <= 0.0));
        }

        public static double RadiansToDegrees(double radians)
        {
            return radians * 180.0 / 3.1415926535897931;
        }

        public static double DegreesToRadians(double degrees)
        {
            return 0.017453292519943295 * degrees;
        }

        /// <summary>
        /// Always uses '.' as the decimal separator, whatever the current culture.
        /// </summary>
        public static string ToInvariantCultureString(this double value)
        {
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
