/*
 * Converts domain equipment objects into OLGA process-equipment records: valves from chokes and
 * subsurface safety valves, compressors, and loss elements from heat exchangers, expanders and
 * generic equipment. Each GenerateFrom fills the inherited Type, Tag, Label and position lists on
 * an instance. Sizes are converted through UnitManager.Instance.OlgaUnits into the active unit
 * system, and each method then logs the first label. Compressors and losses also register their
 * extra variables in OlgaData.ExtraData. Values lists are appended to, not replaced, so a second
 * call on one instance adds further entries while the log still reports the first label.
 */
using System.Collections.Generic;
using System.Globalization;
using Velroren.Production.Engineering.Model.StandardDomain;
namespace Velroren.Production.Engineering.Simulation.Olga
{
	/// <summary>
	/// OLGA valve record; Diameter and Model are its own keyword variables, named DIAMETER and
	/// MODEL, next to the inherited ProcessEquipment fields.
	/// </summary>
	public class OlgaValve : ProcessEquipment
	{
		public OlgaVariable Diameter { get; set; }
		public OlgaVariable Model { get; set; }
		/// <summary>
		/// Valve model keywords; every GenerateFrom overload writes HYDROVALVE, using the enum name
		/// itself as the value.
		/// </summary>
		internal enum ValveModel
		{
			GASSIZING,
			HYDROVALVE
		}

		public OlgaValve()
		{
			Diameter = new OlgaVariable("DIAMETER");
			Model = new OlgaVariable("MODEL");
		}

		/// <summary>
		/// Places a choke on a flowline section at the given boundary of pipe sectionName. Example:
		/// flowlineTag "FL1" and name "CK1  " give "FL1." followed by ConvertToOlga("CK1"), because
		/// trailing spaces are trimmed first. The Label keeps the raw, untrimmed choke name.
		/// </summary>
		internal void GenerateFrom(Choke choke, string sectionName, string flowlineTag, int sectionBoundary)
		{
			var units = UnitManager.Instance;
			Label.Values.Add(choke.Name);
			Type = "VALVE";
			Pipe.Values.Add(sectionName);
			SectionBoundary.Values.Add(sectionBoundary.ToString(CultureInfo.InvariantCulture));
			Tag = flowlineTag + "." + ConversionHelper.ConvertToOlga(choke.Name.TrimEnd(' '));

			Model.Values.Add(ValveModel.HYDROVALVE.ToString());

			// Both DefaultUnit and Unit take the OLGA symbol of the active system's length unit;
			// GetUnit returns null when no unit service or unit system is available, so this step
			// needs both to be set up.
			Diameter.DefaultUnit = units.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
			Diameter.Unit = units.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
			// ConvertTo takes the bean size from the invariant unit into the active system, and it
			// is written with invariant culture so a value like 0.05 keeps its dot on any locale;
			// a NaN bean size stays NaN.
			Diameter.Values.Add(units.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, choke.BeanSize).ToString(CultureInfo.InvariantCulture));

			Logger.Write("Converted " + Label.Values[0], MessageType.mtInfo);
		}


		/// <summary>
		/// Places a subsurface safety valve in a well by absolute position instead of a section
		/// boundary. Tag is "VALVE_" + well + "_" + converted name, and Label is the same string
		/// without the "VALVE_" prefix.
		/// </summary>
		internal void GenerateFrom(SSSV sssv, List<OlgaPipe> pipes, double totalDepth, bool isInjection, string wellName)
		{
			var units = UnitManager.Instance;

			Type = "VALVE";
			Tag = Type + "_" + wellName + "_" + ConversionHelper.ConvertToOlga(sssv.Name.TrimEnd(' '));
			Label.Values.Add(wellName + "_" + ConversionHelper.ConvertToOlga(sssv.Name.TrimEnd(' ')));
			// Only a DownholeLocation yields a position; for any other location type no
			// AbsPosition entry is written.
			var location = sssv.Location as DownholeLocation;
			if (location != null)
			{
				// For injection the position is the top measured depth itself; otherwise it is
				// counted back from totalDepth. With totalDepth 3000 and top depth 2500, a
				// production well gets 500, while an injection well gets 2500.
				AbsPosition.Values.Add(isInjection
					? location.TopMeasuredDepth.ToString(CultureInfo.InvariantCulture)
					: (totalDepth - location.TopMeasuredDepth).ToString(CultureInfo.InvariantCulture));
			}

			Model.Values.Add(ValveModel.HYDROVALVE.ToString());

			Diameter.DefaultUnit = units.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
			Diameter.Unit = units.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
			// The SSSV diameter comes from BeanID and is converted the same way as a choke's bean
			// size.
			Diameter.Values.Add(units.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, sssv.BeanID).ToString(CultureInfo.InvariantCulture));

			Logger.Write("Converted " + Label.Values[0], MessageType.mtInfo);
		}

		/// <summary>
		/// Same downhole placement and naming as the SSSV overload, applied to a choke, with the
		/// diameter taken from BeanSize.
		/// </summary>
		internal void GenerateFrom(Choke choke, List<OlgaPipe> pipes, double totalDepth, bool isInjection, string wellName)
		{
			var units = UnitManager.Instance;

			Type = "VALVE";
			Tag = Type + "_" + wellName + "_" + ConversionHelper.ConvertToOlga(choke.Name.TrimEnd(' '));
			Label.Values.Add(wellName + "_" + ConversionHelper.ConvertToOlga(choke.Name.TrimEnd(' ')));
			var location = choke.Location as DownholeLocation;
			if (location != null)
			{
				AbsPosition.Values.Add(isInjection
					? location.TopMeasuredDepth.ToString(CultureInfo.InvariantCulture)
					: (totalDepth - location.TopMeasuredDepth).ToString(CultureInfo.InvariantCulture));
			}

			Model.Values.Add(ValveModel.HYDROVALVE.ToString());

			Diameter.DefaultUnit = units.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
			Diameter.Unit = units.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
			Diameter.Values.Add(units.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, choke.BeanSize).ToString(CultureInfo.InvariantCulture));

			Logger.Write("Converted " + Label.Values[0], MessageType.mtInfo);
		}

	}
	/// <summary>
	/// OLGA compressor record with diameter, RPM limits and a security factor as extra variables.
	/// </summary>
	public class OlgaCompressor : ProcessEquipment
	{
		public OlgaVariable SecurityFactor { get; set; }
		public OlgaVariable MinRPM { get; set; }
		public OlgaVariable MaxRPM { get; set; }
		public OlgaVariable Diameter { get; set; }

		public OlgaCompressor()
		{
			Diameter = new OlgaVariable("DIAMETER");
			MaxRPM = new OlgaVariable("MAXRPM");
			MinRPM = new OlgaVariable("MINRPM");
			SecurityFactor = new OlgaVariable("SECURITYFACTOR");
		}


		/// <summary>
		/// Places a compressor at a section boundary like the section choke overload, with the raw
		/// name as Label. No numeric values are set, only units for Diameter, MaxRPM and MinRPM;
		/// SecurityFactor gets no unit.
		/// </summary>
		internal void GenerateFrom(Compressor stingrayComp, string sectionName, string flowlineTag, int sectionBoundary)
		{
			var units = UnitManager.Instance;
			
			Type = "COMPRESSOR";
			Pipe.Values.Add(sectionName);
			SectionBoundary.Values.Add(sectionBoundary.ToString(CultureInfo.InvariantCulture));
			Tag = flowlineTag + "." + ConversionHelper.ConvertToOlga(stingrayComp.Name.TrimEnd(' '));
			Label.Values.Add(stingrayComp.Name);

			Diameter.DefaultUnit = units.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
			Diameter.Unit = units.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();

			MaxRPM.DefaultUnit = units.OlgaUnits.GetUnit(UnitsType.ParameterType.Rotational_Velocity).ToString();
			MaxRPM.Unit = units.OlgaUnits.GetUnit(UnitsType.ParameterType.Rotational_Velocity).ToString();

			MinRPM.DefaultUnit = units.OlgaUnits.GetUnit(UnitsType.ParameterType.Rotational_Velocity).ToString();
			MinRPM.Unit = units.OlgaUnits.GetUnit(UnitsType.ParameterType.Rotational_Velocity).ToString();

			// Registers this instance together with its four extra variables in
			// OlgaData.ExtraData.
			OlgaData.ExtraData.Add(this, new[] { Diameter, SecurityFactor, MaxRPM, MinRPM });
			Logger.Write("Converted " + Label.Values[0], MessageType.mtInfo);
		}
	}
	/// <summary>
	/// OLGA loss element carrying positive and negative coefficients, built from heat exchangers,
	/// expanders and generic equipment.
	/// </summary>
	public class OlgaLoss : ProcessEquipment
	{
		public OlgaVariable NegCoeff { get; set; }
		public OlgaVariable PosCoeff { get; set; }
		public OlgaLoss()
		{
			PosCoeff = new OlgaVariable("POSCOEFF");
			NegCoeff = new OlgaVariable("NEGCOEFF");
		}

		/// <summary>
		/// Places the loss at the section boundary and appends ".Loss" to both Tag and Label, so a
		/// heat exchanger named "HX1" gets the label "HX1.Loss". The coefficients are registered in
		/// OlgaData.ExtraData with no values or units set.
		/// </summary>
		internal void GenerateFrom(HeatExchanger stingrayHeat, string sectionName, string flowlineTag, int sectionBoundary)
		{
			var units = UnitManager.Instance;
			Type = "LOSS";
			Pipe.Values.Add(sectionName);
			SectionBoundary.Values.Add(sectionBoundary.ToString());
			Tag = flowlineTag + "." + ConversionHelper.ConvertToOlga(stingrayHeat.Name.TrimEnd(' ')) + ".Loss";
			Label.Values.Add(stingrayHeat.Name + ".Loss");

			OlgaData.ExtraData.Add(this, new[] { PosCoeff, NegCoeff });
			Logger.Write("Converted " + Label.Values[0], MessageType.mtInfo);
		}
		/// <summary>
		/// Same placement and naming as the heat-exchanger overload, applied to an expander.
		/// </summary>
		internal void GenerateFrom(Expander stingrayExpander, string sectionName, string flowlineTag, int sectionBoundary)
		{
			var units = UnitManager.Instance;
			Type = "LOSS";
			Pipe.Values.Add(sectionName);
			SectionBoundary.Values.Add(sectionBoundary.ToString(CultureInfo.InvariantCulture));
			Tag = flowlineTag + "." + ConversionHelper.ConvertToOlga(stingrayExpander.Name.TrimEnd(' ')) + ".Loss";
			Label.Values.Add(stingrayExpander.Name + ".Loss");

			OlgaData.ExtraData.Add(this, new[] { PosCoeff, NegCoeff });
			Logger.Write("Converted " + Label.Values[0], MessageType.mtInfo);
		}

		/// <summary>
		/// Same placement and naming as the heat-exchanger overload, applied to generic equipment.
		/// </summary>
		internal void GenerateFrom(GenericEquipment genericEquipment, string sectionName, string flowlineTag, int sectionBoundary)
		{
			var units = UnitManager.Instance;
			Type = "LOSS";
			Pipe.Values.Add(sectionName);
			SectionBoundary.Values.Add(sectionBoundary.ToString(CultureInfo.InvariantCulture));
			Tag = flowlineTag + "." + ConversionHelper.ConvertToOlga(genericEquipment.Name.TrimEnd(' ')) + ".Loss";
			Label.Values.Add(genericEquipment.Name + ".Loss");

			OlgaData.ExtraData.Add(this, new[] { PosCoeff, NegCoeff });
			Logger.Write("Converted " + Label.Values[0], MessageType.mtInfo);
		}
	}
}
