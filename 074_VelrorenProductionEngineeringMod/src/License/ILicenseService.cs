namespace Velroren.Production.Engineering.Model.Infrastructure.License
{
	/// <summary>
	/// Interface for LicenseService for testing license validity.
	/// </summary>
	public interface ILicenseService
	{
		/// <summary>
		/// Checks to see if a license is valid.
		/// </summary>
		/// <param name="featureCode">Feature code.</param>
		/// <returns>True if the license is valid.</returns>
		bool LicenseIsValid(string featureCode);
	}
}
