namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
	/// <summary>
	/// Provides constants that represent the names of mphase result values and profiles (but not exlusively - could be used for other operational types).
	/// </summary>
	/// <remarks>
	/// Provides constants that represent the names of mphase result values and profiles (but not exlusively - could
	/// be used for other operational types).
	/// </remarks>
	public static class MultiphaseBoosterResultConstants
	{
		/// <summary>
		/// Flowing gas flow rate.
		/// </summary>
		public const string FlowingGasFlowRate = "Flowing Gas Volume Flowrate";

		/// <summary>
		/// Flowing oil flow rate.
		/// </summary>
		public const string FlowingOilFlowRate = "Flowing Oil Volume Flowrate";

		/// <summary>
		/// Flowing liquid flow rate (oil + water).
		/// </summary>
		public const string FlowingLiquidFlowRate = "Flowing Liquid Volume Flowrate";

		/// <summary>
		/// Flowing water flow rate.
		/// </summary>
		public const string FlowingWaterFlowRate = "Flowing Water Volume Flowrate";

		/// <summary>
		/// Density of the flowing gas phase.
		/// </summary>
		public const string FlowingGasDensity = "Flowing Gas Density";

		/// <summary>
		/// Density of the flowing oil phase.
		/// </summary>
		public const string FlowingOilDensity = "Flowing Oil Density";

		/// <summary>
		/// Density of the flowing liquid (oil + water) phase.
		/// </summary>
		public const string FlowingLiquidDensity = "Flowing Liquid Density";

		/// <summary>
		/// Density of the flowing water phase.
		/// </summary>
		public const string FlowingWaterDensity = "Flowing Water Density";

		/// <summary>
		/// Viscosity of the flowing liquid (oil + water) phase.
		/// </summary>
		public const string FlowingLiquidViscosity = "Flowing Liquid Viscosity";

		/// <summary>
		/// Temperature of the flowing fluid.
		/// </summary>
		public const string Temperature = "Temperature";

		/// <summary>
		/// Pressure of the flowing fluid.
		/// </summary>
		public const string Pressure = "Pressure";

		/// <summary>
		/// Heat capacity of the flowing gas phase.
		/// </summary>
		public const string FlowingGasHeatCapacity = "Flowing Gas Heat Capacity";

		/// <summary>
		/// Heat capacity of the flowing liquid phase.
		/// </summary>
		public const string FlowingLiquidHeatCapacity = "Flowing Liquid Heat Capacity";

		/// <summary>
		/// Volume percent of the flowing liquid (oil + water) phase against total fluid volume.
		/// </summary>
		public const string FlowingLiquidFraction = "Flowing Liquid (volume%)";

		/// <summary>
		/// Volume percent of the flowing water phase against liquid (oil + water) volume.
		/// </summary>
		public const string FlowingWaterCut = "Flowing Watercut (volume%)";

		/// <summary>
		/// Ratio of gas specific heats measured at constant pressure and volume respectively.
		/// </summary>
		public const string FlowingGasRatioOfSpecificHeats = "Flowing Gas Ratio of Specific Heats CP/CV";
	}

}
