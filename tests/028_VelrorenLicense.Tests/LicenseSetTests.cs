using System;
using Velroren.License;
using Xunit;

namespace Velroren.License.Tests
{
    // One class: the engine's start-up state is per process.
    public class LicenseSetTests
    {
        static LicenseSet StartedSet()
        {
            int init = Manager.init("1.0");
            Assert.True(init == VelrorenLicenseC.OK || init == VelrorenLicenseC.REINIT_ATTEMPT);
            LicenseSet set = Manager.createLicenseSet();
            Assert.NotNull(set);
            return set;
        }

        [Fact]
        public void FeatureCheckoutIsRefusedAndReported()
        {
            LicenseSet set = StartedSet();

            int result = set.checkOut("PIPESIM_Python_Toolkit");

            Assert.NotEqual(VelrorenLicenseC.OK, result);
            Assert.Equal(0, set.getNumCheckedOut("PIPESIM_Python_Toolkit"));
            Assert.False(string.IsNullOrEmpty(Manager.getResultCodeMessage(result)));
            Assert.False(string.IsNullOrEmpty(set.getLastError("")));
            Assert.NotEqual(VelrorenLicenseC.OK, set.incrementCheckOut("PIPESIM_Python_Toolkit", 1));
            Manager.deleteLicenseSet(set);
        }

        [Fact]
        public void DupeRecordIsOwnedAndItsDestructorIsNotPublic()
        {
            LicenseSet set = StartedSet();
            DupeInfo info = set.getDupeInfo(4242, "PIPESIM_Python_Toolkit");

            Assert.NotEqual(VelrorenLicenseC.OK, info.getResultCode());
            Assert.Throws<MethodAccessException>(() => info.Dispose());
            // The set itself is handed out non-owning: disposing it only drops the wrapper's handle.
            set.Dispose();
            set.Dispose();
        }
    }
}
