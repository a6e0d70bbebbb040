/*
 * Chooses the legend class from the update's style, using the gradient legend for any style other
 * than single or discrete colour. It builds the legend under the given root before returning it,
 * so callers always receive a built legend.
 */
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal class LegendViewObjectFactory : ILegendViewObjectFactory
    {
        public ILegendViewObject Create(IViewObject root, ILegendUpdated updateEvt)
        {
            ILegendViewObject ret;

            switch (updateEvt.Style)
            {
                case LegendStyle.SingleColor:
                    ret = new SingleColorLegendViewObject(updateEvt);
                    break;
                case LegendStyle.DiscreteColor:
                    ret = new DiscreteColorLegendViewObject(updateEvt);
                    break;
                // Gradient stands as a default style
                default:
                    ret = new GradientColorLegendViewObject(updateEvt);
                    break;
            }

            ret.Build(root);

            return ret;
        }
    }
}
