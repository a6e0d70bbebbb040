/*
 * Turns a sequence of per-valve design results into labelled table columns for export, one column
 * per valve attribute. The constructor fills two groups, valve placement with injection rates and
 * valve hydraulics, each column taking one attribute from every valve in input order. Numeric
 * columns share one unit converter per measurement name and convert their values lazily into
 * display units, while text columns carry no unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Units;
using Velroren.Production.Engineering.Common.Units;
using System.Globalization;
using System.Windows.Data;

namespace Velroren.Production.Engineering.Results.Gaslift
{
    public sealed class GasliftDesignExportResultParameters
    {
        /// <summary>
        /// Must be non-null, because Populate calls Select on it from the constructor and Select
        /// rejects a null source at once.
        /// </summary>
        private IEnumerable<ValveParametersViewModel> ValveParameters { get; }
        private readonly List<DataUnitColumn> _valvePlacements = new List<DataUnitColumn>();
        private readonly List<DataUnitColumn> _valveHydraulics = new List<DataUnitColumn>();
        /// <summary>
        /// Cache keyed by measurement name, so columns with the same measurement share one
        /// converter.
        /// </summary>
        private readonly Dictionary<string, OceanUnitConverter> _converterMap = new Dictionary<string, OceanUnitConverter>(); 

        public GasliftDesignExportResultParameters(IEnumerable<ValveParametersViewModel> valveParams)
        {
            ValveParameters = valveParams;
            Populate();
        } 

        public IEnumerable<Engineering.CommonInterfaces.IDataUnitColumn> ValvePlacementAndInjectionRates { get { return _valvePlacements; } }
        public IEnumerable<Engineering.CommonInterfaces.IDataUnitColumn> ValveHydraulics { get { return _valveHydraulics; } }

        /// <summary>
        /// Only the unit symbol is fixed here; the values stay deferred and are converted each time
        /// the column's Data is enumerated.
        /// </summary>
        public DataUnitColumn CreateDoubleUnitColumn(string header, string measurement, IEnumerable<double> doubleValues)
        {      
            var converter = GetConverter(measurement);
            var values = GetValues(doubleValues, converter);
            var dataUnitColumn = new DataUnitColumn(header, converter.DisplaySymbol, values);
            return dataUnitColumn;
        }

        public DataUnitColumn CreateStringUnitColumn(string header, IEnumerable<string> stringValues)
        {
            var dataUnitColumn = new DataUnitColumn(header, "", stringValues);
            return dataUnitColumn;
        }

        /// <summary>
        /// For example, the MD and TVD columns both ask for "True_Vertical_Depth": the first call
        /// creates and stores the converter, and the second reuses it.
        /// </summary>
        private OceanUnitConverter GetConverter(string measurement)
        {
            OceanUnitConverter converter;
            if (_converterMap.TryGetValue(measurement, out converter))
                return converter;
            converter = new OceanUnitConverter(measurement);
            _converterMap.Add(measurement, converter);
            return converter;
        }

        /// <summary>
        /// As an iterator, it reads CultureInfo.CurrentCulture when each value is produced, not
        /// when the column is built, and the valve selector runs again on every enumeration.
        /// </summary>
        private IEnumerable<object> GetValues(IEnumerable<double> values, IValueConverter converter)
        {
            foreach (var value in values)
            {
                yield return converter.Convert(value, typeof(double), "", CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Columns are added in the order they appear in the export; an empty valve list still
        /// yields every column with its header and unit but no data.
        /// </summary>
        private void Populate()
        {   
            _valvePlacements.Add(CreateDoubleUnitColumn(CoreStrings.Valve_MD, "True_Vertical_Depth", ValveParameters.Select(v => v.ValveMD)));
            _valvePlacements.Add(CreateDoubleUnitColumn(CoreStrings.Valve_TVD, "True_Vertical_Depth", ValveParameters.Select(v => v.ValveTVD)));
            // Text columns get an empty unit.
            _valvePlacements.Add(CreateStringUnitColumn(CoreStrings.Valve_Series, ValveParameters.Select(v => v.ValveSeries)));
            _valvePlacements.Add(CreateStringUnitColumn(CoreStrings.Valve_Type, ValveParameters.Select(v => v.ValveType)));
            _valvePlacements.Add(CreateDoubleUnitColumn(CoreStrings.Valve_PortSize, "Inside_Diameter", ValveParameters.Select(v => v.ValvePortDiameter)));
            _valvePlacements.Add(CreateDoubleUnitColumn(CoreResourceStrings.Valve_SpringPressure, "Pressure", ValveParameters.Select(v => v.ValveSpringPressure)));
            _valvePlacements.Add(CreateDoubleUnitColumn(CoreStrings.Valve_Ptrd, "Pressure", ValveParameters.Select(v => v.ValvePtrd)));
            _valvePlacements.Add(CreateDoubleUnitColumn(CoreStrings.Valve_Ptro, "Pressure", ValveParameters.Select(v => v.ValvePtro)));
            _valvePlacements.Add(CreateDoubleUnitColumn(CoreResourceStrings.Valve_GasRate, "Gas_Flowrate", ValveParameters.Select(v => v.ValveGasRate)));

            // The second group holds the pressures, rates and temperatures at each valve.
            _valveHydraulics.Add(CreateDoubleUnitColumn(CoreResourceStrings.Valve_InjectionPressure, "Pressure", ValveParameters.Select(v => v.ValveInjectionPressure)));
            _valveHydraulics.Add(CreateDoubleUnitColumn(CoreResourceStrings.Valve_ProductionPressure, "Pressure", ValveParameters.Select(v => v.ValveProductionPressure)));
            _valveHydraulics.Add(CreateDoubleUnitColumn(CoreResourceStrings.Valve_ActualUnloadingGasInjectionRate, "Gas_Flowrate", ValveParameters.Select(v => v.ValveActualUnloadingGasInjectionRate)));
            _valveHydraulics.Add(CreateDoubleUnitColumn(CoreResourceStrings.Valve_ActualUnloadingLiquidRate, "Liquid_Flowrate", ValveParameters.Select(v => v.ValveActualUnloadingLiquidRate)));
            _valveHydraulics.Add(CreateDoubleUnitColumn(CoreResourceStrings.Valve_OpeningPressure, "Pressure", ValveParameters.Select(v => v.ValveOpeningPressure)));
            _valveHydraulics.Add(CreateDoubleUnitColumn(CoreResourceStrings.Valve_ClosingPressure, "Pressure", ValveParameters.Select(v => v.ValveClosingPressure)));
            _valveHydraulics.Add(CreateDoubleUnitColumn(CoreResourceStrings.Valve_ProductionTemperature, "Temperature", ValveParameters.Select(v => v.ValveProductionTemperature)));
            _valveHydraulics.Add(CreateDoubleUnitColumn(CoreResourceStrings.Valve_Temperature, "Temperature", ValveParameters.Select(v => v.ValveTemperature)));
        }

        /// <summary>
        /// Holds one exported column; Header and Name return the same text.
        /// </summary>
        public class DataUnitColumn : Engineering.CommonInterfaces.IDataUnitColumn
        {
            public DataUnitColumn(string header, string unit, IEnumerable<object> data)
            {
                Name = header;
                Unit = unit;
                // Data is stored as given and is not copied, so it stays lazy.
                Data = data;
            }
            public string Name { get; }
            public string Unit { get; }
            public string Header { get { return Name; } }
            public IEnumerable<object> Data { get; }
        }
    }  
}
