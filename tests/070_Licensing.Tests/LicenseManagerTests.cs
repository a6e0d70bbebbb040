using System.Collections.Generic;
using Velroren.Ocean.Avocet.Licensing;
using Xunit;

namespace Velroren.Ocean.Avocet.Licensing.Tests
{
    // One class: the manager is a process-wide singleton over one engine.
    public class LicenseManagerTests
    {
        const string Feature = "PIPESIM_Python_Toolkit";

        readonly List<string> calls = new List<string>();

        LicenseManager Create()
        {
            return new LicenseManager(() => calls.Add("failure"), () => calls.Add("reconnect"),
                () => calls.Add("reconnectSuccess"), () => calls.Add("connectionLost"),
                () => calls.Add("connectionReestablished"), () => calls.Add("subscriptionChange"),
                () => calls.Add("sessionExpired"), () => calls.Add("sessionRestored"));
        }

        [Fact]
        public void FeatureCheckoutIsRefused()
        {
            LicenseManager manager = Create();

            Assert.Same(manager, LicenseManager.Instance);
            Assert.True(manager.IsInitialized());
            Assert.Null(manager.getLastErrorMessage());
            Assert.False(manager.Checkout(Feature));
            Assert.False(manager.LicenseIsValid(Feature));
            manager.Checkin(Feature);
            manager.CleanUp();
            Assert.Empty(calls);
        }

        [Fact]
        public void LicenseFailureReachesTheHostsFailureHandlerOnly()
        {
            Create();

            LicenseManager.ExternFailureCallback();

            Assert.Equal(new[] { "failure" }, calls);
            LicenseManager.Instance.CleanUp();
        }
    }
}
