/*
 * CheckoutLicenseAsync returns void, so callers cannot await it, unlike the Task-returning checkin
 * and cleanup.
 */
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface ILicenseService
    {
        bool HasLicense { get; }

        void CheckoutLicenseAsync();
        Task CheckinLicenseAsync();
        Task CleanUp();
    }
}
