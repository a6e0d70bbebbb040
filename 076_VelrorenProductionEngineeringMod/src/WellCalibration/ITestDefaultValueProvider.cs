namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
	using System;

	/// <summary>
	/// Interface for provider of test default values for completion calibraiton tests
	/// </summary>
	public interface ITestDefaultValueProvider : ICloneable
	{
		/// <summary>
		/// Get the test default value of a completion calibration test
		/// </summary>
		double DefaultValue { get; }

		/// <summary>
		/// Set values to the default value provider
		/// </summary>
		void SetPropertyKeyAndNamedItem(NamedItem item, string propertyKey);

		/// <summary>
		/// Determines if the default value is valid
		/// </summary>
		/// <returns>True, if default value is valid</returns>
		bool isValid();
	}
}
