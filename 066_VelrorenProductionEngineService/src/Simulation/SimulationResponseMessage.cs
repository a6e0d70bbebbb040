/*
 * Holds one simulation response as an Avro specific record: a kind enum, ten optional result
 * payloads, a success flag, a message list and two text blobs. The schema parsed into a static
 * field describes the full nested layout of every payload, and the Schema property hands it to
 * Avro readers and writers. Serialization walks the record by field position. Writing calls Get
 * for each index, and reading calls Put with each decoded value, so the indexes 0 to 14 in both
 * switches must follow the field order in the schema. Beyond its fields the class keeps no state,
 * and it checks nothing but the casts in Put.
 */
using System;

namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using Avro;
	using Avro.Specific;
	
	/// <summary>
	/// Implements ISpecificRecord, the contract the Avro specific reader and writer use: Schema
	/// supplies the layout, and Get and Put move field values by index. Each property only wraps a
	/// private field, with no validation. A caller may therefore set any mix of payloads at once,
	/// and nothing in this class keeps type in step with which payloads are present.
	/// </summary>
	public class SimulationResponseMessage : Avro.Specific.ISpecificRecord
	{
		/// <summary>
		/// Parsed from the JSON text below once, when the type is first initialized, so a parse
		/// failure would surface as a type-initialization error on first use of the class. The
		/// top-level record lists fifteen fields in this order: type, pt_profile_response_message,
		/// gas_lift_response_message, dip_response_message, glr_response_message,
		/// network_response_message, model_query_response_message, well_curves_response_message,
		/// nodal_analysis_response_message, gl_diagnostics_response_message,
		/// post_process_response_message, success, messages, output_file_content,
		/// summary_file_content. That order is what the indexes in Get and Put depend on. Named
		/// types such as Result, Directory, Vertex and EquipmentResults are declared once and later
		/// referenced by name.
		/// </summary>
		public static Avro.Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"SimulationResponseMessage\",\"namespace\":\"Velroren." +
				"Production.EngineService.Simulation\",\"fields\":[{\"name\":\"type\",\"type\":{\"type\":\"en" +
				"um\",\"name\":\"SimulationType\",\"namespace\":\"Velroren.Production.EngineService.Simul" +
				"ation\",\"symbols\":[\"PTProfile\",\"GasLift\",\"DIP\",\"GasLiftResponse\",\"NetworkSimulation\"" +
				",\"ModelQuery\",\"WellCurves\",\"NodalAnalysis\",\"GasLiftDiagnostics\",\"SingleBranchMode" +
				"lQuery\",\"NetworkPostProcess\",\"SingleBranchPostProcess\"]}},{\"name\":\"pt_profile_r" +
				"esponse_message\",\"type\":[\"null\",{\"type\":\"record\",\"name\":\"PTProfileResponseMessage" +
				"\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"direc" +
				"tory\",\"type\":{\"type\":\"record\",\"name\":\"Directory\",\"namespace\":\"Velroren.Production.Eng" +
				"ineService.Simulation\",\"fields\":[{\"name\":\"variable_types\",\"type\":{\"type\":\"array\"," +
				"\"items\":{\"type\":\"record\",\"name\":\"VariableType\",\"namespace\":\"Velroren.Production.Engine" +
				"Service.Simulation\",\"fields\":[{\"name\":\"id\",\"type\":\"int\"},{\"name\":\"name\",\"type\":" +
				"\"string\"},{\"name\":\"measurement\",\"type\":\"string\"},{\"name\":\"unit\",\"type\":\"string" +
				"\"},{\"name\":\"value_type\",\"type\":{\"type\":\"enum\",\"name\":\"ValueType\",\"namespace\":\"" +
				"Velroren.Production.EngineService.Simulation\",\"symbols\":[\"Integer\",\"Real\",\"String\",\"Real" +
				"Vector\"]}}]}}},{\"name\":\"equipment_types\",\"type\":{\"type\":\"array\",\"items\":{\"type\"" +
				":\"record\",\"name\":\"EquipmentType\",\"namespace\":\"Velroren.Production.EngineService.Simula" +
				"tion\",\"fields\":[{\"name\":\"id\",\"type\":\"int\"},{\"name\":\"name\",\"type\":\"string\"},{\"na" +
				"me\":\"category\",\"type\":\"string\"}]}}}]}},{\"name\":\"value\",\"type\":\"double\"},{\"name\":" +
				"\"results\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"Result\",\"name" +
				"space\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"variable_type_" +
				"id\",\"type\":\"int\"},{\"name\":\"value\",\"type\":[\"double\",\"int\",\"string\",{\"type\":\"ar" +
				"ray\",\"items\":\"double\"}]}]}}},{\"name\":\"equipment_results\",\"type\":{\"type\":\"array\"" +
				",\"items\":{\"type\":\"record\",\"name\":\"EquipmentResults\",\"namespace\":\"Velroren.Production" +
				".EngineService.Simulation\",\"fields\":[{\"name\":\"equipment_id\",\"type\":\"int\"},{\"name" +
				"\":\"equipment_name\",\"type\":\"string\"},{\"name\":\"equipment_type_id\",\"type\":\"int\"}" +
				",{\"name\":\"results\",\"type\":{\"type\":\"array\",\"items\":\"Result\"}},{\"name\":\"point_" +
				"results\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"PointResult" +
				"\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"locato" +
				"r\",\"type\":{\"type\":\"enum\",\"name\":\"PointLocator\",\"namespace\":\"Velroren.Production.Engi" +
				"neService.Simulation\",\"symbols\":[\"GeomStart\",\"GeomEnd\",\"Neutral\",\"SepDiscard\",\"SepK" +
				"eep\",\"InjCasing\",\"InjTubing\",\"CompReservoir\",\"NodalPoint\"]}},{\"name\":\"location_of" +
				"fset\",\"type\":\"double\"},{\"name\":\"flow\",\"type\":{\"type\":\"enum\",\"name\":\"FlowDirec" +
				"tion\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"symbols\":[\"Forward\",\"R" +
				"everse\",\"None\"]}},{\"name\":\"results\",\"type\":{\"type\":\"array\",\"items\":\"Result\"}}]}" +
				"}}]}}},{\"name\":\"case_results\",\"type\":{\"type\":\"record\",\"name\":\"SingleBranchCaseRe" +
				"sults\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"dir" +
				"ectory\",\"type\":\"Directory\"},{\"name\":\"case_group_results\",\"type\":{\"type\":\"array\"," +
				"\"items\":{\"type\":\"record\",\"name\":\"CaseGroupResults\",\"namespace\":\"Velroren.Production" +
				".EngineService.Simulation\",\"fields\":[{\"name\":\"case_group_name\",\"type\":\"string\"},{" +
				"\"name\":\"line_type\",\"type\":{\"type\":\"enum\",\"name\":\"CaseGroupLineType\",\"namespace" +
				"\":\"Velroren.Production.EngineService.Simulation\",\"symbols\":[\"DiscretePoints\",\"Continuous" +
				"\",\"Dashed\"]}},{\"name\":\"case_results\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"" +
				"record\",\"name\":\"CaseResults\",\"namespace\":\"Velroren.Production.EngineService.Simulation\"" +
				",\"fields\":[{\"name\":\"case_name\",\"type\":\"string\"},{\"name\":\"results\",\"type\":{\"type" +
				"\":\"array\",\"items\":\"Result\"}},{\"name\":\"equipment_results\",\"type\":{\"type\":\"array\"" +
				",\"items\":\"EquipmentResults\"}},{\"name\":\"pump_performance\",\"type\":{\"type\":\"array\"," +
				"\"items\":{\"type\":\"record\",\"name\":\"PumpPerformanceData\",\"namespace\":\"Velroren.Producti" +
				"on.EngineService.Simulation\",\"fields\":[{\"name\":\"operating_condition\",\"type\":{\"type" +
				"\":\"array\",\"items\":\"Result\"}},{\"name\":\"pump_performance_curves\",\"type\":{\"type\":" +
				"\"record\",\"name\":\"DataSet\",\"namespace\":\"Velroren.Production.EngineService.Simulation\"," +
				"\"fields\":[{\"name\":\"label\",\"type\":\"string\"},{\"name\":\"data_tables\",\"type\":{\"type" +
				"\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"DataTable\",\"namespace\":\"Velroren.Produ" +
				"ction.EngineService.Simulation\",\"fields\":[{\"name\":\"parameter_values\",\"type\":{\"typ" +
				"e\":\"array\",\"items\":\"Result\"}},{\"name\":\"data_columns\",\"type\":{\"type\":\"array\"," +
				"\"items\":\"Result\"}}]}}}]}}]}}}]}}}]}}}]}},{\"name\":\"stream_results\",\"type\":{\"type\":" +
				"\"array\",\"items\":{\"type\":\"record\",\"name\":\"StreamResultsAtEquipmentResponse\",\"name" +
				"space\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"type\",\"type\":{\"type\":\"enu" +
				"m\",\"name\":\"StreamResultType\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols" +
				"\":[\"Inlet\",\"Outlet\",\"All\"]}},{\"name\":\"equipment_label\",\"type\":\"string\"},{\"name" +
				"\":\"streams\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"FluidStre" +
				"am\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"rate\",\"type\":{" +
				"\"type\":\"record\",\"name\":\"Flowrate\",\"namespace\":\"Velroren.Production.EngineService.Flu" +
				"id\",\"fields\":[{\"name\":\"type\",\"type\":{\"typ" +
				"e\":\"enum\",\"name\":\"FlowrateType\",\"namespace\":\"Velroren.Production.EngineService.Flui" +
				"d\",\"symbols\":[\"Liquid\",\"Gas\",\"Mass\"]}},{\"nam" +
				"e\":\"flowrate\",\"type\":\"double\"}]}},{\"name\":\"pressure\",\"type\":\"double\"},{\"name" +
				"\":\"temperature\",\"type\":\"double\"}" +
				",{\"name\":\"enthalpy\",\"type\":\"double\"},{\"name\":\"flowing\",\"type\":{\"type\":\"record" +
				"\",\"name\":\"FlowingStreamResults\",\"namespace\":\"Velroren.Production.EngineService\",\"fields" +
				"\":[{\"name\":\"mbPressure\",\"type\":\"double\"},{\"name\":\"mbTemperature\",\"type\":\"double" +
				"\"},{\"name\":\"totalMassFlowrate\",\"type\":\"double\"},{\"name\":\"totalLiquidFlowrate\"," +
				"\"type\":\"double\"},{\"name\":\"totalOilFlowrate\",\"type\":\"double\"},{\"name\":\"aqueousL" +
				"iquidMassFlowrate\",\"type\":\"double\"},{\"name\":\"liquidVolumeFraction\",\"type\":\"double" +
				"\"},{\"name\":\"liquidMassFraction\",\"type\":\"double\"},{\"name\":\"liquidWaterMassFractio" +
				"n\",\"type\":\"double\"},{\"name\":\"waterCut\",\"type\":\"double\"},{\"name\":\"waterVolumeF" +
				"ractionInLiquid\",\"type\":\"double\"},{\"name\":\"oilVolumeFractionInLiquid\",\"type\":\"doub" +
				"le\"},{\"name\":\"gasSpecificGravity\",\"type\":\"double\"},{\"name\":\"gasMolecularWeight\"," +
				"\"type\":\"double\"},{\"name\":\"liquidSolutionGas\",\"type\":\"double\"},{\"name\":\"oilSolutionGas\",\"type\":\"double\"},{\"name\":\"waterSolutionGas\"," +
				"\"type\":\"double\"},{\"name\":\"potentialLiquidSolutionGas\",\"type\":\"double\"},{\"name\":" +
				"\"potentialOilSolutionGas\",\"type\":\"double\"},{\"name\":\"potentialWaterSolutionGas\",\"ty" +
				"pe\":\"double\"},{\"name\":\"bubblePointPressure\",\"type\":\"double\"},{\"name\":\"enthalpy\"" +
				",\"type\":\"double\"},{\"name\":\"entropy\",\"type\":\"double\"},{\"name\":\"gasCompressibilit" +
				"y\",\"type\":\"double\"},{\"name\":\"liquidCompressibility\",\"type\":\"double\"},{\"name\":" +
				"\"oilCompressibility\",\"type\":\"double\"},{\"name\":\"waterCompressibility\",\"type\":" +
				"\"double\"},{\"name\":\"liquidGasSurfaceTension\",\"type\":\"double\"},{\"name\":\"waterGasSu" +
				"rfaceTension\",\"type\":\"double\"},{\"name\":\"oilGasSurfaceTension\",\"type\":" +
				"\"double\"},{\"name\":\"oilWaterSurfaceTension\",\"type\":\"double\"},{\"name\":\"oilFormatio" +
				"nVolumeFactor\",\"type\":\"double\"},{\"name\":\"gasDensity\",\"type\":\"double\"},{\"name\":" +
				"\"liquidDensity\",\"type\":\"double\"},{\"name\":\"oilDensity\",\"type\":\"double\"},{\"name" +
				"\":\"waterDensity\",\"type\":\"double\"},{\"name\":\"thermalExpansionCoefficientGasPhase\",\"t" +
				"ype\":\"double\"},{\"name\":\"thermalExpansionCoefficientLiquidPhase\",\"type\":\"double\"}," +
				"{\"name\":\"noSlipMixtureDensity\",\"type\":\"double\"},{\"name\":\"slipMixtureDensity\",\"typ" +
				"e\":\"double\"},{\"name\":\"gasViscosity\",\"type\":\"double\"},{\"name\":\"liquidViscosity\",\"" +
				"type\":\"double\"},{\"name\":\"liquidViscosityFromVolumeRatio\",\"type\":\"double\"},{\"name\"" +
				":\"oilViscosity\",\"type\":\"double\"},{\"name\":\"waterViscosity\",\"type\":\"double\"},{\"n" +
				"ame\":\"noSlipMixtureViscosity\",\"type\":\"double\"},{\"name\":\"liquidInversionWaterCut\",\"" +
				"type\":\"double\"},{\"name\":\"liveOilViscosity\",\"type\":\"double\"},{\"name\":\"deadOilVis" +
				"cosity\",\"type\":\"double\"},{\"name\":\"gasHeatCapacity\",\"type\":\"double\"},{\"name\":\"o" +
				"ilHeatCapacity\",\"type\":\"double\"},{\"name\":\"waterHeatCapacity\",\"type\":\"double\"},{\"" +
				"name\":\"liquidHeatCapacity\",\"type\":\"double\"},{\"name\":\"noSlipMixtureHeatCapacity\",\"" +
				"type\":\"double\"},{\"name\":\"gasThermalConductivity\",\"type\":\"double\"},{\"name\":\"oilTh" +
				"ermalConductivity\",\"type\":\"double\"},{\"name\":\"waterThermalConductivity\",\"type\":\"do" +
				"uble\"},{\"name\":\"liquidThermalConductivity\",\"type\":\"double\"},{\"name\":\"noSlipMixtur" +
				"eThermalConductivity\",\"type\":\"double\"},{\"name\":\"freeGasMassFlowrate\",\"type\":\"doub" +
				"le\"},{\"name\":\"liquidVolumetricFlowrate\",\"type\":\"double\"},{\"name\":\"oilVolumetricFl" +
				"owrate\",\"type\":\"double\"},{\"name\":\"waterVolumetricFlowrate\",\"type\":\"double\"},{\"na" +
				"me\":\"gasVolumetricFlowrateAtStockTankPAndT\",\"type\":\"double\"},{\"name\":\"stockTankGasVo" +
				"lumetricFlowrateForSinglePhaseGasEquation\",\"type\":\"double\"},{\"name\":\"totalVolumetric" +
				"Flowrate\",\"type\":\"double\"},{\"name\":\"gasVolumetricFlowrate\",\"type\":\"double\"},{\"name" +
				"\":\"oilCompressibilityAboveBubblePoint\",\"type\":\"double\"},{\"name\":\"erosionalVelocity" +
				"\",\"type\":\"double\"},{\"name\":\"heatCapacityRatio\",\"type\":\"double\"},{\"name\":\"sonicVelocity\",\"type\":\"double\"},{\"name\":\"jouleThompsonCoefficient\",\"type\":\"double\"},{\"name\":\"waterFVF\"" +
				",\"type\":\"double\"},{\"name\":\"liquidFVF\",\"type\":\"double\"},{\"name\":\"oilFVF\",\"type\":\"double\"},{\"name\":\"gasFVF\",\"type\":\"double\"}]}},{\"name\":\"" +
				"stock_tank\",\"type\":{\"type\":\"record\",\"name\":\"StockTankStreamResults\",\"namespace\":" +
				"\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"totalMassFlowrate\",\"type\":\"double" +
				"\"},{\"name\":\"gasMassFlowrate\",\"type\":\"double\"},{\"name\":\"oilMassFlowrate\",\"type\":" +
				"\"double\"},{\"name\":\"waterMassFlowrate\",\"type\":\"double\"},{\"name\":\"stmwt\",\"type\":\"do" +
				"uble\"},{\"name\":\"stgmwt\",\"type\":\"double\"},{\"name\":\"liquidFlowrate\",\"type\":\"double\"" +
				"},{\"name\":\"oilFlowrate\",\"type\":\"double\"},{\"name\":\"gasFlowrate\",\"type\":\"double\"},{" +
				"\"name\":\"waterFlowrate\",\"type\":\"double\"},{\"name\":\"gasLiquidRatio\",\"type\":\"double\"}" +
				",{\"name\":\"gasOilRatio\",\"type\":\"double\"},{\"name\":\"liquidGasRatio\",\"type\":\"double\"}" +
				",{\"name\":\"oilGasRatio\",\"type\":\"double\"},{\"name\":\"waterGasRatio\",\"type\":\"double\"}," +
				"{\"name\":\"gasWaterRatio\",\"type\":\"double\"},{\"name\":\"waterCut\",\"type\":\"double\"},{\"na" +
				"me\":\"waterVolumeFractionInLiquidPhase\",\"type\":\"double\"},{\"name\":\"oilVolumeFractionInLi" +
				"quidPhase\",\"type\":\"double\"},{\"name\":\"molarVolume\",\"type\":\"double\"},{\"name\":\"gasDen" +
				"sity\",\"type\":\"double\"},{\"name\":\"gasSpecificGravity\",\"type\":\"double\"},{\"name\":\"liquidDe" +
				"nsity\",\"type\":\"double\"},{\"name\":\"oilDensity\",\"type\":\"double\"},{\"name\":\"waterDensity\",\"type\":\"double\"}" +
				",{\"name\":\"liquidSpecificGravity\",\"type\":\"double\"},{\"name\":\"oilSpecificGravity\",\"typ" +
				"e\":\"double\"},{\"name\":\"waterSpecificGravity\",\"type\":\"double\"},{\"name\":\"liquidFraction" +
				"\",\"type\":\"double\"},{\"name\":\"density\",\"type\":\"double\"},{\"name\":\"pressureExtrapolati" +
				"onDistance\",\"type\":\"double\"},{\"name\":\"temperaturExtrapolationDistance\",\"type\":\"doubl" +
				"e\"},{\"name\":\"gasMassFraction\",\"type\":\"double\"},{\"name\":\"waterInLiquidMassFraction\",\"" +
				"type\":\"double\"},{\"name\":\"waterInFluidMassFraction\",\"type\":\"double\"},{\"name\":\"oilInLi" +
				"quidMassFraction\",\"type\":\"double\"},{\"name\":\"oilInFluidMassFraction\",\"type\":\"double\"}]" +
				"}}]}}}]}}},{\"name\":\"pump_performance\",\"type\":{\"type\":\"array\",\"items\":\"PumpPerfo" +
				"rmanceData\"}}]}]},{\"name\":\"gas_lift_response_message\",\"type\":[\"null\",{\"type\":\"recor" +
				"d\",\"name\":\"GasLiftDesignResponseMessage\",\"namespace\":\"Velroren.Production.EngineService" +
				".Simulation\",\"fields\":[{\"name\":\"dipResponseMessage\",\"type\":{\"type\":\"record\",\"name\"" +
				":\"DIPResponseMessage\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields" +
				"\":[{\"name\":\"dip\",\"type\":\"double\"},{\"name\":\"production_profile\",\"type\":{\"type\":\"arra" +
				"y\",\"items\":{\"type\":\"record\",\"name\":\"Vertex\",\"namespace\":\"Velroren.Production.Engin" +
				"eService.Simulation\",\"fields\":[{\"name\":\"x\",\"type\":\"double\"},{\"name\":\"y\",\"type" +
				"\":\"double\"}]}}},{\"name\":\"production_temperature_profile\",\"type\":{\"type\":\"array" +
				"\",\"items\":\"Vertex\"}},{\"name\":\"ambient_temperature_profile\",\"type\":{\"type\":\"array" +
				"\",\"items\":\"Vertex\"}},{\"name\":\"gas_injection_profile\",\"type\":{\"type\":\"array\",\"it" +
				"ems\":\"Vertex\"}},{\"name\":\"gas_injection_kickoff_profile\",\"type\":{\"type\":\"array\",\"" +
				"items\":\"Vertex\"}},{\"name\":\"gas_injection_temperature_profile\",\"type\":{\"type\":" +
				"\"array\",\"items\":\"Vertex\"}},{\"name\":\"equilibrium_profile\",\"type\":{\"type\":\"array" +
				"\",\"items\":\"Vertex\"}},{\"name\":\"calculationModeResult\",\"type\":\"double\"}]}},{\"name\"" +
				":\"unloadingValves\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"Un" +
				"loadingValve\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"na" +
				"me\":\"uniqueValveId\",\"type\":\"int\"},{\"name\":\"depth\",\"type\":\"double\"},{\"name\":" +
				"\"Ptro\",\"type\":\"double\"},{\"name\":\"Ptrd\",\"type\":\"double\"},{\"name\":\"Pd\",\"type\":" +
				"\"double\"},{\"name\":\"tpe\",\"type\":\"double\"},{\"name\":\"teff\",\"type\":\"double\"},{\"na" +
				"me\":\"Pvo\",\"type\":\"double\"},{\"name\":\"Pso\",\"type\":\"double\"},{\"name\":\"Pvc\",\"typ" +
				"e\":\"double\"},{\"name\":\"Psc\",\"type\":\"double\"},{\"name\":\"Pi\",\"type\":\"double\"},{\"n" +
				"ame\":\"Pp\",\"type\":\"double\"},{\"name\":\"Pop\",\"type\":\"double\"},{\"name\":\"Tptro\",\"typ" +
				"e\":\"double\"},{\"name\":\"Ta\",\"type\":\"double\"},{\"name\":\"Ti\",\"type\":\"double\"},{\"nam" +
				"e\":\"Tp\",\"type\":\"double\"},{\"name\":\"Psp\",\"type\":\"double\"},{\"name\":\"design_unloadi" +
				"ng_gas_injection_rate\",\"type\":\"double\"},{\"name\":\"actual_unloading_gas_injection_rate\",\"t" +
				"ype\":\"double\"},{\"name\":\"actual_unloading_liquid_rate\",\"type\":\"double\"},{\"name\":\"pp_" +
				"max\",\"type\":\"Vertex\"},{\"name\":\"pp_min\",\"type\":\"Vertex\"},{\"name\":\"status\",\"type\"" +
				":{\"type\":\"enum\",\"name\":\"UnloadingValveStatus\",\"namespace\":\"Velroren.Production.EngineSe" +
				"rvice.Simulation\",\"symbols\":[\"Open\",\"Closed\",\"Submerged\",\"Transition\"]}}]}}},{\"name\"" +
				":\"gradientLines\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"Line\"," +
				"\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"start\",\"ty" +
				"pe\":\"Vertex\"},{\"name\":\"end\",\"type\":\"Vertex\"}]}}},{\"name\":\"ppmaxLines\",\"type\":{" +
				"\"type\":\"array\",\"items\":\"Line\"}},{\"name\":\"staticLiquidLevel\",\"type\":\"Line\"},{\"" +
				"name\":\"injectionValveId\",\"type\":\"int\"}]}]},{\"name\":\"dip_response_message\",\"type" +
				"\":[\"null\",\"DIPResponseMessage\"]},{\"name\":\"glr_response_message\",\"type\":[\"null\",{\"" +
				"type\":\"record\",\"name\":\"GLRResponseMessage\",\"namespace\":\"Velroren.Production.EngineServ" +
				"ice.Simulation\",\"fields\":[{\"name\":\"results\",\"type\":{\"type\":\"array\",\"items\":{\"ty" +
				"pe\":\"record\",\"name\":\"GLResponseResult\",\"namespace\":\"Velroren.Production.EngineService.S" +
				"imulation\",\"fields\":[{\"name\":\"alpha\",\"type\":\"double\"},{\"name\":\"Qinj\",\"type\":\"dou" +
				"ble\"},{\"name\":\"casingHeadPressure\",\"type\":\"double\"},{\"name\":\"Qliq\",\"type\":\"double\"}" +
				",{\"name\":\"deepestInjectionPoint\",\"type\":\"double\"}]}}}]}]},{\"name\":\"network_response_" +
				"message\",\"type\":[\"null\",{\"type\":\"record\",\"name\":\"NetworkSimulationResponseMessag" +
				"e\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"rcode" +
				"\",\"type\":\"int\"},{\"name\":\"rms_errors\",\"type\":{\"type\":\"record\",\"name\":\"Convergen" +
				"ceErrors\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\"" +
				":\"max_pressure_error\",\"default\":0.0,\"type\":\"double\"},{\"name\":\"max_flowrate_error\"" +
				",\"default\":0.0,\"type\":\"double\"},{\"name\":\"max_limit_error\",\"default\":0.0,\"type\":\"d" +
				"ouble\"}]}},{\"name\":\"iteration\",\"type\":{\"type\":\"record\",\"name\":\"Iteration\",\"name" +
				"space\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"tolerance\",\"defa" +
				"ult\":0.0,\"type\":\"double\"},{\"name\":\"limit\",\"default\":0,\"type\":\"int\"},{\"name\":\"co" +
				"unt\",\"default\":0,\"type\":\"int\"}]}},{\"name\":\"results\",\"type\":{\"type\":\"record\",\"nam" +
				"e\":\"SimulationResults\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields" +
				"\":[{\"name\":\"directory\",\"type\":\"Directory\"},{\"name\":\"fluid_components\",\"type\":{\"ty" +
				"pe\":\"array\",\"items\":\"string\"}},{\"name\":\"fluids\",\"type\":{\"type\":\"array\",\"items" +
				"\":{\"type\":\"record\",\"name\":\"FluidResult\",\"namespace\":\"Velroren.Production.EngineSe" +
				"rvice.Simulation\",\"fields\":[{\"name\":\"id\",\"type\":\"int\"},{\"name\":\"properties\",\"" +
				"type\":{\"type\":\"array\",\"items\":\"Result\"}}]}}},{\"name\":\"equipment_results\",\"type" +
				"\":{\"type\":\"array\",\"items\":\"EquipmentResults\"}},{\"name\":\"branch_results\",\"type\":{" +
				"\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"BranchResults\",\"namespace\":\"" +
				"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"id\",\"type\":\"int\"},{\"na" +
				"me\":\"name\",\"type\":\"string\"},{\"name\":\"results\",\"type\":{\"type\":\"array\",\"items\"" +
				":\"Result\"}}]}}}]}},{\"name\":\"restart_solution\",\"type\":\"string\"}]}]},{\"name\":\"model" +
				"_query_response_message\",\"type\":[\"null\",{\"type\":\"record\",\"name\":\"ModelQueryResponse" +
				"Message\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name" +
				"\":\"engine_build_data\",\"type\":\"string\"},{\"name\":\"fluid_model\",\"type\":\"string\"},{\"name" +
				"\":\"nodes\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"ModelNode\",\"" +
				"namespace" +
				"\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"id\",\"type\":\"int\"},{\"" +
				"name\":\"uid\",\"type\":\"int\"},{\"name\":\"name\",\"type\":\"string\"},{\"name\":\"connected_bra" +
				"nch_id\",\"type\":{\"type\":\"array\",\"items\":\"int\"}},{\"name\":\"extended_node_type\",\"type\":{" +
				"\"type\":\"enum\",\"name\":\"NodeType\",\"namespace\":\"Velroren.Production.EngineService.Simula" +
				"tion\",\"symbols\":[\"Junction\",\"Source\",\"Sink\",\"NetworkSeparator\",\"NetworkSeparatorJ" +
				"unction\",\"NetworkSeparatorSink\",\"NetworkSeparatorDiscardSource\",\"NetworkSeparatorKeep" +
				"Source\"]}},{\"name\":\"node_type\",\"type\":\"NodeType\"},{\"name\":\"node_data\",\"type\":[\"null\"" +
				",{\"type\":\"record\",\"name\":\"SeparatorNode\",\"namespace\":\"Velroren.Production.EngineServi" +
				"ce.Simulation\",\"fields\":[{\"name\":\"efficiency\",\"type\":\"double\"},{\"name\":\"separator_" +
				"type\",\"type\":{\"type\":\"enum\",\"name\":\"SeparatorType\",\"namespace\":\"Velroren.Production.E" +
				"ngineService.Simulation\",\"symbols\":[\"RemoveGas\",\"RemoveLiquid\",\"RemoveWater\"]}}]},{\"type" +
				"\":\"record\",\"name\":\"SinkNode\",\"namespace\":\"Velroren.Production.EngineService.Simulatio" +
				"n\",\"fields\":[{\"name\":\"connected_branch_id\",\"type\":\"int\"},{\"name\":\"pressure\",\"" +
				"type\":\"double\"}]},{\"type\":\"record\",\"name\":\"SourceNode\",\"namespace\":\"Velroren.Productio" +
				"n.EngineService.Simulation\",\"fields\":[{\"name\":\"connected_branch_id\",\"type\":\"int\"}" +
				",{\"name\":\"pressure\",\"type\":\"double\"},{\"name\":\"temperature\",\"type\":\"double\"},{\"nam" +
				"e\":\"fluid_handle\",\"type\":\"int\"},{\"name\":\"contaminants\",\"type\":{\"type\":\"record\",\"name" +
				"\":\"Contaminants\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name" +
				"\":\"co2_mole_fraction\",\"default\":0.0,\"type\":\"double\"},{\"name\":\"h2s_mole_fraction\",\"de" +
				"fault\":0.0,\"type\":\"double\"}]}}]}]},{\"name\":\"node_bc\",\"type\":{\"type\":\"record\",\"name\":" +
				"\"NodeBoundaryCondition\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fiel" +
				"ds\":[{\"name\":\"node_bc_type\",\"type\":{\"type\":\"enum\",\"name\":\"NodeBoundaryConditionT" +
				"ype\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"symbols\":[\"NotSourceOr" +
				"Sink\",\"NotSpecified\",\"PressureSpecified\",\"FlowrateSpecified\",\"PressureAndFlowrateSpec" +
				"ified\",\"PQCurveSpecified\",\"WellCurveSpecified\"]}},{\"name\":\"rate_boundary_condition\"," +
				"\"type\":[\"null\",{\"type\":\"record\",\"name\":\"RateBoundaryCondition\",\"namespace\":\"Velroren.P" +
				"roduction.EngineService.Simulation\",\"fields\":[{\"name\":\"node_bc_rate_type\",\"type\":{\"" +
				"type\":\"enum\",\"name\":\"NodeBoundaryConditionFlowType\",\"namespace\":\"Velroren.Production.En" +
				"gineService.Simulation\",\"symbols\":[\"NoRate\",\"GasRate\",\"LiquidRate\",\"MassRate\"]}},{\"" +
				"name\":\"rate\",\"type\":\"double\"},{\"name\":\"phase_rates\",\"type\":[\"null\",{\"type\":\"record" +
				"\",\"name\":\"PhaseRates\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fiel" +
				"ds\":[{\"name\":\"gas\",\"type\":\"double\"},{\"name\":\"oil\",\"type\":\"double\"},{\"name\":\"water\"" +
				",\"type\":\"double\"}]}]}]}]},{\"name\":\"well_curve_specified_boundary_condition\",\"type\":[\"nu" +
				"ll\",{\"type\":\"record\",\"name\":\"WellCurveSpecifiedBoundaryCondition\",\"namespace\":\"Velroren." +
				"Production.EngineService.Simulation\",\"fields\":[{\"name\":\"well_curve_sensitivity_valu" +
				"e\",\"type\":\"double\"},{\"name\":\"well_curve_sensitivity_units\",\"type\":\"string\"}]}]}]}}]}}" +
				"},{\"name\":\"branches\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"Model" +
				"Branch\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"id" +
				"\",\"type\":\"int\"},{\"name\":\"name\",\"type\":\"string\"},{\"name\":\"equipment\",\"type\":{\"" +
				"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"ModelEquipment\",\"namespace\":\"" +
				"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"id\",\"type\":\"int\"},{\"name\"" +
				":\"uid\",\"type\":\"int\"},{\"name\":\"name\",\"type\":\"string\"},{\"name\":\"activity_status\",\"" +
				"type\"" +
				":{\"type\":\"enum\",\"name\":\"ActivityStatus\",\"namespace\":\"Velroren.Production.EngineService." +
				"Simulation\",\"symbols\":[\"Operational\",\"Bypassed\",\"Delete\"]}},{\"name\":\"props\",\"type\":{" +
				"\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"ModelProperty\",\"namespace\":\"Velroren" +
				".Production.EngineService.Simulation\",\"fields\":[{\"name\":\"subcode\",\"type\":\"strin" +
				"g\"},{\"name\":\"value\",\"type\":[\"double\",\"int\",\"string\"]}]}}},{\"name\":\"main_code\",\"" +
				"type\":\"string\"},{\"name\":\"type\",\"type\":{\"type\":\"enum\",\"name\":\"ModelEquipmentTyp" +
				"e\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"symbols\":[\"Null\",\"Pipe" +
				"Sector\",\"Fmd\",\"PCompletion\",\"InjFluid\",\"InjPort\",\"MPBooster\",\"Equipment\",\"Separa"+
				"tor\",\"FramoPump\",\"SpotReport\",\"Branch\",\"Marker\",\"PipeSection\",\"RateChanger\",\"Choke" +
				"\",\"BlockValve\",\"CheckValve\",\"PressReg\",\"FlowReg\",\"ShoeInPipe\",\"MCompressor\",\"RCompr" +
				"essor\",\"PCP\",\"Tubing\",\"Flowline\",\"Riser\",\"DCompletion\",\"Heater\",\"CvFmd\",\"RodPump\",\"" +
				"MPump\"]}}]}}},{\"name\":\"props\",\"type\":{\"type\":\"array\",\"items\":\"ModelPropert" +
				"y\"}},{\"name\":\"end_node_id\",\"type\":\"int\"},{\"name\":\"limit_gas_flow\",\"type\":\"doubl" +
				"e\"},{\"name\":\"limit_liquid_flow\",\"type\":\"double\"},{\"name\":\"limit_mass_flow\",\"type\":" +
				"\"double\"},{\"name\":\"limit_oil_flow\",\"type\":\"double\"},{\"name\":\"limit_water_flow\",\"t" +
				"ype\":\"double\"},{\"name\":\"non_return_valve_status\",\"type\":{\"type\":\"enum\",\"name\":\"No" +
				"nReturnValveStatus\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"sym" +
				"bols\":[\"BlockedForward\",\"BlockedReverse\",\"BlockedNone\",\"BlockedBoth\",\"BlockedReverse" +
				"AtSource\"]}},{\"name\":\"source_sink_connected_node_id\",\"type\":\"int\"},{\"name\":\"source_fluid_h" +
				"andle\",\"type\":\"int\"},{\"name\":\"start_node_id\",\"type\":\"int\"}]}}},{\"name\":\"fluids" +
				"\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"ModelFluid\",\"namespace" +
				"\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"name\",\"type\":\"stri" +
				"ng\"},{\"name\":\"handle\",\"type\":\"int\"},{\"name\":\"black_oil\",\"type\":[\"null\",{\"type\":\"rec" +
				"ord\",\"name\":\"ModelBlackOilData\",\"namespace\":\"Velroren.Production.EngineService.Simulatio" +
				"n\",\"fields\":[{\"name\":\"gas_liquid_ratio_method\",\"type\":{\"type\":\"enum\",\"name\":\"GasLiqu" +
				"idRatioMethod\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"symbols\":[\"GL" +
				"R\",\"GOR\",\"LGR\",\"OGR\"]}},{\"name\":\"water_ratio_method\",\"type\":{\"type\":\"enum\",\"name\":\"" +
				"WaterRatioMethod\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"symbols\":" +
				"[\"GWR\",\"WGR\",\"WCUT\"]}},{\"name\":\"props\",\"type\":{\"type\":\"array\",\"items\":\"Model" +
				"Property\"}}]}]},{\"name\":\"compositional\",\"type\":[\"null\",{\"type\":\"record\",\"name\":\"" +
				"ModelCompositionalData\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fie" +
				"lds\":[{\"name\":\"package_id\",\"type\":\"int\"},{\"name\":\"components\",\"type\":{\"type\":\"" +
				"array\",\"items\":{\"type\":\"record\",\"name\":\"ModelFluidComponent\",\"namespace\":\"Velroren.Pr" +
				"oduction.EngineService.Simulation\",\"fields\":[{\"name\":\"name\",\"type\":\"string\"},{\"na" +
				"me\":\"mole_fraction\",\"type\":\"double\"},{\"name\":\"molecular_weight\",\"type\":\"double\"},{" +
				"\"name\":\"type\",\"type\":{\"type\":\"enum\",\"name\":\"FluidComponentType\",\"namespace\":\"Velroren" +
				".Production.EngineService.Simulation\",\"symbols\":[\"LibraryAqueous\",\"LibraryHydroCar" +
				"bon\",\"PetroleumFraction\"]}}]}}}]}]}]}}}]}]},{\"name\":\"well_curves_response_message\",\"ty" +
				"pe\":[\"null\",{\"type\":\"record\",\"name\":\"WellCurvesResponseMessage\",\"namespace\":\"Velroren" +
				".Production.EngineService.Simulation\",\"fields\":[{\"name\":\"service_context\",\"type\":" +
				"\"int\"},{\"name\":\"number_of_converged_cases\",\"type\":{\"type\":\"array\",\"items\":\"int\"}" +
				"},{\"name\":\"well_curves_content\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record" +
				"\",\"name\":\"WellCurveContent\",\"namespace\":\"Velroren.Production.EngineService.Simulation\"" +
				",\"fields\":[{\"name\":\"well_curve_name\",\"type\":\"string\"},{\"name\":\"content\",\"type" +
				"\":\"string\"}]}}}]}]},{\"name\":\"nodal_analysis_response_message\",\"type\":[\"null\",{\"typ" +
				"e\":\"record\",\"name\":\"NodalAnalysisResponseMessage\",\"namespace\":\"Velroren.Production.Eng" +
				"ineService.Simulation\",\"fields\":[{\"name\":\"service_context\",\"type\":\"int\"},{\"name\"" +
				":\"results\",\"type\":\"SingleBranchCaseResults\"}]}]},{\"name\":\"gl_diagnostics_response_me" +
				"ssage\",\"type\":[\"null\",{\"type\":\"record\",\"name\":\"GasLiftDiagnosticsResponseMessage\"," +
				"\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"case_resu" +
				"lts\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"DiagnosticsCaseRes" +
				"ults\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"case" +
				"_name\",\"type\":\"string\"},{\"name\":\"case_status\",\"type\":\"int\"},{\"name\":\"tuning_facto" +
				"r\",\"type\":\"double\"},{\"name\":\"casing_head_pressure\",\"type\":\"double\"},{\"name\":\"val" +
				"ves\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"ValveData\",\"name" +
				"space\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name\":\"valve_name\",\"" +
				"type\":\"Result\"},{\"name\":\"port_size\",\"type\":\"Result\"},{\"name\":\"valve_injection_p" +
				"ressure\",\"type\":\"Result\"},{\"name\":\"valve_production_pressure\",\"type\":\"Result\"},{\"" +
				"name\":\"gas_rate\",\"type\":\"Result\"},{\"name\":\"opening_pressure\",\"type\":\"Result\"},{" +
				"\"name\":\"closing_pressure\",\"type\":\"Result\"},{\"name\":\"dome_pressure\",\"type\":\"Resu" +
				"lt\"},{\"name\":\"test_rack_opening_pressure\",\"type\":\"Result\"},{\"name\":\"valve_temperat" +
				"ure\",\"type\":\"Result\"},{\"name\":\"flow_status\",\"type\":\"Result\"},{\"name\":\"status\",\"ty" +
				"pe\":\"Result\"},{\"name\":\"valve_measured_depth\",\"type\":\"Result\"}]}}}]}}}]}]},{\"name" +
				"\":\"post_process_response_message\",\"type\":[\"null\",{\"type\":\"record\",\"name\":\"PostProc" +
				"essResponseMessage\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\"" +
				":[{\"name\":\"catalog\",\"type\":{\"type\":\"array\",\"items\":\"VariableType\"}},{\"name\":\"post" +
				"_process_results\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"PostPr" +
				"ocessResult\",\"namespace\":\"Velroren.Production.EngineService.Simulation\",\"fields\":[{\"name" +
				"\":\"result\",\"type\":\"Result\"},{\"name\":\"locator\",\"type\":[\"null\",\"PointLocator\"]},{\"name" +
				"\":\"location_offset\",\"type\":[\"null\",\"double\"]},{\"name\":\"flow\",\"type\":[\"null\",\"FlowDi" +
				"rection\"]},{\"name\":\"equipment_id\",\"type\":[\"null\",\"int\"]}]}}}]}]},{\"name\":\"success" +
				"\",\"type\":\"boolean\"},{\"name\":\"messages\",\"type\":{\"type\":\"record\",\"name\":\"Message" +
				"s\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"items\",\"type" +
				"\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"MessageItem\",\"namespace\":\"" +
				"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"source\",\"type\":{\"type\":\"enum\"," +
				"\"name\":\"MessageSource\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\":[\"U" +
				"nknownService\",\"WellCurveService\",\"NetworkService\",\"ModelQueryService\",\"OptimizerServ" +
				"ice\",\"NodalAnalysisService\",\"PostProcessService\",\"FieldPlannerService\"]}},{\"name\":" +
				"\"source_context\",\"type\":\"int\"},{\"name\":\"severity\",\"type\":{\"type\":\"enum\",\"name\":\"" +
				"MessageType\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\":[\"ES_INFO\",\"ES_W" +
				"ARNING\",\"ES_ERROR\",\"ES_FATAL\",\"ES_DIAGNOSTIC\"]}},{\"name\":\"message\",\"type\":\"string\"}" +
				"]}}}]}},{\"name\":\"output_file_content\",\"type\":\"string\"},{\"name\":\"summary_file_conte" +
				"nt\",\"type\":\"string\"}]}");
		/// <summary>
		/// Field index 0, which holds one of the twelve SimulationType symbols in the schema's
		/// enum. Unlike the payload fields that follow, the schema gives it no null branch, so it
		/// is always encoded as an enum symbol.
		/// </summary>
		private SimulationType _type;
		/// <summary>
		/// Each field from here through _post_process_response_message is a union of null and one
		/// record in the schema. Null is therefore a valid, encodable value that marks the payload
		/// as absent, and C# leaves these fields null until they are assigned.
		/// </summary>
		private PTProfileResponseMessage _pt_profile_response_message;
		/// <summary>
		/// The gas-lift design record nests its own DIPResponseMessage under dipResponseMessage. It
		/// adds arrays of UnloadingValve, gradient Line and ppmax Line entries, a single
		/// staticLiquidLevel Line and an int injectionValveId.
		/// </summary>
		private GasLiftDesignResponseMessage _gas_lift_response_message;
		/// <summary>
		/// Uses the DIPResponseMessage record first declared inside the gas-lift record, which the
		/// schema names here without redeclaring it. Both places therefore share one layout: dip,
		/// seven Vertex arrays for the various profiles, and calculationModeResult. A change to
		/// that record affects both.
		/// </summary>
		private DIPResponseMessage _dip_response_message;
		/// <summary>
		/// The GLR payload is a single array of GLResponseResult entries. Each entry holds five
		/// doubles: alpha, Qinj, casingHeadPressure, Qliq and deepestInjectionPoint.
		/// </summary>
		private GLRResponseMessage _glr_response_message;
		/// <summary>
		/// The network payload carries an int rcode, a ConvergenceErrors record, an Iteration
		/// record, SimulationResults and a restart_solution string. Every field of the
		/// ConvergenceErrors and Iteration records declares a zero default. Under Avro schema
		/// resolution those defaults apply only when a reader's schema has the field and the
		/// writer's schema does not.
		/// </summary>
		private NetworkSimulationResponseMessage _network_response_message;
		/// <summary>
		/// The model-query payload holds the engine_build_data and fluid_model strings plus arrays
		/// of ModelNode, ModelBranch and ModelFluid. A node's node_data is itself a union of null,
		/// SeparatorNode, SinkNode and SourceNode. A fluid's black_oil and compositional fields are
		/// each unions with null, so either, both or neither may be present.
		/// </summary>
		private ModelQueryResponseMessage _model_query_response_message;
		/// <summary>
		/// The well-curves payload holds an int service_context, an int array
		/// number_of_converged_cases, and WellCurveContent entries. Each entry pairs a curve name
		/// with its whole content as one string.
		/// </summary>
		private WellCurvesResponseMessage _well_curves_response_message;
		/// <summary>
		/// Reuses SingleBranchCaseResults, the record declared inside the PT-profile payload's
		/// case_results field, alongside an int service_context. Altering that record's fields
		/// changes the encoding of both payloads.
		/// </summary>
		private NodalAnalysisResponseMessage _nodal_analysis_response_message;
		/// <summary>
		/// Each DiagnosticsCaseResults entry carries a case name, an int case_status,
		/// tuning_factor, casing_head_pressure and a ValveData array. Every ValveData field, even
		/// valve_name and flow_status, is a Result record, so each arrives as a variable_type_id
		/// plus a value of double, int, string or double array.
		/// </summary>
		private GasLiftDiagnosticsResponseMessage _gl_diagnostics_response_message;
		/// <summary>
		/// The post-process payload's catalog reuses the VariableType record from Directory. In
		/// each PostProcessResult, locator, location_offset, flow and equipment_id are separate
		/// null unions, so any subset of them may be absent for a given result.
		/// </summary>
		private PostProcessResponseMessage _post_process_response_message;
		/// <summary>
		/// Field index 11, a plain boolean in the schema with no null branch. It reads false until
		/// it is set.
		/// </summary>
		private bool _success;
		/// <summary>
		/// Field index 12. Its record holds an array of MessageItem, each with one of eight
		/// MessageSource symbols, an int source_context, one of five severities from ES_INFO to
		/// ES_DIAGNOSTIC, and the text. The schema has no null branch here, so unlike the payloads
		/// this field needs a Messages instance for the record to encode.
		/// </summary>
		private Messages _messages;
		/// <summary>
		/// Field index 13, a plain string in the schema with no null branch. In C# it starts as
		/// null until it is assigned.
		/// </summary>
		private string _output_file_content;
		/// <summary>
		/// Field index 14, the last field in the schema's order. It has the same non-null string
		/// type as output_file_content.
		/// </summary>
		private string _summary_file_content;
		/// <summary>
		/// Returns the shared static schema, so every instance reports the same Schema object.
		/// Because the property is virtual, a subclass could report a different one, but Get and
		/// Put would still use the fifteen indexes defined here.
		/// </summary>
		public virtual Avro.Schema Schema
		{
			get
			{
				return _SCHEMA;
			}
		}
		/// <summary>
		/// Setting type changes only this field and leaves every payload as it was. A response
		/// whose type names one simulation can still carry another simulation's payload, and
		/// nothing here rejects that.
		/// </summary>
		public SimulationType type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		/// <summary>
		/// The PT-profile record holds a Directory of variable and equipment types, a double value,
		/// top-level results, and per-equipment results with point results. It also holds
		/// single-branch case results, stream results at equipment and pump performance data. Each
		/// Result value is a union of double, int, string and double array, so a value read from it
		/// may be any of those four types.
		/// </summary>
		public PTProfileResponseMessage pt_profile_response_message
		{
			get
			{
				return this._pt_profile_response_message;
			}
			set
			{
				this._pt_profile_response_message = value;
			}
		}
		/// <summary>
		/// Each UnloadingValve carries a uniqueValveId, depth and a set of pressure and temperature
		/// doubles. It also holds pp_max and pp_min Vertex points and a status of Open, Closed,
		/// Submerged or Transition.
		/// </summary>
		public GasLiftDesignResponseMessage gas_lift_response_message
		{
			get
			{
				return this._gas_lift_response_message;
			}
			set
			{
				this._gas_lift_response_message = value;
			}
		}
		/// <summary>
		/// Assigning this property sets only the top-level field. It does not touch
		/// gas_lift_response_message.dipResponseMessage, even though both use the same record type.
		/// </summary>
		public DIPResponseMessage dip_response_message
		{
			get
			{
				return this._dip_response_message;
			}
			set
			{
				this._dip_response_message = value;
			}
		}
		/// <summary>
		/// The getter hands back the stored reference itself, so changes made to the returned GLR
		/// record show up in this response.
		/// </summary>
		public GLRResponseMessage glr_response_message
		{
			get
			{
				return this._glr_response_message;
			}
			set
			{
				this._glr_response_message = value;
			}
		}
		/// <summary>
		/// The network payload's results reuse Directory and EquipmentResults from the PT-profile
		/// record, then add fluid components, fluid properties keyed by int id, and per-branch
		/// results.
		/// </summary>
		public NetworkSimulationResponseMessage network_response_message
		{
			get
			{
				return this._network_response_message;
			}
			set
			{
				this._network_response_message = value;
			}
		}
		/// <summary>
		/// Model properties are a union of double, int and string, with no double-array branch,
		/// unlike Result values. Branches link nodes through start_node_id and end_node_id, and
		/// equipment records carry an ActivityStatus of Operational, Bypassed or Delete.
		/// </summary>
		public ModelQueryResponseMessage model_query_response_message
		{
			get
			{
				return this._model_query_response_message;
			}
			set
			{
				this._model_query_response_message = value;
			}
		}
		/// <summary>
		/// number_of_converged_cases is an int array; its link to the WellCurveContent entries is
		/// not stated in the schema.
		/// </summary>
		public WellCurvesResponseMessage well_curves_response_message
		{
			get
			{
				return this._well_curves_response_message;
			}
			set
			{
				this._well_curves_response_message = value;
			}
		}
		/// <summary>
		/// Shares its inner results type with the case_results field of
		/// pt_profile_response_message. The two properties are still stored separately and set
		/// separately.
		/// </summary>
		public NodalAnalysisResponseMessage nodal_analysis_response_message
		{
			get
			{
				return this._nodal_analysis_response_message;
			}
			set
			{
				this._nodal_analysis_response_message = value;
			}
		}
		/// <summary>
		/// Stored by reference like the other payloads; null means no diagnostics payload is
		/// present.
		/// </summary>
		public GasLiftDiagnosticsResponseMessage gl_diagnostics_response_message
		{
			get
			{
				return this._gl_diagnostics_response_message;
			}
			set
			{
				this._gl_diagnostics_response_message = value;
			}
		}
		/// <summary>
		/// The catalog and the results are separate arrays, and each result's Result record carries
		/// a variable_type_id.
		/// </summary>
		public PostProcessResponseMessage post_process_response_message
		{
			get
			{
				return this._post_process_response_message;
			}
			set
			{
				this._post_process_response_message = value;
			}
		}
		/// <summary>
		/// Stored independently of messages. A false success with an empty items array and a true
		/// success with ES_ERROR items can both be represented.
		/// </summary>
		public bool success
		{
			get
			{
				return this._success;
			}
			set
			{
				this._success = value;
			}
		}
		/// <summary>
		/// Returns the stored Messages instance, so adding items to its array through the getter
		/// changes this response.
		/// </summary>
		public Messages messages
		{
			get
			{
				return this._messages;
			}
			set
			{
				this._messages = value;
			}
		}
		/// <summary>
		/// The whole text travels inside the record. Its length adds directly to the encoded size
		/// of every response that sets it.
		/// </summary>
		public string output_file_content
		{
			get
			{
				return this._output_file_content;
			}
			set
			{
				this._output_file_content = value;
			}
		}
		/// <summary>
		/// Like output_file_content, this is kept as one string with no chunking or encoding beyond
		/// Avro's string type.
		/// </summary>
		public string summary_file_content
		{
			get
			{
				return this._summary_file_content;
			}
			set
			{
				this._summary_file_content = value;
			}
		}
		/// <summary>
		/// Maps a schema field index to the current value and returns it as object, so the enum at
		/// index 0 and the bool at index 11 come back boxed. For example, a writer asking for index
		/// 11 receives a boxed true or false. Index 1 returns null when no PT-profile payload is
		/// set, and the null branch of that union encodes it.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			// The case labels follow the schema's field order. Reordering the fields in _SCHEMA
			// without reordering these cases, and the ones in Put, would route values to the wrong
			// fields.
			switch (fieldPos)
			{
			case 0: return this.type;
			case 1: return this.pt_profile_response_message;
			case 2: return this.gas_lift_response_message;
			case 3: return this.dip_response_message;
			case 4: return this.glr_response_message;
			case 5: return this.network_response_message;
			case 6: return this.model_query_response_message;
			case 7: return this.well_curves_response_message;
			case 8: return this.nodal_analysis_response_message;
			case 9: return this.gl_diagnostics_response_message;
			case 10: return this.post_process_response_message;
			case 11: return this.success;
			case 12: return this.messages;
			case 13: return this.output_file_content;
			case 14: return this.summary_file_content;
			// Any index outside 0 to 14, negatives included, throws here. For fieldPos 15 the
			// message reads Bad index 15 in Get().
			default: throw new Avro.AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			};
		}
		/// <summary>
		/// Stores a decoded value at a schema field index using a direct cast, so the caller must
		/// pass the C# type expected at that position. A mismatched type throws
		/// InvalidCastException before the assignment runs, which leaves the field unchanged.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			// Unboxing a null into the SimulationType enum throws NullReferenceException, so index
			// 0 needs a real value. The same applies to the bool at index 11.
			case 0: this.type = (SimulationType)fieldValue; break;
			// Casts to reference types let null through, so a decoded null union branch at indexes
			// 1 to 10 clears the matching payload.
			case 1: this.pt_profile_response_message = (PTProfileResponseMessage)fieldValue; break;
			case 2: this.gas_lift_response_message = (GasLiftDesignResponseMessage)fieldValue; break;
			case 3: this.dip_response_message = (DIPResponseMessage)fieldValue; break;
			case 4: this.glr_response_message = (GLRResponseMessage)fieldValue; break;
			case 5: this.network_response_message = (NetworkSimulationResponseMessage)fieldValue; break;
			case 6: this.model_query_response_message = (ModelQueryResponseMessage)fieldValue; break;
			case 7: this.well_curves_response_message = (WellCurvesResponseMessage)fieldValue; break;
			case 8: this.nodal_analysis_response_message = (NodalAnalysisResponseMessage)fieldValue; break;
			case 9: this.gl_diagnostics_response_message = (GasLiftDiagnosticsResponseMessage)fieldValue; break;
			case 10: this.post_process_response_message = (PostProcessResponseMessage)fieldValue; break;
			// Requires a boxed Boolean; a boxed integer such as 1 fails the unboxing cast.
			case 11: this.success = (System.Boolean)fieldValue; break;
			case 12: this.messages = (Messages)fieldValue; break;
			// The string casts at indexes 13 and 14 also accept null, even though the schema gives
			// these fields no null branch.
			case 13: this.output_file_content = (System.String)fieldValue; break;
			case 14: this.summary_file_content = (System.String)fieldValue; break;
			// Uses the same range rule as Get. Index 15 fails with Bad index 15 in Put(), and no
			// field changes.
			default: throw new Avro.AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			};
		}
	}
}
