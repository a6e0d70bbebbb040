/*
 * Numbers the entry points a flow correlation plugin can offer, and gives several names to some of
 * the values.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
	public enum FlowCorrelationEntryPointType
	{
		Both = 1,			// Input Output or Other
		VerticalFlow = 2,		// Input Output
		HorizontalFlow = 3,	// Other
		/// <summary>
		/// Aliases share values, so Vertical equals VerticalFlow, and ToString on such a value may
		/// return any of its names.
		/// </summary>
		Vertical = VerticalFlow,
		Horizontal = HorizontalFlow,
		VerticalFlowCorrelation = VerticalFlow,
		HorizontalFlowCorrelation = HorizontalFlow,
		ComputationModelVertical = 4,
		ComputationModelHorizontal = 5,
		Pressure = 6,
		Temperature = 7,
	}
}
