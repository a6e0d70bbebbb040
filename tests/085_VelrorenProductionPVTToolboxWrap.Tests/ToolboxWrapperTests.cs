using System.Collections.Generic;
using Velroren.Production.PVTToolboxWrapper;
using Xunit;

namespace Velroren.Production.PVTToolboxWrapper.Tests
{
    public class ToolboxWrapperTests
    {
        [Fact]
        public void CharacterisationReportsTheEngineErrorThroughTheErrorReport()
        {
            using (var fluid = new CompositionalFluid("Well fluid"))
            using (var component = new FluidComponent("C1"))
            {
                fluid.SetComponent(component, 1.0);

                ErrorReport report = new Characterisation().TestFor(fluid, pvtEnumFlash.PVTEnum_Flash_E300);

                Assert.True(report.ErrorOccurred());
                Message error = Assert.Single(report.GetErrors());
                Assert.Equal(pvtEnumErrorType.pvtERRORTYPE_ERROR, error.type);
                Assert.Contains("engine", error.message);
                Assert.Empty(report.GetWarnings());
            }
        }

        [Fact]
        public void ErrorReportSortsItsMessagesByType()
        {
            var report = new ErrorReport();
            report.Add(new Message(pvtEnumErrorType.PVTTOOLBOX_ERROR_WARNING, pvtEnumErrorCode.PVTTOOLBOX_ERROR_INVALID_ARGUMENTS, 7, "check the GOR"));
            report.Add(new Message((pvtEnumErrorType)5, pvtEnumErrorCode.pvtERRORCODE_DEFAULT, 8, "information"));

            Assert.False(report.ErrorOccurred());
            Message warning = Assert.Single(report.GetWarnings());
            Assert.Equal(pvtEnumErrorCode.PVTTOOLBOX_ERROR_INVALID_ARGUMENTS, warning.code);
            Assert.Equal(7, warning.id);
            Assert.Equal("check the GOR", warning.message);
            Assert.Equal("information", Assert.Single(report.GetInformation()).message);
            Assert.Equal(2, report.GetAll().Count);

            report.Add(new Message(pvtEnumErrorType.pvtwError, pvtEnumErrorCode.pvtUnknownReason, 9, "failed"));
            Assert.True(report.ErrorOccurred());
            Assert.Equal("failed", Assert.Single(report.GetErrors()).message);
        }

        [Fact]
        public void ComponentPropertiesAndThermalCoefficientsReachTheComponent()
        {
            using (var component = new FluidComponent("Pseudo 1") { HydrocarbonForm = pvtEnumHCForm.LIQUID })
            {
                Assert.Equal(pvtEnumPropertySource.UNKNOWN, component.TcritSource);
                Assert.True(double.IsNaN(component.Tcrit));

                component.Tcrit = 520.0;
                component.ThermalCoeffs.c3 = 1.5e-4;

                Assert.Equal(520.0, component.Tcrit);
                Assert.NotEqual(pvtEnumPropertySource.UNKNOWN, component.TcritSource);
                Assert.Equal(1.5e-4, component.ThermalCoeffs.c3);
                Assert.Equal(1.5e-4, component.ThermalCoeffs.Coefficient3);
                Assert.NotEqual(pvtEnumPropertySource.UNKNOWN, component.ThermalCoefficientsSource);
                Assert.Equal(pvtEnumHCForm.LIQUID, component.HydrocarbonForm);
            }
            Assert.Throws<EmptyComponentNameException>(() => new FluidComponent(" "));
        }

        [Fact]
        public void FluidHandsOutCopiesOfItsComponents()
        {
            using (var fluid = new CompositionalFluid(string.Empty))
            {
                fluid.SetComponent(new FluidComponent("N2") { MolecularWeight = 28.0 }, 1.0);
                fluid.SetComponent(new FluidComponent("C1") { MolecularWeight = 16.0 }, 3.0);
                fluid.NormaliseComponentFractions();

                FluidComponent copy = fluid.GetComponent("C1");
                copy.MolecularWeight = 99.0;

                Assert.Equal(new List<string> { "N2", "C1" }, fluid.ListComponents());
                Assert.Equal(0.75, fluid.GetComponentFraction("C1"), 12);
                Assert.Equal(16.0, fluid.GetComponent("C1").MolecularWeight);
                Assert.Throws<FluidComponentNotFoundException>(() => fluid.GetComponent("CO2"));
            }
        }

        [Fact]
        public void BlackOilGravitiesAndTuningPointsRoundTrip()
        {
            using (var fluid = new PvtBlackOilFluid())
            {
                // No oil gravity yet: the wrapper answers NaN itself.
                Assert.True(double.IsNaN(fluid.GetOilAPI()));

                ErrorReport report = null;
                fluid.SetOilAPI(35.0, ref report);
                fluid.SetOilFVFSaturatedTuningPoint(1, 2.0e7, 350.0, 1.25, ref report);

                Assert.NotNull(report);
                Assert.Equal(35.0, fluid.GetOilAPI(), 9);
                Assert.Equal(141.5 / (35.0 + 131.5), fluid.GetOilSpecificGravity(), 12);
                Assert.True(fluid.HasOilFVFSaturatedTuningPoint());
                Assert.False(fluid.HasGasZFactorTuningPoint());
                int mode = 0;
                double temperature = 0, pressure = 0, value = 0;
                fluid.GetOilFVFSaturatedTuningPoint(ref mode, ref temperature, ref pressure, ref value);
                Assert.Equal(new[] { 1.0, 350.0, 2.0e7, 1.25 }, new[] { mode, temperature, pressure, value });
            }
        }

        [Fact]
        public void FlashOfBlackOilKeepsItsConditionsAndReportsIntoBothReports()
        {
            using (var fluid = new PvtBlackOilFluid())
            using (var flash = new Flash { FlashToUse = pvtEnumFlash.PVTPR })
            {
                ErrorReport report = null;
                FlashResults results = flash.PTFlash(fluid, 1.0e6, 300.0, ref report);

                Assert.True(report.ErrorOccurred());
                Assert.True(results.errorReport.ErrorOccurred());
                Assert.Equal(1.0e6, results.Pressure.Value);
                Assert.Equal(pvtEnumFlash.PVTPR, results.FlashPackageUsed);
                Assert.False(results.GetPhase(pvtEnumPhase.pvtOil).BlackOilBubblePtPress.HasValue);
            }
        }

        [Fact]
        public void TuningChecksItsListsAndReportsPerProperty()
        {
            using (var tuner = new BlackOilTuner())
            using (var controls = new BlackOilTuningControls())
            {
                var fluid = new PvtBlackOilFluid();
                var results = new BlackOilTuningResults();
                var two = new List<double> { 1, 2 };
                var one = new List<double> { 1 };

                Assert.Throws<InvalidArgumentException>(() => tuner.TuneGOR(controls, two, two, one, two, ref fluid, ref results));

                tuner.TuneGasZFactor(controls, two, two, two, two, ref fluid, ref results);
                List<BlackOilTuningPropertyResults> properties = results.GetPropertyResults();

                Assert.Equal(5, properties.Count);
                Assert.Null(properties[0]);
                Assert.True(properties[3].GetErrorReport().ErrorOccurred());
            }
        }
    }
}
