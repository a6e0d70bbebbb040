/*
 * Maps between unit symbols of the application's unit catalog and the names OLGA expects, and
 * converts values into the active unit system. A Units instance holds a list of UnitMap entries;
 * lookups take the first entry matching both parameter type and symbol, and anything unmatched
 * passes through unchanged. ConvertTo, GetSIUnit and GetUnit read the unit service from
 * ServiceDirectory, and the last two also read the active system from UnitManager.Instance. They
 * return NaN or null when what they need is missing.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.Olga
{
	public class Units
	{
		/// <summary>
		/// Built by InitializeUnitMap; entry order matters, because every lookup returns the first
		/// match.
		/// </summary>
		private List<UnitMap> _unitMapList;
		public List<UnitMap> UnitMapList
		{
			get { return _unitMapList; }
		}

		public Units() 
		{
			InitializeUnitMap();
		}

		/// <summary>
		/// Replaces the whole list, so calling it again discards entries added through UnitMapList.
		/// One OLGA symbol can appear under several parameter types, as "Sm3/Sm3" does for
		/// gas-to-liquid and liquid-to-gas ratios, so lookups also match on the type.
		/// </summary>
		public void InitializeUnitMap()
		{
			_unitMapList = new List<UnitMap>()
			{
				new UnitMap("F","degF", UnitsType.ParameterType.Temperature),
				new UnitMap("C","degC", UnitsType.ParameterType.Temperature),
				new UnitMap("psia","psi", UnitsType.ParameterType.Pressure),
				new UnitMap("Sm3/d","sm3/d", UnitsType.ParameterType.Liquid_Flowrate),
				new UnitMap("Sm3/s","sm3/s", UnitsType.ParameterType.Liquid_Flowrate),
				new UnitMap("scf/STB","SCF/STB", UnitsType.ParameterType.Gas_To_Liquid_Ratio),
				new UnitMap("Sm3/Sm3","sm3/sm3", UnitsType.ParameterType.Gas_To_Liquid_Ratio),
				new UnitMap("***************","STB/MMSCF", UnitsType.ParameterType.Liquid_To_Gas_Ratio),
				new UnitMap("Sm3/Sm3","sm3/sm3", UnitsType.ParameterType.Liquid_To_Gas_Ratio),
				new UnitMap("Btu/ft2-h-F","Btu/(h.degF.ft2)", UnitsType.ParameterType.Heat_Transfer_Coefficient),
				new UnitMap("W/m2-C","J/(s.degC.m2)", UnitsType.ParameterType.Heat_Transfer_Coefficient),
				new UnitMap("cal/m2-h-C","kcal/(h.degC.m2)", UnitsType.ParameterType.Heat_Transfer_Coefficient,1000),
				new UnitMap("W/m2-C","J/(s.degC.m2)", UnitsType.ParameterType.Heat_Transfer_Coefficient),
				new UnitMap("BTU/lbm-F","Btu/(lbm.degF)" , UnitsType.ParameterType.Heat_Capacity),
				new UnitMap("J/kg-K","J/(kg.K)", UnitsType.ParameterType.Heat_Capacity),
				new UnitMap("1/s","c/s", UnitsType.ParameterType.Rotational_Velocity),
				new UnitMap("rpm","c/min", UnitsType.ParameterType.Rotational_Velocity),
				new UnitMap("h","hr", UnitsType.ParameterType.Time),
				new UnitMap("-","fract.", UnitsType.ParameterType.Fraction),
				new UnitMap("Btu/ft-h-R","Btu/(h.degF.ft)", UnitsType.ParameterType.Thermal_Conductivity),
				new UnitMap("W/m-K","W/(m.K)", UnitsType.ParameterType.Thermal_Conductivity)
			};
		}

		/// <summary>
		/// Returns the scale factor for an OLGA unit of the given type, or 1 when no entry matches.
		/// Example: ("cal/m2-h-C", Heat_Transfer_Coefficient) gives 1000, the only entry with a
		/// non-default factor, while ("cal/m2-h-C", Temperature) gives 1.
		/// </summary>
		public double UnitFactor(string OLGAUnit, UnitsType.ParameterType measurementName)
		{
			UnitMap unitMap = _unitMapList.FirstOrDefault(x => x.UnitParameterType == measurementName && x.OlgaUnit == OLGAUnit);
			return unitMap != null ? unitMap.Factor : 1;
		}

		/// <summary>
		/// Converts val from the catalog's invariant-system unit into the unit of the same
		/// measurement in UnitManager's active system. NaN input, or a missing service, catalog,
		/// manager or active system, yields NaN.
		/// </summary>
		public double ConvertTo(UnitsType.ParameterType measurementName, double val)
		{
			if (double.IsNaN(val))
				return double.NaN;
			var unitService = ServiceDirectory.GetService<IUnitServiceSettings>();
			if (unitService != null)
			{
				// The measurement is looked up by the enum name, so a ParameterType name must
				// match a measurement name in the catalog.
				var fromUnitMeasurement = unitService.CurrentCatalog.GetUnitMeasurement(measurementName.ToString());
				var fromUnit = unitService.InvariantSystem.GetUnit(fromUnitMeasurement);
				var catalog = unitService.CurrentCatalog;
				if (catalog != null)
				{
					var unitManager = UnitManager.Instance;
					if (unitManager != null && unitManager.UnitSystem != null)
					{
						var toUnit = unitService.CurrentCatalog.GetSystem(unitManager.UnitSystem).GetUnit(fromUnitMeasurement);

						return catalog.GetConverter(fromUnit, toUnit).Convert(val);
					}
				}
			}
			return double.NaN;
		}
		

		/// <summary>
		/// Returns the OLGA name of the invariant-system unit for the measurement, or null when
		/// there is no unit service.
		/// </summary>
		public object GetSIUnit(UnitsType.ParameterType measurementName)
		{
			if (!measurementName.ToString().Equals(string.Empty))
			{
				var unitService = ServiceDirectory.GetService<IUnitServiceSettings>();
				if (unitService != null)
				{

					var unitMeasurement = unitService.CurrentCatalog.GetUnitMeasurement(measurementName.ToString());
					var siUnit = unitService.InvariantSystem.GetUnit(unitMeasurement);
					return GetOlgaUnitEquivalent(measurementName, siUnit);
				}

			}
			return null;
		}

		/// <summary>
		/// Like GetSIUnit, but uses the active UnitManager system and returns null when the service
		/// or the active system is missing; equipment Unit strings are taken from this result via
		/// ToString.
		/// </summary>
		public object GetUnit(UnitsType.ParameterType measurementName)
		{
			if (!measurementName.ToString().Equals(string.Empty))
			{
				var unitService = ServiceDirectory.GetService<IUnitServiceSettings>();
				if (unitService != null)
				{

					var unitMeasurement = unitService.CurrentCatalog.GetUnitMeasurement(measurementName.ToString());
					var unitManager = UnitManager.Instance;
					if (unitManager.UnitSystem != null)
					{
						var unit = unitService.CurrentCatalog.GetSystem(unitManager.UnitSystem).GetUnit(unitMeasurement);
						return GetOlgaUnitEquivalent(measurementName, unit);
					}

				}

			}
			return null;
		}

		/// <summary>
		/// Looks up the catalog symbol under the given type: Temperature with "degF" gives "F",
		/// while a type with no entries, such as Length, returns the catalog symbol unchanged.
		/// </summary>
		public object GetOlgaUnitEquivalent(UnitsType.ParameterType measurementName, IUnit stingrayUnit)
		{
			UnitMap unitMap = _unitMapList.FirstOrDefault(x => x.UnitParameterType == measurementName && x.StingrayUnit == stingrayUnit.Symbol);
			return unitMap != null ? unitMap.OlgaUnit : stingrayUnit.Symbol;
		}
	}

	/// <summary>
	/// Pairs one OLGA unit name with one catalog unit symbol for one parameter type, with a factor
	/// that defaults to 1.
	/// </summary>
	public class UnitMap
	{
		public double Factor { get; set; }
		public string OlgaUnit { get; set; }
		public string StingrayUnit { get; set; }
		public UnitsType.ParameterType UnitParameterType { get; set; }

		public UnitMap(string olgaUnit, string stingrayUnit, UnitsType.ParameterType unitParameterType, double factor = 1)
		{
			OlgaUnit = olgaUnit;
			StingrayUnit = stingrayUnit;
			UnitParameterType = unitParameterType;
			Factor = factor;
		}
	}
}
