/*
 * Places a measurement on a well string at a connection point and an equipment location, with a
 * flag for a start-equipment connection.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IMeasurementPoint
	{
		bool ConnectedToStartEquipment
		{
			get;
			set;
		}

		Connection ConnectionPoint
		{
			get;
			set;
		}

		Velroren.Production.Engineering.Model.StandardDomain.EquipmentLocation Location
		{
			get;
			set;
		}

		WellString WellString
		{
			get;
			set;
		}
	}
}
