namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
	/// <summary>
	/// Interface for a provider of the minimum and maximum values of a well calibration parameter
	/// </summary>
	public interface IMinMaxValueProvider
	{
		/// <summary>
		/// Gets the minimum value for the given initial value
		/// </summary>
		/// <param name="initialValue">The initial value of the parameter.</param>
		double MinValue(double initialValue);

		/// <summary>
		/// Gets the maximum value for the given initial value
		/// </summary>
		/// <param name="initialValue">The initial value of the parameter.</param>
		double MaxValue(double initialValue);
	}
}
