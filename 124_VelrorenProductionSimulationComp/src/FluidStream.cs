/*
 * Wraps a native fluid-engine stream record (fman_stream_type) so that stock-tank and flowing
 * fluid properties can be read in SI units. A stream is built in one of two ways: from a fluid
 * plus rate, pressure and temperature or enthalpy, which are converted to engine units and written
 * into the record, or from a record the engine has already filled. Every setter clears two
 * validity flags, and StreamData recomputes stock-tank then flowing properties through locked
 * native calls whenever a flag is clear. Each property getter then reads one record field by
 * reflection, found by the SProp ordinal, and converts it with the unit from the StreamProps
 * table; the static lookup arrays are built once, on first construction.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using System;
using System.Diagnostics;
using System.Reflection;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using PipesimCSLink;

namespace Velroren.Production.Simulation.Components
{
	// C# implementation of simpeng FluidStream
	internal class FluidStream : PSComponent
	{


		
		#region Nested struct

		/// <summary>
		/// Tag carried by each StreamProps entry: Flowing for values at the stream's own
		/// conditions, StkTank for stock-tank values.
		/// </summary>
		private enum SPropType
		{
			StkTank,
			Flowing,
		}

		/// <summary>
		/// List of enum StreamProperty.
		/// </summary>
		private enum SProp
		{
			/// <summary>
			/// Each name must match a public field of fman_stream_type, because
			/// InitializeStaticMembers looks fields up by these names. Each member's ordinal is the
			/// index into myFieldInfoArray and myFieldUnitArray, so both arrays follow the enum
			/// order; GetField returns null for a name with no matching field.
			/// </summary>
			ptmbP,
			ptmbT,
			ptwtot,
			ptwliq,
			ptwoil,
			ptwwtr,
			ptfrnl,
			ptmfl,
			ptwcut,
			ptfrnwl,
			ptfrnol,
			ptgsg,
			ptgmwt,
			ptrsl,
			ptrso,
			ptrsw,
			ptrsl_c,
			ptrso_c,
			ptrsw_c,
			ptpbub,
			ptenth,
			ptentr,
			ptgasz,
			ptstnl,
			ptstnw,
			ptstno,
			ptstnwo,
			ptfvfr,
			ptdg,
			ptdl,
			ptdo,
			ptdw,
			ptdns,
			ptdave,
			ptvisg,
			ptvisl,
			ptvislvr,
			ptviso,
			ptvisw,
			ptvism,
			ptcpg,
			ptcpo,
			ptcpw,
			ptcpl,
			ptcpm,
			ptkgas,
			ptkoil,
			ptkwtr,
			ptkliq,
			ptkmix,
			ptwgas,
			ptvliq_bbld,
			ptvoil_bbld,
			ptvwat_bbld,
			ptvgas_scfd6,
			ptvgas_scfd6_spge,
			ptvtot_cfd,
			ptvgas_cfd,
			ptoil_co,
			pterosv,
			ptcpcv,
			ptvsonic,
			ptjtcoef,
			ptfvfw,
			ptfvfl,
			ptfvfo,
			ptfvfg,
			ptdense,
			ptiert,
			ptierm,
			ptcompflags,
			ppchoice,
			thchoice,
			ppmethod,
			thmethod,
			stwtot,
			stwgas,
			stwoil,
			stwwat,
			stmwt,
			stgmwt,
			stliq,
			stoil,
			stgas,
			stwtr,
			stglr,
			stgor,
			stlgr,
			stogr,
			stwgr,
			stgwr,
			stwcut,
			stfrnwl,
			stfrnol,
			xstmvol,
			stdg,
			stgsg,
			stdl,
			stdo,
			stdw,
			stlsg,
			stosg,
			stwsg,
			stfrnl,
			stdns,
			stped,
			stted,
			stpewf,
			stmfg,
			stmfwl,
			stmfwt,
			stmfol,
			stmfot
		}

		/// <summary>
		/// One row of the StreamProps table: the enum member, its category, display texts, and the
		/// unit-category string that GetProperty passes to UnitConverterFactory when converting
		/// that field from engine units to SI.
		/// </summary>
		private struct SPStruct
		{
			public SProp enumValue;
			public SPropType type;
			public string name;
			public string shortDesc;
			public string description;
			public string unit;

			public SPStruct(SProp enumValue, SPropType type, string shortDesc, string description, string unit)
			{
				this.enumValue = enumValue;
				this.type = type;
				// The name is derived from the enum member, so it always equals the field name
				// used by the reflection lookup.
				this.name = enumValue.ToString();
				this.shortDesc = shortDesc;
				this.description = description;
				this.unit = unit;
			}
		}
		#endregion

		/// <summary>
		/// Says which quantity irate holds; it selects both the unit category used for conversion
		/// and the code written into irtype (LIQ, GAS or MASS). None is rejected by SetFlowrate and
		/// GetFlowrate.
		/// </summary>
		internal enum RateType
		{
			None,
			Liquid,
			Mass,
			Gas
		}

		// debug mode static members
		private static bool isDebug = false;
		/// <summary>
		/// Debug settings are process-wide: SetDebug stores them here, and the next FluidStream
		/// constructor applies them once to the engine and then clears isDebug.
		/// </summary>
		private static int debugFlag;
		private static bool debugVal;
		private static bool isLogging = false;
		/// <summary>
		/// Logging works the same way: the Logging setter records a change in setLogging, and the
		/// next constructor pushes isLogging to the engine and clears setLogging. A change
		/// therefore has no effect until another stream is created.
		/// </summary>
		private static bool setLogging = false;

		// debug and initialization static members
		private static bool isInitialized = false;

		// static array storing all the possible stream property info
		static private readonly SPStruct[] StreamProps = new SPStruct[] {
			new SPStruct(SProp.ptmbP, SPropType.Flowing, "Pres", "Pressure", "Pressure"),
			new SPStruct(SProp.ptmbT, SPropType.Flowing, "Temp", "Temperature", "Temperature"),
			new SPStruct(SProp.ptwtot, SPropType.Flowing, "MassFlow", "Total mass flowrate", "Mass_Flowrate"),
			new SPStruct(SProp.ptwliq, SPropType.Flowing, "Liq MFR", "Liquid mass flowrate", "Mass_Flowrate"),
			new SPStruct(SProp.ptwoil, SPropType.Flowing, "Oil MFR", "Hydrocarbon liquid mass flowrate", "Mass_Flowrate"),
			new SPStruct(SProp.ptwwtr, SPropType.Flowing, "Wtr MFR", "Aqueous liquid mass flowrate", "Mass_Flowrate"),
			new SPStruct(SProp.ptfrnl, SPropType.Flowing, "VF Liq", "Fraction liquid by volume", "Fraction"),
			new SPStruct(SProp.ptmfl, SPropType.Flowing, "MF Liq", "Fraction liquid", "Fraction"),
			new SPStruct(SProp.ptwcut, SPropType.Flowing, "V% Wtr", "Volume % water in liquid", "Percent"),
			new SPStruct(SProp.ptfrnwl, SPropType.Flowing, "Wtr/Liq", "fraction water in the liquid", "Fraction"),
			new SPStruct(SProp.ptfrnol, SPropType.Flowing, "Oil/Liq", "fraction oil   in the liquid", "Fraction"),
			new SPStruct(SProp.ptgsg, SPropType.Flowing, "Gas SG", "Gas S.G. (M.W./air M.W.) (gas density/air density)", "Fraction"),
			new SPStruct(SProp.ptgmwt, SPropType.Flowing, "Gas MolWt", "Gas Molecular weight", ""),
			new SPStruct(SProp.ptrsl, SPropType.Flowing, "RS Liq", "Liquid Solution gas at P & T", "Gas_To_Liquid_Ratio"),
			new SPStruct(SProp.ptrso, SPropType.Flowing, "RS Oil", "Oil    Solution gas at P & T", "Gas_To_Liquid_Ratio"),
			new SPStruct(SProp.ptrsw, SPropType.Flowing, "RS Water", "Water  Solution gas at P & T", "Gas_To_Liquid_Ratio"),
			new SPStruct(SProp.ptrsl_c, SPropType.Flowing, "PRS Liq", "Potential Liquid Solution gas at P & T", "Gas_To_Liquid_Ratio"),
			new SPStruct(SProp.ptrso_c, SPropType.Flowing, "PRS Oil", "Potential Oil    Solution gas at P & T", "Gas_To_Liquid_Ratio"),
			new SPStruct(SProp.ptrsw_c, SPropType.Flowing, "PRS Wtr", "Potential Water  Solution gas at P & T", "Gas_To_Liquid_Ratio"),
			new SPStruct(SProp.ptpbub, SPropType.Flowing, "PBub", "bubble point pressure at tmbal", "Pressure"),
			new SPStruct(SProp.ptenth, SPropType.Flowing, "Enthalpy", "mixture enthalpy", "Heat_Per_Mass"),
			new SPStruct(SProp.ptentr, SPropType.Flowing, "Entropy", "mixture entropy", "Heat_Capacity"),
			new SPStruct(SProp.ptgasz, SPropType.Flowing, "Gas Zfact", "Gas compressability", "Compressibility"),
			new SPStruct(SProp.ptstnl, SPropType.Flowing, "L/G ST", "Liquid/gas surface tension", "Surface_Tension"),
			new SPStruct(SProp.ptstnw, SPropType.Flowing, "W/G ST", "water/gas  surface tension", "Surface_Tension"),
			new SPStruct(SProp.ptstno, SPropType.Flowing, "O/G ST", "oil/gas    surface tension", "Surface_Tension"),
			new SPStruct(SProp.ptstnwo, SPropType.Flowing, "O/W ST", "oil/water  surface tension", "Surface_Tension"),
			new SPStruct(SProp.ptfvfr, SPropType.Flowing, "Oil FVF", "Oil Formation Volume Factor", ""),
			new SPStruct(SProp.ptdg, SPropType.Flowing, "Gas Dens", "Gas density", "Density"),
			new SPStruct(SProp.ptdl, SPropType.Flowing, "Liq Dens", "Liquid density", "Density"),
			new SPStruct(SProp.ptdo, SPropType.Flowing, "Oil Dens", "Oil density", "Density"),
			new SPStruct(SProp.ptdw, SPropType.Flowing, "Wtr Dens", "Water density", "Density"),
			new SPStruct(SProp.ptdns, SPropType.Flowing, "Mix Dens", "No-slip mixture density", "Density"),
			new SPStruct(SProp.ptdave, SPropType.Flowing, "SlipDens", "slip mixture density", "Density"),
			new SPStruct(SProp.ptvisg, SPropType.Flowing, "Gas Visc", "Gas viscosity", "Oil_Viscosity"),
			new SPStruct(SProp.ptvisl, SPropType.Flowing, "Liq Visc", "Liquid viscosity", "Oil_Viscosity"),
			new SPStruct(SProp.ptvislvr, SPropType.Flowing, "VR Visc", "Liquid viscosity from volume ratio", "Oil_Viscosity"),
			new SPStruct(SProp.ptviso, SPropType.Flowing, "Oil Visc", "Oil Viscosity", "Oil_Viscosity"),
			new SPStruct(SProp.ptvisw, SPropType.Flowing, "Wtr Visc", "Water Viscosity", "Oil_Viscosity"),
			new SPStruct(SProp.ptvism, SPropType.Flowing, "Mix Visc", "no-slip mixture Viscosity", "Oil_Viscosity"),
			new SPStruct(SProp.ptcpg, SPropType.Flowing, "Gas HC", "Gas heat capacity", "Heat_Capacity"),
			new SPStruct(SProp.ptcpo, SPropType.Flowing, "Oil HC", "Oil heat capacity", "Heat_Capacity"),
			new SPStruct(SProp.ptcpw, SPropType.Flowing, "Wtr HC", "Water heat capacity", "Heat_Capacity"),
			new SPStruct(SProp.ptcpl, SPropType.Flowing, "Liq HC", "Liquid heat capacity", "Heat_Capacity"),
			new SPStruct(SProp.ptcpm, SPropType.Flowing, "Mix HC", "no-slip mixture heat capacity", "Heat_Capacity"),
			new SPStruct(SProp.ptkgas, SPropType.Flowing, "Gas Cond", "Gas thermal conductivity", "Thermal_Conductivity"),
			new SPStruct(SProp.ptkoil, SPropType.Flowing, "Oil Cond", "Oil thermal conductivity", "Thermal_Conductivity"),
			new SPStruct(SProp.ptkwtr, SPropType.Flowing, "Wtr Cond", "Water thermal conductivity", "Thermal_Conductivity"),
			new SPStruct(SProp.ptkliq, SPropType.Flowing, "Liq Cond", "Liq.thermal conductivity", "Thermal_Conductivity"),
			new SPStruct(SProp.ptkmix, SPropType.Flowing, "Mix Cond", "no-slip mixture thermal cond.", "Thermal_Conductivity"),
			new SPStruct(SProp.ptwgas, SPropType.Flowing, "Free Gas", "Free gas mass flowrate", "Mass_Flowrate"),
			new SPStruct(SProp.ptvliq_bbld, SPropType.Flowing, "Liq VFR", "Liquid volumetric flowrate", "Liquid_Flowrate"),
			new SPStruct(SProp.ptvoil_bbld, SPropType.Flowing, "Oil VFR", "Oil    volumetric flowrate", "Liquid_Flowrate"),
			new SPStruct(SProp.ptvwat_bbld, SPropType.Flowing, "Wtr VFR", "Water  volumetric flowrate", "Liquid_Flowrate"),
			new SPStruct(SProp.ptvgas_scfd6, SPropType.Flowing, "Gas VFR", "gas    volumetric flowrate", "Gas_Flowrate"),
			new SPStruct(SProp.ptvgas_scfd6_spge, SPropType.Flowing, "STGas VF", "stock-tank gas volumetric flowrate for single-phase gas equations", "Gas_Flowrate"),
			new SPStruct(SProp.ptvtot_cfd, SPropType.Flowing, "Tot VFR", "total volumetric flowrate", "Total_Flowrate"),
			new SPStruct(SProp.ptvgas_cfd, SPropType.Flowing, "Gas VFR", "gas   volumetric flowrate", "Total_Flowrate"),
			new SPStruct(SProp.ptoil_co, SPropType.Flowing, "Oil Z", "oil compressibility above bubble point", "Compressibility"),
			new SPStruct(SProp.pterosv, SPropType.Flowing, "Eros Vel", "erosional velocity", "Corrosion_Rate"),
			new SPStruct(SProp.ptcpcv, SPropType.Flowing, "HC Ratio", "Heat Capacity ratio, Cp/Cv: 1.26 in black oil, thereabouts in compositional", "Fraction"),
			new SPStruct(SProp.ptvsonic, SPropType.Flowing, "SonicVel", "Sonic velocity", "Flow_Velocity"),
			new SPStruct(SProp.ptjtcoef, SPropType.Flowing, "JT coef", "Joule-Thompson coefficient", "Temperature_Per_Pressure"),
			new SPStruct(SProp.ptfvfw, SPropType.Flowing, "Wtr FVF", "water FVF", ""),
			new SPStruct(SProp.ptfvfl, SPropType.Flowing, "Liq FVF", "liquid FVF", ""),
			new SPStruct(SProp.ptfvfo, SPropType.Flowing, "Oil FVF", "oil FVF (same as ptfvfr)", ""),
			new SPStruct(SProp.ptfvfg, SPropType.Flowing, "Gas FVF", "gas FVF", ""),
			new SPStruct(SProp.ptdense, SPropType.Flowing, "Flag", "true if gabfc.f flagged dense phase", ""),
			new SPStruct(SProp.ptiert, SPropType.Flowing, "MBal Err", "Mass balance table error codes", ""),
			new SPStruct(SProp.ptierm, SPropType.Flowing, "MB Flag", "Flag for mass balance error conditions", ""),
			new SPStruct(SProp.ptcompflags, SPropType.Flowing, "Flags", "composite of flag values from square interpolation", ""),
			new SPStruct(SProp.ppchoice, SPropType.Flowing, "FlshMeth", "flashing method: I=interpolation, R=rigorous", ""),
			new SPStruct(SProp.thchoice, SPropType.Flowing, "FlshChce", "ditto", ""),
			new SPStruct(SProp.ppmethod, SPropType.Flowing, "FlshMeth", "", ""),
			new SPStruct(SProp.thmethod, SPropType.Flowing, "FlshChce", "", ""),
			new SPStruct(SProp.stwtot, SPropType.StkTank, "Tot MFR", "Total mass flowrate", "Mass_Flowrate"),
			new SPStruct(SProp.stwgas, SPropType.StkTank, "Gas MFR", "Gas mass flowrate", "Mass_Flowrate"),
			new SPStruct(SProp.stwoil, SPropType.StkTank, "Oil MFR", "oil mass flowrate", "Mass_Flowrate"),
			new SPStruct(SProp.stwwat, SPropType.StkTank, "Wtr MFR", "water mass flowrate", "Mass_Flowrate"),
			new SPStruct(SProp.stmwt, SPropType.StkTank, "Tot MlWt", "M.W. of total stream", ""),
			new SPStruct(SProp.stgmwt, SPropType.StkTank, "Gas MlWt", "M.W. of gas", ""),
			new SPStruct(SProp.stliq, SPropType.StkTank, "Liq VFR", "Stock-tank liquid flowrate", "Liquid_Flowrate"),
			new SPStruct(SProp.stoil, SPropType.StkTank, "Oil VFR", "Stock-tank oil flowrate", "Liquid_Flowrate"),
			new SPStruct(SProp.stgas, SPropType.StkTank, "Gas VFR", "Stock-tank gas flowrate", "Gas_Flowrate"),
			new SPStruct(SProp.stwtr, SPropType.StkTank, "Wtr VFR", "Stock-tank water flowrate", "Liquid_Flowrate"),
			new SPStruct(SProp.stglr, SPropType.StkTank, "GLR", "Stock-tank gas/liq. ratio", "Gas_To_Liquid_Ratio"),
			new SPStruct(SProp.stgor, SPropType.StkTank, "GOR", "Stock-tank gas/oil  ratio", "Gas_To_Liquid_Ratio"),
			new SPStruct(SProp.stlgr, SPropType.StkTank, "LGR", "Stock-tank liq./gas ratio", "Liquid_To_Gas_Ratio"),
			new SPStruct(SProp.stogr, SPropType.StkTank, "OGR", "Stock-tank oil/gas  ratio", "Liquid_To_Gas_Ratio"),
			new SPStruct(SProp.stwgr, SPropType.StkTank, "WGR", "Stock-tank water/gas ratio", "Liquid_To_Gas_Ratio"),
			new SPStruct(SProp.stgwr, SPropType.StkTank, "GWR", "Stock-tank gas/water ratio", "Gas_To_Liquid_Ratio"),
			new SPStruct(SProp.stwcut, SPropType.StkTank, "Wercut", "Stock-tank watercut", "Water_Cut"),
			new SPStruct(SProp.stfrnwl, SPropType.StkTank, "Wtr/Liq", "Stock-tank volume fraction water in the liquid phase", "Fraction"),
			new SPStruct(SProp.stfrnol, SPropType.StkTank, "Oil/Liq", "Stock-tank volume fraction oil   in the liquid phase", "Fraction"),
			new SPStruct(SProp.xstmvol, SPropType.StkTank, "Mol dens", "Stock-tank molar density", "Mole_Per_Volume"),
			new SPStruct(SProp.stdg, SPropType.StkTank, "Gas Dens", "Stock-tank gas density", "Density"),
			new SPStruct(SProp.stgsg, SPropType.StkTank, "Gas SG", "Stock-tank gas S.G. (M.W./29)", "Fraction"),
			new SPStruct(SProp.stdl, SPropType.StkTank, "Liq Dens", "stock tank liquid density", "Density"),
			new SPStruct(SProp.stdo, SPropType.StkTank, "Oil Dens", "stock tank oil    density", "Density"),
			new SPStruct(SProp.stdw, SPropType.StkTank, "Wtr Dens", "stock tank water  density", "Density"),
			new SPStruct(SProp.stlsg, SPropType.StkTank, "Liq SG", "Stock-tank liquid S.G. (d/64.4)", "Fraction"),
			new SPStruct(SProp.stosg, SPropType.StkTank, "Oil SG", "Stock-tank oil    S.G. (d/64.4)", "Fraction"),
			new SPStruct(SProp.stwsg, SPropType.StkTank, "Wtr SG", "Stock-tank water  S.G. (d/64.4)", "Fraction"),
			new SPStruct(SProp.stfrnl, SPropType.StkTank, "Liq/Mix", "stock-tank fraction liquid", "Fraction"),
			new SPStruct(SProp.stdns, SPropType.StkTank, "Mix Dens", "stock-tank density", "Density"),
			new SPStruct(SProp.stped, SPropType.StkTank, "PresFlag", "pressure extrapolation distance", "Pressure"),
			new SPStruct(SProp.stted, SPropType.StkTank, "TempFlag", "temperature extrapolation distance", "Temperature"),
			new SPStruct(SProp.stpewf, SPropType.StkTank, "ExtrFlag", "Stock Tank Properties Extrapolation Warning Flag", ""),
			new SPStruct(SProp.stmfg, SPropType.StkTank, "Gas/Mix", "stock-tank mass fraction gas", "Fraction"),
			new SPStruct(SProp.stmfwl, SPropType.StkTank, "Wtr/Liq", "stock-tank mass fraction water in liquid", "Fraction"),
			new SPStruct(SProp.stmfwt, SPropType.StkTank, "Wtr/Mix", "stock-tank mass fraction water in fluid", "Fraction"),
			new SPStruct(SProp.stmfol, SPropType.StkTank, "Oil/Liq", "stock-tank mass fraction oil in liquid", "Fraction"),
			new SPStruct(SProp.stmfot, SPropType.StkTank, "Oil/Mix", "stock-tank mass fraction oil in fluid", "Fraction")
		};

		// static field info array reference of fman_stream_type
		private static FieldInfo[] myFieldInfoArray;
		/// <summary>
		/// Parallel arrays indexed by SProp ordinal, filled once by InitializeStaticMembers: field
		/// metadata for reading a value out of the record, and the unit category for converting it.
		/// </summary>
		private static string[] myFieldUnitArray;

		// Stream class member variables
		private BlackOilHandle _oilHandle;
		/// <summary>
		/// isResultValid marks the stock-tank results and isFlowingResultValid the flowing results
		/// as current for the inputs in streamType. Every setter clears both through
		/// InvalidateResults, and StreamData recomputes whichever one is clear.
		/// </summary>
		private bool isResultValid;
		private bool isFlowingResultValid;

		/// <summary>
		/// True when temperature, not enthalpy, is the defining thermal input. SetTemperature sets
		/// it and SetEnthalpy clears it, and CloneChangePressure uses it to decide which of the two
		/// to carry over.
		/// </summary>
		private bool isTemperatureFixed = true;
		private RateType _flowRateType = RateType.Liquid;

		/// <summary>
		/// The record exchanged with the native engine. Inputs (ipres, itemp, ienth, irate, irtype,
		/// ihandle, imbaltype) are written here, and computed properties are read from the fields
		/// that SProp names.
		/// </summary>
		private PipesimCSLink.fman_stream_type streamType;

		private PSFluid _fluid;


		#region Constructors
		/// <summary>
		/// Every constructor path starts here: the engine library must load, or the stream cannot
		/// be built. Pending debug and logging settings are flushed to the engine before the static
		/// lookup arrays are built on first construction.
		/// </summary>
		public FluidStream()
			: base()
		{
			PipesimCSLinkMethods.LoadLibrary();
			if (!PsLink.IsLoaded)
				throw new StreamException("Pipesim Engine has not been loaded.");

			// A fresh record for the setters to fill; the record-based constructor replaces it
			// straight away.
			streamType = new PipesimCSLink.fman_stream_type();

			if (isDebug)
			{
				InitializeDebug();
				isDebug = false;
			}

			// Initialize Logging mode
			if (setLogging)
			{
				// Mode 1 of fman_setup_c carries the logging switch as 1 or 0.
				FluidManNativeMethods.fman_setup_c(1 /*logging*/, isLogging ? 1 : 0);
				setLogging = false;
			}

			// Runs once per process because isInitialized is static; later streams reuse the same
			// arrays.
			if (!isInitialized)
			{
				// initialize all static members
				InitializeStaticMembers();
				isInitialized = true;
			}
		}


		/// <summary>
		/// Builds a stream from SI inputs and computes all results straight away. Pass Double.NaN
		/// for whichever of temperature and enthalpy is not used.
		/// </summary>
		internal FluidStream(PSFluid psFluid, RateType rateType, double flowRate, double pressure,
			double temperature, double enthalpy)
			: this()
		{

			if (psFluid == null)
				throw new ArgumentNullException("psFluid", "Fluid must be set when constructing a Stream");

			if (Double.IsNaN(flowRate))
				throw new ArgumentException("flowRate must be set when constructing a Stream", "flowRate");

			if (Double.IsNaN(pressure))
				throw new ArgumentException("pressure must be set when constructing a Stream", "pressure");


			// The XOR of the two NaN tests is true only when exactly one value is missing.
			// Temperature 300 with enthalpy NaN passes; both NaN or both given make the expression
			// false and throw.
			if (!(Double.IsNaN(temperature) ^ Double.IsNaN(enthalpy)))
			{
				throw new StreamException("Exactly one of temperature and enthalpy must be defined for a stream");
			}


			
			// The fluid is set first because IsValid, called at the end of SetParameters, rejects
			// a stream that has no fluid.
			SetFluid(psFluid);

			SetParameters(rateType, flowRate, pressure, temperature, enthalpy);
			

		}

		/// <summary>
		/// Wraps a record the engine has already produced. Rate type, fluid handle and result
		/// validity are recovered from the record's own fields instead of being set through the
		/// setters.
		/// </summary>
		internal FluidStream(PipesimCSLink.fman_stream_type stream_data)
			: this()
		{
			this.streamType = stream_data;

			// Determine RateType
			string rateType = new string(stream_data.irtype).Trim('\0', ' ');
			// irtype is a fixed char buffer padded with nulls or spaces, so it is trimmed before
			// matching; an unrecognised code leaves the default RateType.Liquid.
			switch (rateType)
			{
				case "GAS":
					this._flowRateType = RateType.Gas;
					break;
				case "LIQ":
					this._flowRateType = RateType.Liquid;
					break;
				case "MASS":
					this._flowRateType = RateType.Mass;
					break;
			}

			// if engine already performed flowing calculation
			// we don't need to perform st calculation 
			if (this.streamType.ipres == this.streamType.ptmbP &&
				this.streamType.itemp == this.streamType.ptmbT)
			{
				// When the input pressure and temperature equal the computed ptmbP and ptmbT, the
				// record already holds results for these inputs, so both flags are set and nothing
				// is recalculated. Otherwise both flags stay false and StreamData computes the
				// results on first read.
				this.isFlowingResultValid = true;
				this.isResultValid = true;
				
			}

			string fluidType = PsUtilities.CharArrayToString(stream_data.imbaltype);
			if (String.Compare(fluidType, "BLACKOIL") == 0)
			{
				// A new BlackOilHandle wraps the engine handle taken from the record, and the
				// fluid comes from that handle, so Oil and CloneChangePressure can use it. Type
				// text other than the two listed values throws.
				this._oilHandle = new BlackOilHandle(stream_data.ihandle);
				this._fluid = this._oilHandle.BlackOil;
			}
			else if (String.Compare(fluidType, "COMPMAN") == 0)
			{
			}
			else
			{
				throw new StreamException("Unknown fluid type");
			}


			//Validate The Stream
			if (!IsValid())
				throw new StreamException("Stream is not valid");

		}
		#endregion

		#region Private static Init Method
		/// <summary>
		/// Builds the reflection lookup. For each SProp name, the fman_stream_type field with that
		/// name goes into the slot of the same ordinal, and each StreamProps entry writes its unit
		/// into the slot of its enum value. The field-count check only guards against a record with
		/// fewer fields than the enum; it does not compare names.
		/// </summary>
		private static void InitializeStaticMembers()
		{
			// initialize static FieldInfo Array
			string[] streamPropNames = Enum.GetNames(typeof(SProp));
			Type streamType = typeof(PipesimCSLink.fman_stream_type);
			if (streamType.GetFields().Length < streamPropNames.Length)
				throw new StreamException("SProp enum number of element is bigger than the number of field in the struct fman_stream_type");

			myFieldInfoArray = new FieldInfo[streamPropNames.Length];
			myFieldUnitArray = new string[streamPropNames.Length];
			for (int i = 0; i < myFieldInfoArray.Length; i++)
			{
				myFieldInfoArray[i] = streamType.GetField(streamPropNames[i]);
			}

			foreach (SPStruct item in StreamProps)
			{
				myFieldUnitArray[(int)item.enumValue] = item.unit;
			}
		}
		#endregion

		#region Public C# Properties
		/// <summary>
		/// Gets the StreamData struct
		/// </summary>
		internal PipesimCSLink.fman_stream_type StreamData
		{
			// Brings results up to date lazily: stock-tank properties are computed before flowing
			// ones whenever either flag is clear. Any getter that goes through GetProperty after a
			// setter therefore triggers the native calls, and engine exceptions surface from here.
			get
			{
				if (!isResultValid)
					CalcSTProperties();

				if (!isFlowingResultValid)
					CalcFlowingProperties();

				return streamType;
			}
		}

		/// <summary>
		/// Returns the black-oil fluid behind the handle, or null when no handle has been attached.
		/// </summary>
		internal BlackOilPSFluid Oil
		{
			get
			{
				if (this._oilHandle != null)
					return this._oilHandle.BlackOil;
				return null;
			}
		}


		[UnitMeasurement("Pressure")]
		public double Pressure
		{
			get
			{
				// The engine value -1e+31 is treated as unset and reported as NaN; any other value
				// is converted from engine units to SI. Temperature and Enthalpy use the same
				// test.
				if (streamType.ipres == -1e+31)
					return Double.NaN;
				return UnitConverterFactory.GetEngineToSI("Pressure")(streamType.ipres);
			}
		}

		[UnitMeasurement("Temperature")]
		public double Temperature
		{
			get
			{
				if (streamType.itemp == -1e+31)
					return Double.NaN;
				return UnitConverterFactory.GetEngineToSI("Temperature")(streamType.itemp);
			}
		}

		[UnitMeasurement("Heat_Per_Mass")]
		public double Enthalpy
		{
			get
			{
				if (streamType.ienth == -1e+31)
					return Double.NaN;
				return UnitConverterFactory.GetEngineToSI("Heat_Per_Mass")(streamType.ienth);
			}
		}

		[UnitMeasurement("Liquid_Flowrate")]
		public double FLiquidVolumeFlowRate
		{
			get
			{
				// Like the other property getters, this goes through GetProperty, so reading it
				// may trigger both native calculations.
				return GetProperty(SProp.ptvliq_bbld);
			}
		}
		[UnitMeasurement("Gas_Flowrate")]
		public double FGasVolumeFlowRate
		{
			get
			{
				return GetProperty(SProp.ptvgas_cfd);
			}
		}

		[UnitMeasurement("Liquid_Flowrate")]
		public double FOilVolumeFlowRate
		{
			get
			{
				return GetProperty(SProp.ptvoil_bbld);
			}
		}
		[UnitMeasurement("Liquid_Flowrate")]
		public double FWaterVolumeFlowRate
		{
			get
			{
				return GetProperty(SProp.ptvwat_bbld);
			}
		}

		[UnitMeasurement("Liquid_Flowrate")]
		public double FMixtureVolumeFlowRate
		{
			get
			{
				return GetProperty(SProp.ptvtot_cfd);
			}
		}

		[UnitMeasurement("Mass_Flowrate")]
		public double FLiquidMassFlowRate
		{
			get { return GetProperty(SProp.ptwliq); }
		}

		[UnitMeasurement("Mass_Flowrate")]
		public double FGasMassFlowRate
		{
			get { return GetProperty(SProp.ptwgas); }
		}

		[UnitMeasurement("Mass_Flowrate")]
		public double FOilMassFlowRate
		{
			get { return GetProperty(SProp.ptwoil); }
		}

		[UnitMeasurement("Mass_Flowrate")]
		public double FWaterMassFlowRate
		{
			get { return GetProperty(SProp.ptwwtr); }
		}

		[UnitMeasurement("Mass_Flowrate")]
		public double FMixtureMassFlowRate
		{
			get { return GetProperty(SProp.ptwtot); }
		}

		[UnitMeasurement("Density")]
		public double FLiquidDensity
		{
			get { return GetProperty(SProp.ptdl); }
		}

		[UnitMeasurement("Density")]
		public double FOilDensity
		{
			get { return GetProperty(SProp.ptdo); }
		}

		[UnitMeasurement("Density")]
		public double FGasDensity
		{
			get { return GetProperty(SProp.ptdg); }
		}

		[UnitMeasurement("Density")]
		public double FWaterDensity
		{
			get { return GetProperty(SProp.ptdw); }
		}

		[UnitMeasurement("Density")]
		public double FMixtureDensity
		{
			get { return GetProperty(SProp.ptdns); }
		}

		[UnitMeasurement("Thermal_Conductivity")]
		public double FLiquidConductivity
		{
			get { return GetProperty(SProp.ptkliq); }
		}

		[UnitMeasurement("Thermal_Conductivity")]
		public double FOilConductivity
		{
			get { return GetProperty(SProp.ptkoil); }
		}

		[UnitMeasurement("Thermal_Conductivity")]
		public double FGasConductivity
		{
			get { return GetProperty(SProp.ptkgas); }
		}

		[UnitMeasurement("Thermal_Conductivity")]
		public double FWaterConductivity
		{
			get { return GetProperty(SProp.ptkwtr); }
		}

		[UnitMeasurement("Thermal_Conductivity")]
		public double FMixtureConductivity
		{
			get { return GetProperty(SProp.ptkmix); }
		}

		[UnitMeasurement("Heat_Capacity")]
		public double FLiquidHeatCapacity
		{
			get { return GetProperty(SProp.ptcpl); }
		}

		[UnitMeasurement("Heat_Capacity")]
		public double FOilHeatCapacity
		{
			get { return GetProperty(SProp.ptcpo); }
		}

		[UnitMeasurement("Heat_Capacity")]
		public double FGasHeatCapacity
		{
			get { return GetProperty(SProp.ptcpg); }
		}

		[UnitMeasurement("Heat_Capacity")]
		public double FWaterHeatCapacity
		{
			get { return GetProperty(SProp.ptcpw); }
		}

		[UnitMeasurement("Heat_Capacity")]
		public double FMixtureHeatCapacity
		{
			get { return GetProperty(SProp.ptcpm); }
		}

		[UnitMeasurement("Fraction")]
		public double FLiquidSG
		{
			get
			{
                // Specific gravity is density divided by the reference 62.4286 given in engine
                // density units and converted to SI, so both operands are in SI. A density equal
                // to that converted reference gives 1.0.
                return GetProperty(SProp.ptdl) / UnitConverterFactory.GetEngineToSI("Density")(62.4286);
			}
		}

		[UnitMeasurement("Fraction")]
		public double FOilSG
		{
			get
			{
                return GetProperty(SProp.ptdo) / UnitConverterFactory.GetEngineToSI("Density")(62.4286);
			}
		}

		[UnitMeasurement("Fraction")]
		public double FGasSG
		{
			get
			{
                return GetProperty(SProp.ptdg) / UnitConverterFactory.GetEngineToSI("Density")(62.4286);
			}
		}

		[UnitMeasurement("Fraction")]
		public double FWaterSG
		{
			get
			{
                return GetProperty(SProp.ptdw) / UnitConverterFactory.GetEngineToSI("Density")(62.4286);
			}
		}

		[UnitMeasurement("Fraction")]
		public double FMixtureSG
		{
			get
			{
                return GetProperty(SProp.ptdns) / UnitConverterFactory.GetEngineToSI("Density")(62.4286);
			}
		}


		[UnitMeasurement("Temperature_Per_Pressure")]
		public double FMixtureJTCoef
		{
			get
			{
				return GetProperty(SProp.ptjtcoef);
			}
		}

		[UnitMeasurement("Pressure")]
		public double PBubble
		{
			get
			{
				return GetProperty(SProp.ptpbub);
			}
		}

		[UnitMeasurement("Fraction")]
		public double FLiquidVolumePercent
		{
			get
			{
				return GetProperty(SProp.ptfrnl);
			}
		}


		[UnitMeasurement("Fraction")]
		public double FGasVolumePercent
		{
			get
			{
				// The gas fraction is the complement of the liquid volume fraction: a ptfrnl of
				// 0.3 gives 0.7.
				return 1.0 - GetProperty(SProp.ptfrnl);
			}
		}



		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double FLiquidSolutionGas
		{
			get
			{
				return GetProperty(SProp.ptrsl);
			}
		}

		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double FPotentialLiquidSolutionGas
		{
			get
			{
				return GetProperty(SProp.ptrsl_c);
			}
		}

		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double FOilSolutionGas
		{
			get
			{
				return GetProperty(SProp.ptrso);
			}
		}

		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double FOilPotentialSolutionGas
		{
			get
			{
				return GetProperty(SProp.ptrso_c);
			}
		}

		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double FWaterSolutionGas
		{
			get
			{
				return GetProperty(SProp.ptrsw);
			}
		}

		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double FWaterPotentialSolutionGas
		{
			get
			{
				return GetProperty(SProp.ptrsw_c);
			}
		}

		[UnitMeasurement("Density")]
		public double StLiquidDensity
		{
			get
			{
				return GetProperty(SProp.stdl);
			}
		}

		[UnitMeasurement("Density")]
		public double StOilDensity
		{
			get
			{
				return GetProperty(SProp.stdo);
			}
		}

		[UnitMeasurement("Density")]
		public double StGasDensity
		{
			get
			{
				return GetProperty(SProp.stdg);
			}
		}

		[UnitMeasurement("Density")]
		public double StWaterDensity
		{
			get
			{
				return GetProperty(SProp.stdw);
			}
		}

		[UnitMeasurement("Density")]
		public double StMixtureDensity
		{
			get
			{
				return GetProperty(SProp.stdns);
			}

		}

		[UnitMeasurement("Oil_Viscosity")]
		public double FLiquidViscosity
		{
			get { return GetProperty(SProp.ptvisl); }
		}

		[UnitMeasurement("Oil_Viscosity")]
		public double FLiquidViscosityVolRatio
		{
			get { return GetProperty(SProp.ptvislvr); }
		}


		[UnitMeasurement("Oil_Viscosity")]
		public double FOilViscosity
		{
			get { return GetProperty(SProp.ptviso); }
		}

		[UnitMeasurement("Oil_Viscosity")]
		public double FGasViscosity
		{
			get { return GetProperty(SProp.ptvisg); }
		}

		[UnitMeasurement("Oil_Viscosity")]
		public double FWaterViscosity
		{
			get { return GetProperty(SProp.ptvisw); }
		}

		[UnitMeasurement("Oil_Viscosity")]
		public double FMixtureViscosity
		{
			get { return GetProperty(SProp.ptvism); }
		}

		// PIPESIM: 6634 - viscosity is not provided for in unit conversion and CST/SSU not UOM mac systems

		/// <summary>
		/// Gets the mixture vicosity in centistokes
		/// </summary>
		public double FMixtureViscosityCST
		{
			get
			{
				double mixtureViscosity = this.FMixtureViscosity;
				double mixtureDensity = this.FMixtureDensity;
                // Divides the dynamic mixture viscosity by the mixture specific gravity, computed
                // the same way as FMixtureSG. A mixture density of zero makes the divisor zero and
                // yields infinity or NaN under IEEE rules rather than an exception.
                double mviscCentiStokes = mixtureViscosity / (mixtureDensity / UnitConverterFactory.GetEngineToSI("Density")(62.4286));
				return mviscCentiStokes;
			}
		}

		/// <summary>
		/// Gets the mixture vicosity in SSU
		/// </summary>
		public double FMixtureViscositySSU
		{
			get
			{
				double centiStokes = this.FMixtureViscosityCST;
				// Converts centistokes with 2.273 * (cst + sqrt(cst^2 + 158.4)). For cst = 10 that
				// is 2.273 * (10 + sqrt(258.4)) = 2.273 * 26.075, about 59.27.
				double mviscSSU = 2.273 * (centiStokes + Math.Pow((Math.Pow(centiStokes, 2) + 158.4), 0.5));
				return mviscSSU;
			}
		}

		[UnitMeasurement("Fraction")]
		public double FLiquidFVF
		{
			get { return GetProperty(SProp.ptfvfl); }
		}

		[UnitMeasurement("Fraction")]
		public double FOilFVF
		{
			get { return GetProperty(SProp.ptfvfo); }
		}

		[UnitMeasurement("Fraction")]
		public double FGasFVF
		{
			get { return GetProperty(SProp.ptfvfg); }
		}

		[UnitMeasurement("Fraction")]
		public double FWaterFVF
		{
			get { return GetProperty(SProp.ptfvfw); }
		}

		[UnitMeasurement("Surface_Tension")]
		public double FLiquidGasSurfaceTension
		{
			get { return GetProperty(SProp.ptstnl); }
		}

		[UnitMeasurement("Surface_Tension")]
		public double FOilGasSurfaceTension
		{
			get { return GetProperty(SProp.ptstno); }
		}

		[UnitMeasurement("Surface_Tension")]
		public double FWaterGasSurfaceTension
		{
			get { return GetProperty(SProp.ptstnw); }
		}

		[UnitMeasurement("Surface_Tension")]
		public double FWaterOilSurfaceTension
		{
			get { return GetProperty(SProp.ptstnwo); }
		}


		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double StGOR
		{
			get
			{
				return GetProperty(SProp.stgor);
			}
		}

		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double StGLR
		{
			get
			{
				return GetProperty(SProp.stglr);
			}
		}

		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double StOGR
		{
			get
			{
				return GetProperty(SProp.stogr);
			}
		}
		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double StLGR
		{
			get
			{
				return GetProperty(SProp.stlgr);
			}
		}
		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double StWaterCut
		{
			get
			{
				return GetProperty(SProp.stwcut);
			}
		}

		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double StWGR
		{
			get
			{
				return GetProperty(SProp.stwgr);
			}
		}

		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double StGWR
		{
			get
			{
				return GetProperty(SProp.stgwr);
			}
		}




		[UnitMeasurement("Mass_Flowrate")]
		public double StLiquidMassFlowRate
		{
			// PIPESIM: 8212 - stock tank pseudo-liquid has undefined liquid flowrates - 
			// need to manually calculate here
			get
			{
				// Derived as water plus oil stock-tank mass rate instead of read from one field.
				// Each operand goes through GetProperty, so results are refreshed if needed before
				// the sum.
				double ltm = StWaterMassFlowRate + StOilMassFlowRate;

				return ltm;
			}
		}

		[UnitMeasurement("Mass_Flowrate")]
		public double StGasMassFlowRate
		{
			get
			{
				return GetProperty(SProp.stwgas);
			}
		}

		[UnitMeasurement("Mass_Flowrate")]
		public double StOilMassFlowRate
		{
			get
			{
				return GetProperty(SProp.stwoil);
			}
		}

		[UnitMeasurement("Mass_Flowrate")]
		public double StWaterMassFlowRate
		{
			get
			{
				return GetProperty(SProp.stwwat);
			}
		}

		[UnitMeasurement("Mass_Flowrate")]
		public double StMixtureMassFlowRate
		{
			get
			{
				return GetProperty(SProp.stwtot);
			}
		}

		[UnitMeasurement("Liquid_Flowrate")]
		public double StLiquidVolumeFlowrate
		{
			get
			{
				return GetProperty(SProp.stliq);
			}
		}

		[UnitMeasurement("Gas_Flowrate")]
		public double StGasVolumeFlowRate
		{
			get
			{
				return GetProperty(SProp.stgas);
			}
		}

		[UnitMeasurement("Liquid_Flowrate")]
		public double StOilVolumeFlowRate
		{
			get
			{
				return GetProperty(SProp.stoil);
			}
		}

		[UnitMeasurement("Liquid_Flowrate")]
		public double StWaterVolumeFlowRate
		{
			get
			{
				return GetProperty(SProp.stwtr);
			}
		}

		[UnitMeasurement("Liquid_Flowrate")]
		public double StMixtureVolumeFlowRate
		{
			get
			{
				// The volume rate is mass rate divided by stock-tank mixture density, both in SI:
				// 10 over 800 gives 0.0125. A zero density gives infinity or NaN instead of an
				// exception.
				double mtm = StMixtureMassFlowRate;
				double mdns = StMixtureDensity;
				double mvtm = mtm / mdns;
				return mvtm;
			}
		}

		[UnitMeasurement("Length")]
		public double FMixtureHead
		{
			get
			{
				// Multiplies the SI pressure by 2.310 and divides by the mixture SG; a pressure
				// value of 100 with SG 0.8 gives 288.75.
				double fmxhead = 2.310 * Pressure / FMixtureSG;
				return fmxhead;
			}
		}

		[UnitMeasurement("Temperature_Per_Pressure")]
		public double FEffectiveHydrostaticGradient
		{
			get
			{
				// Scales the mixture specific gravity by 0.433: an SG of 1.2 gives 0.5196.
				double ehydgrdt = FMixtureSG * 0.433;
				return ehydgrdt;
			}
		}
		#endregion

		#region Public Class Method
		//Used only for Testing
		public static bool Logging
		{
			get
			{
				return isLogging;
			}
			set
			{
				// Only a real change is recorded, so setting the current value again causes no
				// extra engine call. The new setting reaches the engine in the next constructor.
				if (value != isLogging)
				{
					setLogging = true;
					isLogging = value;
				}
			}
		}

		

		/// <summary>
		/// Creates a new stream at another pressure with the same fluid, rate type and flowrate,
		/// and computes all results again through the full constructor. Temperature is kept when it
		/// is fixed and known; otherwise enthalpy is kept. This keeps exactly one of the two
		/// defined, as the constructor requires.
		/// </summary>
		public FluidStream CloneChangePressure(double pressure)
		{
			FluidStream clone = null;
			if (isTemperatureFixed && !Double.IsNaN(Temperature))
			{
				// GetFlowrate converts irate back to SI so that the constructor can convert it to
				// engine units again.
				clone = new FluidStream(_fluid, _flowRateType, GetFlowrate(),
				pressure, Temperature, Double.NaN);
			}
			else
			{
				clone = new FluidStream(_fluid, _flowRateType, GetFlowrate(),
				pressure, Double.NaN, Enthalpy);
			}

			return clone;
		}




		#endregion

		#region Debug Method
		/* Debug Mode
		 * Mainly Used for developer for debugging purpose,
		 * currently no application should call this method.
		 * The debug flag is static and eventually will be applied to all Streams
		 */
		internal static void SetDebug(int flag, bool val)
		{
			// Only stores the request; InitializeDebug applies it when the next FluidStream is
			// constructed.
			isDebug = true;
			debugFlag = flag;
			debugVal = val;
		}

		internal static void SetDebug(DebugFlags flag, bool val)
		{
			SetDebug((int)flag, val);
		}
		#endregion

		#region PSFluid stuffs

		/// <summary>
		/// Only BlackOilPSFluid is accepted. Its handle is wrapped in a new BlackOilHandle, and the
		/// handle value and the BLACKOIL type text are written into the record for the native
		/// calls. Any other type clears _fluid and throws, which leaves IsValid false.
		/// </summary>
		internal void SetFluid(PSFluid fluid)
		{
			if (fluid == null)
				throw new StreamException("Cannot Set fluid to null for a stream");

			BlackOilPSFluid bof = fluid as BlackOilPSFluid;
			if (bof != null)
			{
				this._oilHandle = new BlackOilHandle(bof.Handle);
				streamType.ihandle = this._oilHandle.HandleValue;
				streamType.imbaltype = "BLACKOIL".ToCharArray();
				this._fluid = this._oilHandle.BlackOil;
				// A new fluid changes every computed property, so both result flags are cleared.
				InvalidateResults();
				return;
			}

			this._fluid = null;
			throw new StreamException("Unknown fluid type");

		}

		#endregion



		#region Private Class Method
		private void InitializeDebug()
		{
			// Encodes the flag and the on/off state in one signed integer: the magnitude is the
			// flag and the sign is the state. Flag 3 with val false is sent as -3, and flag -3
			// with val true is sent as 3.
			int debugVal2 = Math.Abs(debugFlag);
			debugVal2 *= debugVal ? 1 : -1;
			// Mode 2 of fman_setup_c carries the debug value.
			FluidManNativeMethods.fman_setup_c(2 /*debug*/, debugVal2);
		}

		internal void SetPressure(double pressure)
		{
            // The SI value is converted to engine units first, and the 0.01 minimum is checked on
            // the converted value, so the limit is in engine units.
            streamType.ipres = UnitConverterFactory.GetSIToEngine("Pressure")(pressure);
			if (Double.IsNaN(streamType.ipres) || streamType.ipres < 0.01)
			{
				throw new StreamException("Pressure set to less than minimum pressure in a stream");
			}
			InvalidateResults();
		}

		internal void SetTemperature(double temperature)
		{
            streamType.itemp = UnitConverterFactory.GetSIToEngine("Temperature")(temperature);
			// The lower bound -459.67 is compared in engine units, matching the absolute-zero
			// message; NaN from the conversion is rejected too.
			if (Double.IsNaN(streamType.itemp) || streamType.itemp < -459.67)
			{
				throw new StreamException("Temperature set to less than absolute zero in a stream");
			}
			this.isTemperatureFixed = true;
			InvalidateResults();
		}

		/// <summary>
		/// Writes the rate code into irtype and the converted rate into irate. The minimum is
		/// checked per type in engine units: a liquid rate that converts to 0.000005 throws, and
		/// gas has the larger minimum of 0.0001.
		/// </summary>
		internal void SetFlowrate(RateType flowRateType, double flowRate)
		{
			this._flowRateType = flowRateType;

			string rateTypeStr = null;
			double convertedRate;

			if (flowRateType == RateType.Liquid)
			{
				rateTypeStr = "LIQ";
                convertedRate = UnitConverterFactory.GetSIToEngine("Liquid_Flowrate")(flowRate);
				if (convertedRate < 0.00001)
				{
					throw new StreamException("Flowrate set to less than minimum liquid flowrate in a stream");
				}
			}
			else if (flowRateType == RateType.Gas)
			{
				rateTypeStr = "GAS";
                convertedRate = UnitConverterFactory.GetSIToEngine("Gas_Flowrate")(flowRate);
				if (convertedRate < 0.0001)
				{
					throw new StreamException("Flowrate set to less than minimum gas flowrate in a stream");
				}

			}
			else if (flowRateType == RateType.Mass)
			{
				rateTypeStr = "MASS";
                convertedRate = UnitConverterFactory.GetSIToEngine("Mass_Flowrate")(flowRate);
				if (convertedRate < 0.00001)
				{
					throw new StreamException("Flowrate set to less than minimum mass flowrate in a stream");
				}
			}
			else
			{
				throw new ArgumentException("Invalid rate type for Stream flowrate");
			}

			// StringToCharArray fills the existing irtype buffer; the record-based constructor
			// reads the same buffer back and trims it.
			PsUtilities.StringToCharArray(rateTypeStr, streamType.irtype);
			streamType.irate = convertedRate;
			InvalidateResults();
		}

		/// <summary>
		/// Every native calculation is bracketed by LockFluidman and UnlockFluidman, which lock and
		/// unlock the shared engine on behalf of this stream.
		/// </summary>
		private void LockFluidman()
		{
			PSEngine.LockEngine(this);
		}

		private void UnlockFluidman()
		{
			PSEngine.UnlockEngine(this);
		}

		/// <summary>
		/// Runs the native stock-tank calculation under the engine lock for the caller. The lock is
		/// released in finally whether the call returns or throws. A thrown exception is wrapped in
		/// StreamException with the original as inner exception, and a nonzero status becomes a
		/// StreamException after the lock is released.
		/// </summary>
		private void CalcSTProperties(PipesimCSLink.fman_stream_type stream, FluidStream caller)
		{
			int status = 0;
			try
			{
				caller.LockFluidman();
				FluidManNativeMethods.c_fman_stream_st(stream, ref status);
			}
			catch (Exception ex)
			{
				throw new StreamException("Error calculating stock tank properties", ex);
			}
			finally
			{
				caller.UnlockFluidman();
			}

			if (status != 0)
			{
				throw new StreamException("Error calculating stock tank properties for stream");
			}
		}

		/// <summary>
		/// Uses the same lock, wrap and status pattern as the stock-tank call, here for flowing
		/// properties; StreamData always runs it after the stock-tank step.
		/// </summary>
		private void CalcFlowingProperties(PipesimCSLink.fman_stream_type stream, FluidStream caller)
		{
			int status = 0;

			try
			{
				caller.LockFluidman();
				FluidManNativeMethods.c_fman_stream_flowing(stream, ref status);
			}
			catch (Exception ex)
			{
				throw new StreamException("Error calculating flowing properties for stream", ex);
			}
			finally
			{
				caller.UnlockFluidman();
			}

			if (status != 0)
			{
				throw new StreamException("Error calculating flowing properties for stream");
			}

		}


		#region Local Utility method

		/// <summary>
		/// Order: pressure, flowrate, then enthalpy or temperature, each converted and
		/// range-checked. IsValid then checks the combined record, and only after that are results
		/// computed, stock-tank before flowing. Any failing step throws before the native calls
		/// run.
		/// </summary>
		private void SetParameters(RateType rateType, double flowRate, double pressure,
			double temperature, double enthalpy)
		{

			SetPressure(pressure);

			// Set volumetric flowrate
			SetFlowrate(rateType, flowRate);

			// If both values were given, temperature would be applied last and leave
			// isTemperatureFixed true; the public constructor rules this out by requiring exactly
			// one.
			if (!Double.IsNaN(enthalpy))
			{
				SetEnthalpy(enthalpy);
			}

			if (!Double.IsNaN(temperature))
			{
				SetTemperature(temperature);
			}

			if (!IsValid())
				throw new StreamException("Stream is not valid");

			CalcSTProperties();
			CalcFlowingProperties();
		}

		/// <summary>
		/// Returns false when the rate is the unset value -1e+31 or NaN, pressure is below 0.01 or
		/// NaN, both temperature and enthalpy are unset, a set temperature is below -459.67, either
		/// thermal field is NaN, or no fluid is attached.
		/// </summary>
		private bool IsValid()
		{
			// Make sure all necessary info is set
			if (streamType.irate == -1e+31 || streamType.ipres < 0.01 ||
				(streamType.itemp == -1e+31 && streamType.ienth == -1e+31) ||
				(streamType.itemp < -459.67 && streamType.itemp != -1e+31) ||
				Double.IsNaN(streamType.irate) || Double.IsNaN(streamType.ipres) ||
				Double.IsNaN(streamType.ienth) || Double.IsNaN(streamType.itemp) ||
				this._fluid == null)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// The flag is set only after the native call succeeds; a thrown StreamException leaves it
		/// false, so the next read tries again.
		/// </summary>
		private void CalcSTProperties()
		{
			// Call native method;
			CalcSTProperties(streamType, this);
			isResultValid = true;
			return;
		}

		private void CalcFlowingProperties()
		{
			CalcFlowingProperties(streamType, this);
			isFlowingResultValid = true;
			return;
		}

		private void InvalidateResults()
		{
			isResultValid = false;
			isFlowingResultValid = false;
		}

		private void ValidateResults()
		{
			isResultValid = true;
			isFlowingResultValid = true;
		}

		/// <summary>
		/// Choosing enthalpy clears isTemperatureFixed, so CloneChangePressure carries enthalpy
		/// forward.
		/// </summary>
		private void SetEnthalpy(double enthalpy)
		{
            streamType.ienth = UnitConverterFactory.GetSIToEngine("Heat_Per_Mass")(enthalpy);
			if (Double.IsNaN(streamType.ienth))
			{
				throw new StreamException("Enthalpy is not valid for stream");
			}
			this.isTemperatureFixed = false;
			InvalidateResults();
		}

		/// <summary>
		/// Reverses the conversion done in SetFlowrate, using the unit category of the current rate
		/// type; None throws.
		/// </summary>
		private double GetFlowrate()
		{
			string rateType = null;
			if (this._flowRateType == RateType.Liquid)
			{
				rateType = "Liquid_Flowrate";
			}
			else if (this._flowRateType == RateType.Gas)
			{
				rateType = "Gas_Flowrate";
			}
			else if (this._flowRateType == RateType.Mass)
			{
				rateType = "Mass_Flowrate";
			}
			else
			{
				throw new ArgumentException("Invalid rate type for Stream flowrate");
			}

            return UnitConverterFactory.GetEngineToSI(rateType)(this.streamType.irate);
		}

		/// <summary>
		/// Reads one property: StreamData refreshes the record, the SProp ordinal selects the
		/// FieldInfo, and a double field is converted from engine units to SI with that property's
		/// unit category. Fields of any other type return NaN.
		/// </summary>
		private double GetProperty(SProp property)
		{
			// Read through StreamData so that stale results are recomputed before the field is
			// read.
			PipesimCSLink.fman_stream_type currentStreamProps = this.StreamData;
			// get MethodInfo based on the property requested
			FieldInfo info = myFieldInfoArray[(int)property];

			if (info.FieldType == typeof(double))
			{
				double prop = (double)info.GetValue(currentStreamProps);
                return UnitConverterFactory.GetEngineToSI(myFieldUnitArray[(int)property])(prop);
			}
			else
			{

				return double.NaN;
			}
		}


		#endregion
		#endregion
	}
}
