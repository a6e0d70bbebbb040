/*
 * One motor coefficient row, grouped by motor type and rating range; GetMotorCoefficientType maps
 * it to a MotorCoefficientType value.
 */
namespace Velroren.Production.Engineering.Catalogs
{
	public interface IMotorCoefficient
	{
		int MotorTypeID { get; }

		int RatingFactorRangeID { get; }

		int CoefficientNo { get; }

		string CoefficientType { get; }

		double CoefficientValue { get; }

		bool UserDefined { get; }

		MotorCoefficientType GetMotorCoefficientType();
	}
}
