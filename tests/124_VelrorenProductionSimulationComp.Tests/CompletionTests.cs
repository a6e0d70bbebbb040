using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;
using Xunit;

namespace Velroren.Production.Simulation.Components.Tests
{
    // The desktop's calls through CompletionUtils, its IEngineCompletionCalculationProvider: the
    // completion's model and fluid go through 124's completion classes to the completion engine,
    // which is the stand-in here and reports to the caller's callback that it is absent.
    public class CompletionTests
    {
        private readonly DomainFakes _domain = new DomainFakes();
        private readonly List<string> _engineMessages = new List<string>();

        private void OnEngineMessage(string location, ref int taskId, ref int severity, string message) => _engineMessages.Add(message);

        private BlackOilFluid Fluid() => _domain.Create<BlackOilFluid>(("API", 35.0), ("GasSpecificGravity", 0.7), ("WaterSpecificGravity", 1.02), ("GOR", 100.0));

        private Perforation Perforation(CompletionModel model, double reservoirPressure, BlackOilFluid fluid)
        {
            var perforation = _domain.Create<Perforation>(("CompModel", model), ("ReservoirPressure", reservoirPressure), ("ReservoirTemperature", 350.0), ("AssociatedBlackOilFluid", fluid));
            _domain.Set(model, "FluidLink", perforation);
            return perforation;
        }

        [Fact]
        public void IprCurve_OfAVogelCompletion_GoesToTheCompletionEngineWhichReportsItselfAbsent()
        {
            var vogel = _domain.Create<VogelModel>(("AbsoluteOpenFlowPotential", 0.05), ("VogelCoefficient", 0.8));
            var perforation = Perforation(vogel, 2.0e7, Fluid());

            var generated = new CompletionUtils().GenerateIPRCurve(perforation, 10, FluidMode.fluidBlackOil, out var pwf, out var rate, out var bubblePoint, OnEngineMessage);

            // The curve's points stay unset where the engine gives none.
            Assert.True(generated);
            Assert.Equal(10, pwf.Length);
            Assert.Equal(10, rate.Length);
            Assert.All(pwf, p => Assert.True(double.IsNaN(p)));
            Assert.All(rate, q => Assert.True(double.IsNaN(q)));
            Assert.True(double.IsNaN(bubblePoint));
            Assert.Contains(_engineMessages, m => m.Contains("COMPLETION_IPR_C") && m.Contains("not available"));
        }

        [Fact]
        public void IprCurve_IsNotGeneratedForACompletionWithoutAFluid()
        {
            var vogel = _domain.Create<VogelModel>(("AbsoluteOpenFlowPotential", 0.05), ("VogelCoefficient", 0.8));
            var perforation = Perforation(vogel, 2.0e7, null);

            var generated = new CompletionUtils().GenerateIPRCurve(perforation, 10, FluidMode.fluidBlackOil, out var pwf, out var rate, out _, OnEngineMessage);

            Assert.False(generated);
            Assert.Null(pwf);
            Assert.Null(rate);
            Assert.Empty(_engineMessages);
        }

        [Fact]
        public void DarcySkin_IsAskedOfTheEngineOnlyForAValidReservoirPressure()
        {
            var darcy = _domain.Create<DarcyCompletionModel>(("RatioType", CompletionRatioType.Absolute), ("ReservoirPermeability", 1e-13), ("ReservoirThickness", 30.0), ("WellboreDiameter", 0.2));
            // 50 Pa is 0.007 psia, below the engine's minimum of 0.01.
            foreach (var badPressure in new[] { double.NaN, 50.0 })
            {
                Perforation(darcy, badPressure, Fluid());

                var refused = new CompletionUtils().CalculateDarcySkin(darcy, FluidMode.fluidBlackOil, OnEngineMessage);

                Assert.False(refused.CalculationValid);
                Assert.Empty(_engineMessages);
            }

            _domain.Set(darcy.FluidLink, "ReservoirPressure", 2.0e7);
            var skin = new CompletionUtils().CalculateDarcySkin(darcy, FluidMode.fluidBlackOil, OnEngineMessage);

            Assert.Contains(_engineMessages, m => m.Contains("COMPLETION_SKIN_C") && m.Contains("not available"));
            // The engine's failure is logged, and the skins it did not give stay at zero.
            Assert.True(skin.CalculationValid);
            Assert.Equal(0.0, skin.MechanicalSkin);
        }
    }
}
