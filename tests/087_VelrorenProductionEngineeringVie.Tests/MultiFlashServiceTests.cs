using System;
using System.ComponentModel;
using System.Diagnostics;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Views.Fluid;
using Xunit;

namespace Velroren.Production.Engineering.Views.Tests
{
    /// <summary>
    /// The Multiflash fluid editor's run of the external flash program (063 registers both
    /// services): the program's path comes from the shared setting MFLASH, which no installation
    /// here sets, so the run stops where the program would start.
    /// </summary>
    [Collection("NuSystem")]
    public class MultiFlashServiceTests
    {
        [Fact]
        public void RunningMultiflashStopsAtStartingTheProgramThatIsNotInstalled()
        {
            var service = new MultiFlashService();
            // Before the desktop registers the shared settings, a run refuses to start.
            Assert.Throws<ApplicationException>(() => service.Run(null));

            ServiceDirectory.AddService(typeof(ISharedConfigService), new SharedConfigService());
            try
            {
                var e = Assert.Throws<Win32Exception>(() => service.Run(null));
                Assert.Equal(typeof(Process), e.TargetSite.DeclaringType);
            }
            finally
            {
                ServiceDirectory.RemoveService(typeof(ISharedConfigService));
            }
        }
    }
}
