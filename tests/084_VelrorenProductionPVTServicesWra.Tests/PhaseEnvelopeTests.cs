using System.Collections.Generic;
using Xunit;
using Toolbox = Velroren.Production.PVTToolboxWrapper;

namespace Velroren.Production.PVTServicesWrapper.Tests
{
    public class PhaseEnvelopeTests
    {
        /// <summary>
        /// The phase envelope as the domain model asks for it: the toolbox fluid and flash are
        /// wrapped for the PVT services, and the plot's problems are read back through the
        /// toolbox plot. Without the native engine the plot holds no line and an error.
        /// </summary>
        [Fact]
        public void PhaseEnvelopeOfAToolboxFluidReportsTheAbsentEngineInItsPlot()
        {
            using (var toolboxFluid = new Toolbox.CompositionalFluid("Gas"))
            using (var toolboxFlash = new Toolbox.Flash { FlashToUse = Toolbox.pvtEnumFlash.PVTPR })
            {
                toolboxFluid.SetComponent(new Toolbox.FluidComponent("C1"), 1.0);
                using (var fluid = new CompositionalFluid(toolboxFluid))
                using (var flash = new Flash(toolboxFlash))
                using (var envelope = flash.CalculatePhaseEnvelope(fluid))
                {
                    Toolbox.CommonPlottingObject plot = envelope.PVTToolboxWrapperCommonPlottingObject;

                    Assert.True(plot.errorReport.ErrorOccurred());
                    Assert.Single(plot.errorReport.GetErrors());
                    Assert.Equal(0, plot.NumberOfLines());
                    Assert.Equal(Toolbox.pvtEnumFlash.PVTPR, plot.FlashPackageUsed);
                    Assert.Equal(new List<string> { "C1" }, fluid.PVTToolboxWrapperCompositionalFluid.ListComponents());
                }
            }
        }
    }
}
