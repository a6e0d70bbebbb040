namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
	using System;

	/// <summary>
	/// Interface for an initial value provider for well calibration
	/// </summary>
	public interface IInitialValueProvider : ICloneable
	{
		/// <summary>
		/// Initial value of a parameter
		/// </summary>
		double InitialValue { get; }

		/// <summary>
		/// Set values to the initial value provider
		/// </summary>
		void SetPropertyKeyAndNamedItem(NamedItem item, string propertyKey);

		/// <summary>
		/// Determines if the initial value is valid
		/// </summary>
		/// <returns>True, if initial value is valid</returns>
		bool isValid();
	}
}
