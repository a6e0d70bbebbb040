/*
 * Whether a licensed feature is available, not available, or unknown.
 */
namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
	public enum LicensedFeatureStatus
	{
		Available,
		NotAvailable,
		Unknown
	}
}
