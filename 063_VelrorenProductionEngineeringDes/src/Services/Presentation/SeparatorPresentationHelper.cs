namespace Velroren.Production.Engineering.Desktop.Services.Presentation
{
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>
    /// The fluid that leaves a separator at one of its outlets, which the presentation's legend
    /// names (missing from every part; the port colours are 140's).
    /// </summary>
    internal static class SeparatorPresentationHelper
    {
        /// <summary>
        /// A two-phase separator sends its product fluid out of the outlet the product's kind
        /// leaves by (gas at the top, liquid at the bottom) and its separated fluid out of the
        /// other; a three-phase separator sends gas out of the top, oil out of the middle and
        /// water out of the bottom. <paramref name="found"/> is false for other items and ports.
        /// </summary>
        public static SeparatorFluidType GetSeparatorFluidType(DurableId separatorId, ModelItemPort port, out bool found)
        {
            found = true;
            var item = FacadeAccessor.Resolve<ModelItem>(separatorId);
            if (item is TwoPhaseSeparator twoPhase && (port == ModelItemPort.TopOutlet || port == ModelItemPort.BottomOutlet))
            {
                var productAtTop = twoPhase.GetProductOutletType() == SeparatorOutletType.top;
                return (port == ModelItemPort.TopOutlet) == productAtTop ? twoPhase.ProductFluid : twoPhase.SeparatedFluid;
            }

            if (item is ThreePhaseSeparator)
            {
                switch (port)
                {
                    case ModelItemPort.TopOutlet:
                        return SeparatorFluidType.gas;
                    case ModelItemPort.Outlet:
                        return SeparatorFluidType.oil;
                    case ModelItemPort.BottomOutlet:
                        return SeparatorFluidType.water;
                }
            }

            found = false;
            return default(SeparatorFluidType);
        }
    }
}
