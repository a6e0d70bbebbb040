using System.Collections;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.UI.Chart
{
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Ocean.Units;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;

    /// <summary>
    /// This is an internal Data contract to store and mutate numeric chart/datasource parameter values.
    /// </summary>
    public class NumericParameterData : ParameterData<double>
    {
        /// <summary>
        /// This constructor ensures a valid name and unit are supplied prior to instantiation.
        /// </summary>
        public NumericParameterData(string parameterName, string unitMeasurement)
            : base(parameterName, unitMeasurement)
        {
        }

        /// <summary>
        /// This constructor ensures a valid name, unit and engine key are supplied prior to instantiation.
        /// </summary>
        public NumericParameterData(Parameter parameter)
            : base(parameter.EngineKey, parameter.UnitMeasurement, parameter.Name)
        {
        }

        #region Properties overrides

        public override double? Min
        {
            get
            {
                // Returns null when empty. NaN entries are skipped when taking the minimum; if all
                // entries are NaN the result is NaN.
                return Count < 1 ? (double?)null : HasValidValues ? this.Where((item) => !double.IsNaN(item)).Min() : double.NaN;
            } // Invalid Data.
        }

        public override double? Max
        {
            get
            { // Invalid Data.
                return Count < 1 ? (double?)null : Enumerable.Max(this);
            }
        }

        public override IEnumerable<double> Values
        {
            get
            {
                return this;
            }
        }

        public bool HasValidValues
        {
            // True when at least one entry is not NaN. False for an empty list.
            get { return this.Any((item) => !double.IsNaN(item)); }
        }

        #endregion Properties overrides

        #region Method overrides

        /// <summary>
        /// Adds 1 value to List and check to see if any unit conversion will take place.
        /// </summary>
        /// <param name="value">Value to convert and add.</param>
        /// <param name="unit">Unit to convert from.</param>
        public override void Add(double value, string unit)
        {
            // Routed through AddRange so single and bulk values follow the same conversion rules.
            this.AddRange(new double[] { value }, unit);
        }

        /// <summary>
        /// Adds more than 1 value to List and check to see if any conversion will take place.
        /// </summary>
        /// <param name="values">Values to convert and add.</param>
        /// <param name="unit">Unit to convert from.</param>
        public override void AddRange(double[] values, string unit)
        {
            // A null array adds nothing and raises no error.
            if (values == null)
            {
                return;
            }

            IUnitConverter converter;
            // Converts from the given user unit to the base unit. When no converter applies, the
            // values are stored unchanged, NaN included.
            if (!this.ConversionRequired(unit, true, out converter)) // Convert.
            {
                // If no conversion is required then always add to list, and return.
                base.AddRange(values);
                return;
            }

            if (converter != null)
            {
                foreach (double val in values) // Add values from converter list.
                {
                    // NaN is kept as NaN, as on the unconverted path above.
                    base.Add(double.IsNaN(val) ? double.NaN : converter.Convert(val));
                }
            }

        }

        /// <summary>
        /// Converts List to unit.
        /// </summary>
        /// <param name="iunit">IUnit to convert to.</param>
        /// <param name="values">Converted array of values.</param>
        /// <returns>Returns true if converted, false if not.</returns>
        public override bool ConvertTo(object iunit, out System.Array values)
        {
            // Converts the stored base-unit values to the requested unit, given as a symbol string
            // or an IUnit. Any other argument leaves unit null, which returns an unconverted copy
            // with true.
            IUnitConverter converter;

            // Default.
            values = ToArray();
            string unit = null;

            // Parse
            if (iunit is string)
            {
                unit = (string)iunit;
            }
            else if (iunit is IUnit)
            {
                unit = ((IUnit)iunit).Symbol;
            }

            // Check if conversion is required.
            if (!this.ConversionRequired(unit, false, out converter))
            {
                // Either no conversion was done, or it is not supported.
                return true;
            }

            // If conversion is required then convert else just copy from original values.
            // This method though returns conversion success if data was converted sucessfully or actual failure in case of logicOp failure
            if (converter != null)
            {
                // NaN and infinities come out as NaN, and only finite values go through the
                // converter. The stored list itself is not changed.
                values = (new List<double>(this)).ConvertAll
                    ((val) => !double.IsNaN(val) ? !double.IsInfinity(val) ? converter.Convert(val) : double.NaN : double.NaN).ToArray();
                return true;
            }
            return false;
        }

        #endregion Method overrides

        /// <summary>
        /// This method fills indices in linear manner
        /// </summary>
        /// <param name="startIndex">start indice (Index included)</param>
        /// <param name="endIndex">end indice (Index not included)</param>
        /// <param name="value">seed value that needs to be filled</param>
        /// <param name="increment">a constant value which will be incremented on subsequent fields</param>
        public void Fill(int startIndex, int endIndex, double value, double increment = 0d)
        {
            // No need to fill garbage value.
            if (startIndex <= -1)
            {
                // A negative start index writes nothing.
                return;
            }

            // Equal indices write one value: it overwrites the entry at startIndex if present,
            // otherwise appends. When startIndex is past the end, the appended value lands at
            // Count, not at startIndex.
            if (startIndex == endIndex)
            {
                // Update already added values if any is present.
                if (Count > startIndex)
                {
                    this[startIndex] = value;
                    return;
                }

                // If its a new value then simply add it.
                this.Add(value);
            }

            // Fills [startIndex, endIndex) with value + index * increment, multiplying by the
            // absolute index, not the offset. For example, Fill(2, 5, 10, 1) writes 12, 13 and 14.
            // An endIndex below startIndex writes nothing.
            if (endIndex > startIndex)
            {
                for (var index = startIndex; index < endIndex; index++)
                {
                    // Update already added values if any is present.
                    if (index < Count)
                    {
                        this[index] = value + index * increment;
                        continue;
                    }

                    // If its a new value then simply fill next.
                    this.Add(value + index * increment);
                }
            }
        }

        /// <summary>
        /// Checks to see if conversion is required from supplied unit or not.
        /// Also determines conversion path (UItoSI/SItoUI).
        /// </summary>
        /// <param name="unit">User Unit symbol to compare to.</param>
        /// <param name="isUIToSI">Convert UI to SI.</param>
        /// <returns>True if conversion is required, false if not.</returns>
        private bool ConversionRequired(string unit, bool isUIToSI, out IUnitConverter converter)
        {
            // Any missing piece yields false with a null converter, so callers keep values
            // unconverted. The pieces are a blank unit, the BackPressureEquation measurement, a
            // system not running, or no service, catalog, measurement, base unit, user unit or
            // converter.
            converter = null;

            // If either unit are null then no conversion can take place, return.
            if (string.IsNullOrWhiteSpace(Parameter.UnitMeasurement) || string.IsNullOrWhiteSpace(unit) || Parameter.UnitMeasurement == "BackPressureEquation" || NuSystem.State != NuSystemState.Running)
            {
                return false;
            }

            var unitService = ServiceDirectory.GetService<IUnitServiceSettings>();
            if (unitService == null)
            {
                return false;
            }

            var unitCatalog = unitService.CurrentCatalog;
            if (unitCatalog == null)
            {
                return false;
            }

            var measurement = unitCatalog.GetUnitMeasurement(Parameter.UnitMeasurement);
            if (measurement == null)
            {
                return false;
            }

            // The base unit comes from the invariant system, not the current catalog. It is
            // matched to the user unit by an exact, case-sensitive DisplaySymbol comparison, and
            // an equal symbol means no conversion.
            var siUnit = unitService.InvariantSystem.GetUnit(measurement);
            if (siUnit == null)
            {
                return false;
            }

            // If unit is same as current then there isn't a need to convert.
            if (siUnit.DisplaySymbol == unit)
            {
                return false;
            }

            // Get converter for this unit otherwise bale out.
            var uiUnit = unitCatalog.GetUnit(unit);
            if (uiUnit == null || !unitCatalog.CanConvert(uiUnit, siUnit))
            {
                return false;
            }

            // isUIToSI picks the direction: user to base when storing through AddRange, and base
            // to user when reading through ConvertTo.
            converter = isUIToSI ? unitCatalog.GetConverter(measurement, uiUnit, siUnit) : unitCatalog.GetConverter(measurement, siUnit, uiUnit);
            return converter != null;
        }
    }

    /// <summary>
    /// This is a base class for contract datasource/chart parameters. This class has methods/properties to Add/Convert/Get/Max/Min etc.
    /// </summary>
    /// <typeparam name="T">Parameter (Alpha, bool, enumeration, numeric etc.).</typeparam>
    public abstract class ParameterData<T> : List<T>, IParameterData
    {
        /// <summary>
        /// This constructor ensures a valid parameter name and unit are supplied prior to instantiation.
        /// </summary>
        /// <param name="parameterName">Parameter name required (Any chart i.e. "IPR").</param>
        /// <param name="unitMeasurement">Unit measurement type (Any unit catalog entry i.e. Pressure or ReservoirPressure).</param>
        protected ParameterData(string parameterName, string unitMeasurement)
        {
            this.Parameter = new Parameter(parameterName, unitMeasurement);
        }

        protected ParameterData(string parameterKey, string unitMeasurement, string parameterName)
        {
            // Used by NumericParameterData(Parameter), which passes the engine key as the key and
            // asks for a public parameter.
            this.Parameter = new Parameter(parameterKey, unitMeasurement, parameterName, isExplicitName: true);
        }

        #region properties

        /// <summary>
        /// Parameter key to distinguish parameters for engine.
        /// </summary>
        public Parameter Parameter { get; private set; }

        /// <summary>
        /// Parameter type.
        /// </summary>
        public System.Type ValueType
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// Minimum value(Only for numeric dataset not otherwise).
        /// </summary>
        public virtual double? Min
        {
            get { return null; }
        }

        /// <summary>
        /// Maximum value(Only for numeric dataset not otherwise).
        /// </summary>
        public virtual double? Max
        {
            get { return null; }
        }

        /// <summary>
        /// Enumerator for values(Only for numeric dataset not otherwise).
        /// </summary>
        public virtual IEnumerable<double> Values
        {
            get { return Enumerable.Empty<double>(); }
        }

        #endregion properties

        #region Methods

        /// <summary>
        /// This method adds a value to internal store, and the unit should be anyone from Velroren.Ocean.Units.IUnit.Symbol.
        /// </summary>
        /// <param name="value">Value for chart parameter.</param>
        /// <param name="unit">Unit type (It should be use Velroren.Ocean.Units.IUnit.Symbol).</param>
        public virtual void Add(T value, string unit)
        {
            // The unit is ignored here, and only derived types convert.
            base.Add(value);
        }

        /// <summary>
        /// This method adds an array to internal store, and the unit should be anyone from Velroren.Ocean.Units.IUnit.Symbol.
        /// </summary>
        /// <param name="value">Values for chart parameter.</param>
        /// <param name="unit">Unit type (It should be use Velroren.Ocean.Units.IUnit.Symbol).</param>
        public virtual void AddRange(T[] values, string unit)
        {
            base.AddRange(values);
        }

        /// <summary>
        /// Converts dataset to supplied unit.
        /// </summary>
        /// <param name="parameter">IUnit to convert to.</param>
        /// <param name="values">Converted array of values.</param>
        /// <returns>Returns true if converted, false if not.</returns>
        public virtual bool ConvertTo(object parameter, out System.Array values)
        {
            // By default this returns a copy of the values and false, meaning no conversion took
            // place.
            values = ToArray();
            return false;
        }

        #endregion Methods
    }
}
