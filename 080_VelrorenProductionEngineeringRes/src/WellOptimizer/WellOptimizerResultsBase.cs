/*
 * Holds one well's optimizer results in two maps of doubles keyed by variable name, one for
 * initial values and one for optimized values. Typed properties read and write these maps,
 * choosing the map by the current ResultType. UpdateResults looks up scalar values in a Result by
 * variable name and instance id, writes them through those properties into the chosen map, then
 * reads the control type and the well curves. Once ResultsPopulated is set, later calls only
 * switch ResultType, so reads come from the other map without re-reading the Result. In Diff mode
 * the getters compute the change between the two maps, and the setters throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;

namespace Velroren.Production.Engineering.Results.WellOptimizer
{
    public class WellOptimizerResultsBase : OptimizerGroupViewModel
    {
        /// <summary>
        /// Keyed by result variable name. Every double property reads and writes here while
        /// ResultType is Initial, and GetDiff compares it with the optimized map.
        /// </summary>
        private readonly Dictionary<string, double> _doubleValuesInitialMap = new Dictionary<string, double>();
        private readonly Dictionary<string, double> _doubleValuesOptimizedMap = new Dictionary<string, double>();

        /// <summary>
        /// Creates an instance of WellOptimizerResultsBase.
        /// </summary>
        public WellOptimizerResultsBase(string name)
            : base(name)
        {
            InitializeDoubleValues(_doubleValuesOptimizedMap);
            InitializeDoubleValues(_doubleValuesOptimizedMap);
        }
        
        public virtual void UpdateResults(Result result, NamedItem item, ResultTypeEnum resultType)
        {
            // The result and the type are stored first because every lookup and property setter
            // below depends on them. A Diff request throws before ResultType changes, so this
            // method never stores Diff.
            _result = result;
            if (resultType == ResultTypeEnum.Diff)
            {
                throw new Exception();
            }
            ResultType = resultType;
            // After the first population this returns early. A second call with the other type
            // only changes which map the getters read, and this call copies no values into that
            // map.
            if (ResultsPopulated) return;

            // The lookup uses the base Item's instance id, not the item argument, and a missing
            // entry reads as false, which counts as inactive.
            IsWellActive = GetBooleanValue("WellIsActive");
            // An inactive wellhead skips the scalar reads, so its rate and pressure properties
            // keep whatever the map already holds. When the constraint type is itself
            // WellIsInactive, the full read below runs instead.
            if ((item is WellHead) && !IsWellActive && _constraintType != OptimizerConstraintTypes.WellIsInactive)
            {
                PopulateCrveResults(item);
                ResultsPopulated = true;
                return;
            }
            // Each lookup gives NaN when the variable is absent, and the unit in Item2 is dropped.
            // The setter writes into the map chosen by ResultType; for example, under Optimized
            // the injection gas rate goes into the optimized map.
            GasliftRate = GetDoubleValue("Injection gas flowrate", item).Item1;
            TotalGasRate = GetDoubleValue("Stock-tank gas flowrate", item).Item1;
            OilRate = GetDoubleValue("Stock-tank oil flowrate", item).Item1;
            LiquidRate = GetDoubleValue("Stock-tank liquid flowrate", item).Item1;
            WaterRate = GetDoubleValue("Stock-tank water flowrate", item).Item1;
            BeanSize = GetDoubleValue("BeanSize", item).Item1;
            Thp = GetDoubleValue("Pressure", item).Item1;
            Wht = GetDoubleValue("Temperature", item).Item1;
            Chp = GetDoubleValue("Casing head pressure", item).Item1;
            EvrMax = GetDoubleValue("Erosional velocity ratio Max", item).Item1;
            Drawdown = GetDoubleValue("Drawdown", item).Item1;
            BubblePointMargin = GetDoubleValue("Bubble point margin", item).Item1;
            Frequency = GetDoubleValue("Frequency", item).Item1;
            Speed = GetDoubleValue("Speed", item).Item1;
            // For ESP control, when Speed is missing but Frequency is present, Speed is derived
            // from Frequency through the workspace model's conversion. Otherwise Speed keeps the
            // value read above, even if that is NaN.
            if (ConstraintType == OptimizerConstraintTypes.ESP && double.IsNaN(Speed) && !double.IsNaN(Frequency))
            {
                Speed = DataHelper.GetCurrentWorkspaceModel().ConvertToSpeed(Frequency, 2);
            }
            Power = GetDoubleValue("Pumping power", item).Item1;
            Efficiency = GetDoubleValue("Efficiency", item).Item1;
            GOR = GetDoubleValue("Stock-tank GOR", item).Item1;
            H2s = GetDoubleValue("Stock-tank H2S (Mole Fraction)", item).Item1;
            Co2 = GetDoubleValue("Stock-tank CO2 (Mole Fraction)", item).Item1;

            PopulateCrveResults(item);

            ResultsPopulated = true;
        }

        /// <summary>
        /// Sets WellControlType from the control type string, then loads the three curve arrays. An
        /// empty string and any unrecognised string both map to WellIsInactive.
        /// </summary>
        private void PopulateCrveResults(NamedItem item)
        {
            string ctrlType = GetStringValue("WellOptimizerControlType");
            if (string.IsNullOrEmpty(ctrlType)) WellControlType = OptimizerConstraintTypes.WellIsInactive;
            else
            {
                switch (ctrlType)
                {
                    case "WellOptimizerControlChoke":
                        WellControlType = OptimizerConstraintTypes.Choke;
                        break;
                    case "WellOptimizerControlGaslift":
                        WellControlType = OptimizerConstraintTypes.GasLiftRate;
                        break;
                    case "WellOptimizerControlESP":
                        WellControlType = OptimizerConstraintTypes.ESP;
                        break;
                    case "WellOptimizerControlPCP":
                        WellControlType = OptimizerConstraintTypes.PCP;
                        break;
                    default:
                        WellControlType = OptimizerConstraintTypes.WellIsInactive;
                        break;
                }                
            }
            // All three arrays come from the first tabular item in the result, so a curve stored
            // in any later tabular item is not found and the property stays null.
            CurveValuesX = GetDoubleArray("WellOptimizerWellCurveX", item);
            CurveValuesY1 = GetDoubleArray("WellOptimizerWellCurveY1", item);
            CurveValuesY2 = GetDoubleArray("WellOptimizerWellCurveY2", item);
        }

        /// <summary>
        /// Returns if the variable exists in the result 
        /// </summary>
        public bool HasValueFor(string varName)
        {
            // With no result loaded yet this answers false. Otherwise it matches the name and the
            // base Item's instance id, and an entry that exists but is not a ScalarDataItem also
            // counts as absent.
            if (_result == null) return false;
            var d = _result.ResultItems.FirstOrDefault(r => r.Name == varName && r.Description == Item.DurableId.Instance) as ScalarDataItem;
            return d != null;
        }

        /// <summary>
        /// Null until PopulateCrveResults runs, and still null afterwards if the named array is
        /// missing.
        /// </summary>
        public double[] CurveValuesX { get; set; }

        public double[] CurveValuesY1 { get; set; }
        public double[] CurveValuesY2 { get; set; }

        /// <summary>
        /// Like each double property below, the getter returns the value for the current
        /// ResultType, or NaN if the key is missing, or the computed change in Diff mode. Assigning
        /// in Diff mode throws ArgumentOutOfRangeException.
        /// </summary>
        public double GasliftRate
        {
            get { return GetPropertyValue("Injection gas flowrate"); }
            set { SetPropertyValue("Injection gas flowrate", value); }
        }

        public double TotalGasRate
        {
            get { return GetPropertyValue("Stock-tank gas flowrate"); }
            set { SetPropertyValue("Stock-tank gas flowrate", value); }
        }

        public double OilRate
        {
            get { return GetPropertyValue("Stock-tank oil flowrate"); }
            set { SetPropertyValue("Stock-tank oil flowrate", value); }
        }

        public double LiquidRate
        {
            get { return GetPropertyValue("Stock-tank liquid flowrate"); }
            set { SetPropertyValue("Stock-tank liquid flowrate", value); }
        }

        public double WaterRate
        {
            get { return GetPropertyValue("Stock-tank water flowrate"); }
            set { SetPropertyValue("Stock-tank water flowrate", value); }
        }

        public double Thp
        {
            get { return GetPropertyValue("Pressure"); }
            set { SetPropertyValue("Pressure", value); }
        }

        public double Wht
        {
            get { return GetPropertyValue("Temperature"); }
            set { SetPropertyValue("Temperature", value); }
        }

        public double Chp
        {
            get { return GetPropertyValue("Casing head pressure"); }
            set { SetPropertyValue("Casing head pressure", value); }
        }
        public double EvrMax
        {
            get { return GetPropertyValue("Erosional velocity ratio Max"); }
            set { SetPropertyValue("Erosional velocity ratio Max", value); }
        }

        public double Drawdown
        {
            get { return GetPropertyValue("Drawdown"); }
            set { SetPropertyValue("Drawdown", value); }
        }

        public double BubblePointMargin
        {
            get { return GetPropertyValue("Bubble point margin"); }
            set { SetPropertyValue("Bubble point margin", value); }
        }

        public double Power
        {
            get { return GetPropertyValue("Pumping power"); }
            set { SetPropertyValue("Pumping power", value); }
        }

        public double BeanSize
        {
            get { return GetPropertyValue("BeanSize"); }
            set { SetPropertyValue("BeanSize", value); }
        }

        /// <summary>
        /// During UpdateResults this may be filled from Frequency instead of being read directly.
        /// </summary>
        public double Speed
        {
            get { return GetPropertyValue("Speed"); }
            set { SetPropertyValue("Speed", value); }
        }

        public double Frequency
        {
            get { return GetPropertyValue("Frequency"); }
            set { SetPropertyValue("Frequency", value); }
        }
        public double Efficiency
        {
            get { return GetPropertyValue("Efficiency"); }
            set { SetPropertyValue("Efficiency", value); }
        }
        public double GOR
        {
            get { return GetPropertyValue("Stock-tank GOR"); }
            set { SetPropertyValue("Stock-tank GOR", value); }
        }
        public double H2s
        {
            get { return GetPropertyValue("Stock-tank H2S (Mole Fraction)"); }
            set { SetPropertyValue("Stock-tank H2S (Mole Fraction)", value); }
        }
        public double Co2
        {
            get { return GetPropertyValue("Stock-tank CO2 (Mole Fraction)"); }
            set { SetPropertyValue("Stock-tank CO2 (Mole Fraction)", value); }
        }
        /// <summary>
        /// Set from the WellIsActive flag each time results are populated, and false when the flag
        /// is missing.
        /// </summary>
        public bool IsWellActive { get; set; }
        public OptimizerConstraintTypes WellControlType { get; set; }

        /// <summary>
        /// Writes a NaN entry under every property key, so the map has one slot per property before
        /// any result is read.
        /// </summary>
        private void InitializeDoubleValues(Dictionary<string, double> _map)
        {
            _map["Injection gas flowrate"] = double.NaN;
            _map["Stock-tank gas flowrate"] = double.NaN;
            _map["Stock-tank oil flowrate"] = double.NaN;
            _map["Stock-tank liquid flowrate"] = double.NaN;
            _map["Stock-tank water flowrate"] = double.NaN;
            _map["BeanSize"] = double.NaN;
            _map["Pressure"] = double.NaN;
            _map["Temperature"] = double.NaN;
            _map["Casing head pressure"] = double.NaN;
            _map["Erosional velocity ratio Max"] = double.NaN;
            _map["Drawdown"] = double.NaN;
            _map["Bubble point margin"] = double.NaN;
            _map["Speed"] = double.NaN;
            _map["Frequency"] = double.NaN;
            _map["Pumping power"] = double.NaN;
            _map["Efficiency"] = double.NaN;
            _map["Stock-tank GOR"] = double.NaN;
            _map["Stock-tank H2S (Mole Fraction)"] = double.NaN;
            _map["Stock-tank CO2 (Mole Fraction)"] = double.NaN;
        }

        private double GetDiff(string parameter)
        {
            // Returns NaN if either map lacks the key or if either value is NaN.
            if (!_doubleValuesInitialMap.ContainsKey(parameter)) return double.NaN;
            if (!_doubleValuesOptimizedMap.ContainsKey(parameter)) return double.NaN;
            double newVal = _doubleValuesOptimizedMap[parameter];
            double oldVal = _doubleValuesInitialMap[parameter];
            if (DataHelper.IsNaN(newVal) || DataHelper.IsNaN(oldVal)) return double.NaN;
            
            // The parameter is lowercased so the H2S and CO2 keys match regardless of case. These
            // two give an absolute difference; for example, 0.010 to 0.015 gives 0.005.
            string lower = parameter.ToLower();
            if (lower.Contains("h2s") || lower.Contains("co2"))
            {
                return newVal - oldVal;
            }
            // Every other parameter gives a fractional change, not a percentage; for example, an
            // oil rate going from 100 to 120 gives 0.2. An old value of zero gives infinity, or
            // NaN if the new value is also zero.
            return ((newVal - oldVal) / oldVal);
        }

        private double GetPropertyValue(string property)
        {
            // Diff values are computed on each read rather than stored, so they follow the current
            // contents of both maps. Any other ResultType value falls through to the throw.
            switch (ResultType)
            {
                case ResultTypeEnum.Optimized: 
                    if (!_doubleValuesOptimizedMap.ContainsKey(property)) return double.NaN;
                    return _doubleValuesOptimizedMap[property];
                case ResultTypeEnum.Initial:
                    if (!_doubleValuesInitialMap.ContainsKey(property)) return double.NaN;
                    return _doubleValuesInitialMap[property];
                case ResultTypeEnum.Diff:
                    return GetDiff(property);
            }
            throw new ArgumentOutOfRangeException();
        }

        private void SetPropertyValue(string property, double value)
        {
            // There is no Diff case here, so assigning a property while ResultType is Diff throws.
            switch (ResultType)
            {
                case ResultTypeEnum.Optimized: 
                    _doubleValuesOptimizedMap[property] = value;
                    return;
                case ResultTypeEnum.Initial:
                    _doubleValuesInitialMap[property] = value;
                    return;
            }
            throw new ArgumentOutOfRangeException();
        }

        public void UpdateResults(Result result, NamedItem item)
        {
            // Repopulates from a new result under the ResultType already in effect.
            this.UpdateResults(result, item, ResultType);
        }


        protected double[] GetDoubleArray(string varName, NamedItem item)
        {
            // Only the first tabular item is searched. Null comes back when there is no tabular
            // item or when it has no array with this name.
            var tabularData = _result.ResultItems.OfType<TabularDataItem>().FirstOrDefault();
            if (tabularData == null) return null;
            var dataVector = tabularData.ValueArrays.FirstOrDefault(t => t.Name == varName);
            if (dataVector == null) return null;
            return dataVector.DoubleValues;
        }

        protected Tuple<double, string> GetDoubleValue(string varName, NamedItem item)
        {
            // Matches on the variable name and on a Description equal to the given item's instance
            // id. Only the first match is cast, so a matching entry of another item type gives NaN
            // with an empty unit.
            var d = _result.ResultItems.FirstOrDefault(r => r.Name == varName && r.Description == item.DurableId.Instance) as ScalarDataItem;
            if (d == null) return new Tuple<double, string>(double.NaN, "");
            return new Tuple<double, string>(d.DoubleValue, d.Measurement);
        }
        protected string GetStringValue(string varName)
        {
            // Unlike GetDoubleValue, this matches against the base Item. It returns an empty
            // string when nothing matches, and PopulateCrveResults treats that as WellIsInactive.
            var d = _result.ResultItems.FirstOrDefault(r => r.Name == varName && r.Description == Item.DurableId.Instance) as ScalarDataItem;
            if (d == null) return string.Empty;
            return d.StringValue;
        }
        protected bool GetBooleanValue(string varName)
        {
            // Missing entries and non-scalar entries both read as false.
            var d = _result.ResultItems.FirstOrDefault(r => r.Name == varName && r.Description == Item.DurableId.Instance) as ScalarDataItem;
            if (d == null) return false;
            return d.BooleanValue;
        }
    }
}
