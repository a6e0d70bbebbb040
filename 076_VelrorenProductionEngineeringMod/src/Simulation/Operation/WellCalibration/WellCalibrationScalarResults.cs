/*
 * Stores scalar calibration results for one test, grouped by result name, with each item told
 * apart within its name by ItemType. WellCalibrationScalarItemResult snapshots a single value into
 * readonly fields, either from a ScalarDataItem or from loose arguments.
 * WellCalibrationScalarResults groups these items by name and derives the applied rate and oil
 * flag once at construction. Afterwards, UpdateNormalizedValues can swap items of a given name and
 * type. Readers can then look up an item by name and type, or take the first item stored under a
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
    /// <summary>
    /// The debugger shows each item as its name and item type separated by a tab, using
    /// DebuggerDisplay below.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay()}")]
    public class WellCalibrationScalarItemResult : IWellCalibrationScalarResult
    {
        private readonly string _name;
        private readonly double _value;
        private readonly int _integerValue;
        private readonly string _itemValueMeasurement;
        private readonly string _itemType;
        private readonly string _dictionaryKey;
        private readonly string _stringValue;
        private readonly string _measurement;
        private readonly bool _isDouble;

        /// <summary>
        /// Copies every field of the ScalarDataItem into readonly fields, so this result keeps the
        /// values read at construction.
        /// </summary>
        public WellCalibrationScalarItemResult(ScalarDataItem item)
        {
            _name = item.Name;
            _value = item.DoubleValue;
            _integerValue = item.IntegerValue;
            _itemValueMeasurement = item.ItemValueMeasurement;
            _itemType = item.ItemType;
            _stringValue = item.StringValue;
            _measurement = item.Measurement;
            _isDouble = item.IsDouble;
            _dictionaryKey = item.DictionaryKey;
        }

        /// <summary>
        /// The value's runtime type decides the field it fills: a double sets DoubleValue, a string
        /// sets StringValue, and any other type leaves both at their defaults. IsDouble is set true
        /// in every case. The measurement fills both ItemValueMeasurement and Measurement, and
        /// IntegerValue stays 0.
        /// </summary>
        public WellCalibrationScalarItemResult(string name, string itemType, string measurement, object value, string dictionaryKey)
        {
            _name = name;
            if (value is double)
            {
                _value = (double)value;
            }
            else if (value is string)
            {
                _stringValue = (string)value;
            }
            _isDouble = true;
            _itemValueMeasurement = measurement;
            _itemType = itemType;
            _measurement = measurement;
            _dictionaryKey = dictionaryKey;
        }

        public string DebuggerDisplay()
        {
            return Name + "\t" + ItemType;
        }

        #region Implementation of IWellCalibrationScalarResult

        public string Name
        {
            get { return _name; }
        }

        public double DoubleValue
        {
            get { return _value; }
        }

        public int IntegerValue
        {
            get { return _integerValue; }
        }

        public string ItemValueMeasurement
        {
            get { return _itemValueMeasurement; }
        }

        public string ItemType
        {
            get { return _itemType; }
        }

        public string DictionaryKey
        {
            get { return _dictionaryKey; }
        }

        public string StringValue
        {
            get { return _stringValue; }
        }

        public string Measurement
        {
            get { return _measurement; }
        }

        public bool IsDouble
        {
            get { return _isDouble; }
        }

        #endregion
    }

    /// <summary>
    /// Lookups that take only a name use the first item in that name's list, while the indexer
    /// picks by type as well.
    /// </summary>
    public class WellCalibrationScalarResults
    {
        /// <summary>
        /// Each key is a result name, and list order is insertion order, which decides what the
        /// name-only lookups return. Every list holds at least one item, because each is created
        /// for an item that is added at once, and removals are always followed by an add.
        /// </summary>
        private readonly Dictionary<string, List<WellCalibrationScalarItemResult>> _results = new Dictionary<string, List<WellCalibrationScalarItemResult>>();
        private readonly string _testName;
        private bool _isOil;
        private double _rateValue;

        /// <summary>
        /// Wraps each ScalarDataItem and hands over to the main constructor.
        /// </summary>
        public WellCalibrationScalarResults(IEnumerable<ScalarDataItem> items, string testName)
            :this(items.Select(s=>new WellCalibrationScalarItemResult(s)),testName)
        {
            
        }

        /// <summary>
        /// Items sharing a name are appended in input order. CalculateRateValue runs only after all
        /// items are grouped, since it reads the AppliedRate entry.
        /// </summary>
        public WellCalibrationScalarResults(IEnumerable<WellCalibrationScalarItemResult> wellCalibrationItems, string testName)
        {
            _testName = testName;
            foreach (var i in wellCalibrationItems)
            {
                List<WellCalibrationScalarItemResult> lst;
                if (!_results.TryGetValue(i.Name, out lst))
                {
                    lst = new List<WellCalibrationScalarItemResult>();
                    _results[i.Name] = lst;
                }
                lst.Add(i);
            }
            CalculateRateValue();
        }

        private void CalculateRateValue()
        {
            // Uses the first item stored under AppliedRate. With no such item, RateValue is NaN
            // and IsOil is false, and IsOil is true only when that item's type equals OilRate. The
            // method runs only from the constructor, so later updates to AppliedRate items do not
            // change RateValue or IsOil.
            var rateResult = GetScalarItem(WellCalibrationResultConstants.AppliedRate);
            _rateValue = rateResult == null ? Double.NaN : rateResult.DoubleValue;
            var rateType = rateResult == null ? string.Empty : rateResult.ItemType;

            IsOil = rateType == PEConstants.SensitivityType.OilRate;
        }

        /// <summary>
        /// Lazily yields each name that has at least one item whose DictionaryKey begins with
        /// "CALIBRATIONPARAMETERS", in dictionary enumeration order.
        /// </summary>
        public IEnumerable<string> GetAvailableParameterKeys(){foreach (var pair in _results){if (pair.Value.Any(item => item.DictionaryKey != null && item.DictionaryKey.StartsWith("CALIBRATIONPARAMETERS"))){yield return pair.Key;}}}

        public bool IsOil
        {
            get { return _isOil; }
            private set { _isOil = value; }
        }
        
        public double RateValue
        {
            get { return _rateValue; }
            private set { _rateValue = value; }
        }

        /// <summary>
        /// For each incoming item, removes every stored item with the same name and type, then
        /// appends the new one, so it replaces them instead of adding a duplicate. Unknown names
        /// get a new list. Within one batch, a later item with the same name and type replaces an
        /// earlier one.
        /// </summary>
        public void UpdateNormalizedValues(IEnumerable<WellCalibrationScalarItemResult> items)
        {
            foreach (var item in items)
            {
                List<WellCalibrationScalarItemResult> nodeResult;
                if (_results.TryGetValue(item.Name, out nodeResult))
                {
                    //remove old result
                    var results = nodeResult.Where(w => w.ItemType.Equals(item.ItemType)).ToList();
                    
                    foreach (var r in results)
                    {
                        nodeResult.Remove(r);
                    }
                }
                else
                {
                    nodeResult = new List<WellCalibrationScalarItemResult>();
                    _results[item.Name] = nodeResult;
                }
                nodeResult.Add(item);
            }
        }

        /// <summary>
        /// Returns the first item's double whatever its type, or NaN for an unknown name.
        /// </summary>
        public double GetScalarValue(string key)
        {
            List<WellCalibrationScalarItemResult> result;
            if (!_results.TryGetValue(key, out result))
            {
                return Double.NaN;
            }
            return result[0].DoubleValue;
        }

        public WellCalibrationScalarItemResult GetScalarItem(string key)
        {
            List<WellCalibrationScalarItemResult> result;
            if (!_results.TryGetValue(key, out result))
            {
                return null;
            }
            return result[0];
        }
        
        /// <summary>
        /// Gives the first item under the name whose type matches exactly, and null if the name is
        /// unknown or no item has that type.
        /// </summary>
        public WellCalibrationScalarItemResult this[string resultName, string resultType]
        {
            get
            {
                List<WellCalibrationScalarItemResult> results;

                return _results.TryGetValue(resultName, out results) ? results.FirstOrDefault(s=>s.ItemType.Equals(resultType)) : null;
            }
        }

        /// <summary>
        /// Returns the first item's type, or an empty string for an unknown name.
        /// </summary>
        public string GetItemType(string key)
        {
            List<WellCalibrationScalarItemResult> result;
            if (!_results.TryGetValue(key, out result))
            {
                return string.Empty;
            }
            return result[0].ItemType;
        }

        public string TestName { get { return _testName; } }
    }
}
