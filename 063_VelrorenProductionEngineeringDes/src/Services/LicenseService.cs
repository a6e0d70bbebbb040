/*
 * Answers whether a feature code is licensed by passing it straight to the shared LicenseManager
 * instance.
 */
using Velroren.Ocean.Avocet.Licensing;
using Velroren.Production.Engineering.Model.Infrastructure.License;

namespace Velroren.Production.Engineering.Desktop.Services
{
    public class LicenseService : ILicenseService
    {
        public bool LicenseIsValid(string featureCode) => LicenseManager.Instance.LicenseIsValid(featureCode);
    }
}
