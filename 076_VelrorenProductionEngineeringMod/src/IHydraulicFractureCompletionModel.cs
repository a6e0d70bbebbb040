/*
 * Declares fracture geometry and permeability, reservoir properties, time and compressibility for
 * a hydraulic fracture completion. It also has flags for a gas model, a transient model and Vogel
 * options.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IHydraulicFractureCompletionModel
	{
		double FractureHalfLength { get; set; }

		double FracturePermeability { get; set; }

		double FractureWidth { get; set; }

		bool IsGasModel { get; set; }

		double Porosity { get; set; }

		double ReservoirPermeability { get; set; }

		double ReservoirRadius { get; set; }

		double ReservoirThickness { get; set; }

		double Time { get; set; }

		double TotalCompressibility { get; set; }

		bool UseTransientModel { get; set; }

		bool UseVogelBelowBubblepoint { get; set; }

		bool UseVogelWaterCutCorrection { get; set; }
	}
}
