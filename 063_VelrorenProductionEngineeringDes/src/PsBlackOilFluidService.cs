using System;
using PipesimCSLink;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>
    /// Makes the engine's black oil fluids through the link's black oil fluid factory.
    /// </summary>
    internal class PsBlackOilFluidService : IPsBlackOilFluidService
    {
        public IPsBlackOilFluid GetNewInstance()
        {
            return PsLink.GetBlackOilFluidFactory().CreateBlackOilFluid();
        }

        public IPsBlackOilFluid GetNewInstanceWithAction(Action<IPsBlackOilFluid> action)
        {
            var fluid = GetNewInstance();
            action(fluid);
            return fluid;
        }

        public IPsBlackOilFluid GetNewInstanceWithGfaAndDeadOilViscosityData(string gfa, IBlackOilFluid bo)
        {
            var fluid = GetNewInstance();
            fluid.Gfa = gfa;
            if (Enum.TryParse(bo.DeadOilViscosityCorr.ToString(), out DeadOilViscosityCorrelations correlation))
            {
                fluid.DeadOilViscosityCorrelation = correlation;
            }
            return fluid;
        }
    }
}
