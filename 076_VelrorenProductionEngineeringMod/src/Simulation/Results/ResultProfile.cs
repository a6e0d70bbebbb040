/*
 * Stores one results profile as columns: each variable key maps to an array of values along the
 * profile, and Length is the longest column. A profile is identified by a grouping Key, a numeric
 * Id and a Name cleaned by NormalizeProfileName, which ResultNode also uses for its profile keys.
 * Columns are added first-write-wins through AddValue or MergeWith. They are read by key and index
 * through TryGetValueAt, GetValueAt or the indexer, and each of these tolerates missing keys.
 * StartLoad and WaitUntilLoaded share the IsLoading flag, and SetRelatedCase attaches the system
 * performance case that ResultProfileComparer sorts by.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using Velroren.Production.Engineering.Model.Infrastructure;
using SystemPerformance = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    /// <summary>
    /// Gets or sets the variables association with Name, position and its value.
    /// </summary>
    public class ResultProfile
    {
        public const string TotalDistanceVariableKey = "OV_Total_Distance";
        public const string MeasureDistanceVariableKey = "OV_Measured_Depth";
        public const string TrueVerticalDepthVariableKey = "OV_True_Vertical_Depth";

        /// <summary>
        /// Starts as Empty, so HasRelatedCase is false until SetRelatedCase is called.
        /// </summary>
        private SystemPerformance.SystemPerformanceCase _systemPerformanceCase = SystemPerformance.SystemPerformanceCase.Empty;
        private readonly ConcurrentDictionary<string, Array> _values; // KEY = variableKey | VALUE = array of values of the profile
        private readonly int _id;
        private readonly string _name;
        private string _displayName;
        private readonly string _key;
        private readonly ProfileTopology _topology;
        private bool _hasReportObjects;
        private bool _isSpotReportProfile;
        private bool _isLoading;
        private string _toolTip;


        /// <summary>
        /// One shared empty array is returned for every missing key in any profile, so the indexer
        /// never returns null.
        /// </summary>
        private static readonly Array EmptyValuesArray = new object[0];

        /// <summary>
        /// Gets the Profile Name.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets or sets the Profile Display Name.
        /// This is the same as the Name, unless a display name was set.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // A null or empty display name falls back to Name.
                return string.IsNullOrEmpty(_displayName)
                       ? _name
                       : _displayName;
            }
            set { _displayName = value; }
        }

        public SystemPerformance.SystemPerformanceCase SystemPerformanceCase
        {
            get { return _systemPerformanceCase; }
        }
        public bool HasRelatedCase
        {
            get { return !_systemPerformanceCase.IsEmpty; }
        }
        public void SetRelatedCase(SystemPerformance.SystemPerformanceCase @case)
        {
            _systemPerformanceCase = @case;
        }

        /// <summary>
        /// Gets the Profile Numeric Identifier.
        /// </summary>
        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Gets the Profile Groupping Key.
        /// </summary>
        public string Key
        {
            get { return _key; }
        }

        /// <summary>
        /// The Length of the profile.
        /// </summary>
        public int Length
        {
            get
            {
                // With columns of lengths 3 and 5, Length is 5, and it is 0 when there are no
                // columns. Shorter columns are not padded, so index reads past their end fail
                // softly.
                return _values.Count > 0
                           ? _values.Values.Max(x => x.Length)
                           : 0;
            }
        }

        public bool HasReportObjects
        {
            get { return _hasReportObjects; }
            set { _hasReportObjects = value; }
        }

        /// <summary>
        /// Is this a spot report profile?
        /// </summary>
        public bool IsSpotReportProfile
        {
            get { return _isSpotReportProfile; }
            set { _isSpotReportProfile = value; }
        }

        /// <summary>
        /// Is this a loading profile ?
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            set { _isLoading = value; }
        }

        /// <summary>
        /// IsLoading is set before the token is returned. The token holds the callback that clears
        /// the flag that WaitUntilLoaded polls.
        /// </summary>
        public IDisposable StartLoad()
        {
            Action callback = () => IsLoading = false;

            IsLoading = true;

            return new DisposableToken(callback);
        }

        public void WaitUntilLoaded()
        {
            DateTime start = DateTime.Now;
            // Spins rather than blocking, and exits when IsLoading clears or HasLoadTimedOut
            // reports true. It returns the same way in both cases, so the caller cannot tell a
            // finished load from a timeout.
            while (!HasLoadTimedOut(start) && IsLoading)
            {
                Thread.SpinWait(10);
            }
        }

        private bool HasLoadTimedOut(DateTime start)
        {
            // Elapsed time is read from DateTime.Now, and its Seconds component is compared with
            // 5.
            return (DateTime.Now - start).Seconds > 5;
        }


        /// <summary>
        /// Gets any available topology information for the profile.
        /// </summary>
        public ProfileTopology Topology
        {
            get { return _topology; }
        }

        /// <summary>
        /// Gets the total distance covered by this profile.
        /// </summary>
        public double TotalDistance
        {
            get
            {
                Array measuredDepth;
                // Uses the first and last elements by array bounds, so it works for any lower
                // bound. A column [0.0, 120.5, 300.0] gives 300.0. The elements must be boxed
                // doubles for the casts to succeed.
                if (_values.TryGetValue(ResultMapping.PROFILE_DISTANCE, out measuredDepth))
                {
                    return (double)measuredDepth.GetValue(measuredDepth.GetUpperBound(0))
                           - (double)measuredDepth.GetValue(measuredDepth.GetLowerBound(0));
                }
                return 0;
            }
        }

        public Array this[string variableKey]
        {
            get
            {
                Array values;
                if (!_values.TryGetValue(variableKey, out values))
                {
                    // Missing keys give the shared empty array, not null.
                    return EmptyValuesArray;
                }

                return values;
            }
        }

        public ResultProfile(string key, int id, string name, string tooltip = null)
            : this(key, id, name, null, tooltip)
        {
        }

        public ResultProfile(string key, int id, string name, ProfileTopology topology, string tooltip = null)
        {
            _key = key;
            _id = id;
            // A null name becomes the Id in the current UI culture, so id 7 gives "7", and is then
            // normalized like any other name.
            _name = NormalizeProfileName(name ?? id.ToString(CultureInfo.CurrentUICulture));
            _topology = topology;
            ToolTip = tooltip;

            _values = new ConcurrentDictionary<string, Array>();
        }

        public static string NormalizeProfileName(string rawName)
        {
            // Every occurrence of both prefixes is removed, not only a leading one. A null rawName
            // throws NullReferenceException.
            return rawName.Replace(InternalResultHelper.ANALYSIS_PREFIX, string.Empty).Replace(InternalResultHelper.SENSITIVITY_PREFIX, string.Empty);
        }

        internal void AddValue(string variableKey, Array value)
        {
            // The first array added for a key wins, and later adds for it are ignored.
            _values.TryAdd(variableKey, value);
        }

        /// <summary>
        /// Only keys missing here are taken from the other profile. The arrays themselves are
        /// shared by reference, not copied.
        /// </summary>
        public void MergeWith(ResultProfile otherProfile)
        {
            foreach (var pair in otherProfile._values)
            {
                _values.TryAdd(pair.Key, pair.Value);
            }
        }

        public bool TryGetValueAt<T>(string variableKey, int index, out T value)
        {
            value = default(T);
            Array values;
            if (!_values.TryGetValue(variableKey, out values))
            {
                return false;
            }

            // An index past the end returns false and leaves value at default(T).
            if (index >= values.Length)
            {
                return false;
            }

            var valueObj = values.GetValue(index);

            // Null values and values of another type both return false; a boxed int does not match
            // T = double.
            if (valueObj == null || !(valueObj is T))
            {
                return false;
            }

            value = (T)valueObj;
            return true;
        }

        public void print()
        {
            var count = 0;
            foreach (var pair in _values)
            {
                // Keys come out in dictionary enumeration order, so the index is only their
                // position in this listing.
                Trace.WriteLine(string.Format("key: {0} index: {1}", pair.Key, count++));
            }
        }

        public double GetValueAt(string variableKey, int index)
        {
            // NaN is returned for a missing key, an index past the end, or a non-double value.
            // Callers must test with double.IsNaN, since NaN never equals itself.
            double result = double.NaN;
            Array values;
            if (!_values.TryGetValue(variableKey, out values))
            {
                return result;
            }

            if (index >= values.Length)
            {
                return result;
            }

            var valueObj = values.GetValue(index);

            if (!(valueObj is double))
            {
                return result;
            }

            result = (double)valueObj;

            return result;
        }
        /// <summary>
        /// Tooltip of the profile.
        /// </summary>
        public string ToolTip
        {
            get { return _toolTip; }
            // Set only by the constructor.
            private set { _toolTip = value; }
        }
    }
}
