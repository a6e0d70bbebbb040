/*
 * Classifies a domain model item into a ModelItemType by testing its runtime type against a fixed
 * sequence of classes. The checks run top to bottom and the first match wins, so an item matching
 * several tested types gets the value of the earliest one. Null and items matching none of the
 * types both yield Undefined.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.StandardDomain.Impl;
namespace Velroren.Production.Engineering.GISNetwork.Extensions
{
    public static class ModelTypeExtensions
    {
        /// <summary>
        /// Declared static with an ordinary parameter, so it is called as
        /// ModelTypeExtensions.GetType(item) and not as an extension method.
        /// </summary>
        public static ModelItemType GetType(ModelItem item)
        {
            if (item == null)
            {
                return ModelItemType.Undefined;
            }
            if (item is Choke)
            {
                return ModelItemType.Choke;
            }

            if (item is Compressor)
            {
                return ModelItemType.Compressor;
            }

            if (item is Expander)
            {
                return ModelItemType.Expander;
            }

            if (item is HeatExchanger)
            {
                return ModelItemType.HeatExchanger;
            }

            if (item is MultiphaseBooster)
            {
                return ModelItemType.MultiphaseBooster;
            }

            if (item is MultiplierAdder)
            {
                return ModelItemType.MultiplierAdder;
            }

            if (item is Junction)
            {
                return ModelItemType.Junction;
            }

            if (item is Source)
            {
                return ModelItemType.Source;
            }

            if (item is Sink)
            {
                return ModelItemType.Sink;
            }

            if (item is GenericPump)
            {
                return ModelItemType.GenericPump;
            }

            if (item is CheckValve)
            {
                return ModelItemType.CheckValve;
            }

            // SpotReport items are reported as Text, not under a name of their own.
            if (item is SpotReport)
            {
                return ModelItemType.Text;
            }

            if (item is UserEquipment)
            {
                return ModelItemType.UserEquipment;
            }

            if (item is TwoPhaseSeparator)
            {
                return ModelItemType.SeparatorTwoPhase;
            }

            if (item is ThreePhaseSeparator)
            {
                return ModelItemType.SeparatorThreePhase;
            }

            // WellHead yields Well, and further down FolderView yields ModelView, so results do
            // not always carry the class name.
            if (item is WellHead)
            {
                return ModelItemType.Well;
            }

            if (item is GenericEquipment)
            {
                return ModelItemType.GenericEquipment;
            }

            if (item is Injector)
            {
                return ModelItemType.Injector;
            }

            if (item is MeasurementPoint)
            {
                return ModelItemType.MeasurementPoint;
            }

            // Flowline is the only case that reads a property: ShowAsRiser true gives Riser, and
            // false gives Flowline.
            if (item is Flowline)
            {
                var flowlineItem = item as Flowline;
                if (!flowlineItem.ShowAsRiser)
                {
                    return ModelItemType.Flowline;
                }
                else
                {
                    return ModelItemType.Riser;
                }
            }

            // Connection is checked after Flowline, so an item that is both would be classified by
            // the Flowline branch.
            if (item is Connection)
            {
                return ModelItemType.Connection;
            }

            if (item is FolderView)
            {
                return ModelItemType.ModelView;
            }

            // The four fluid classes map to their own Fluid values in the order BlackOil,
            // Compositional, PVT and MFL.
            if (item is BlackOilFluid)
            {
                return ModelItemType.FluidBlackOil;
            }

            if (item is CompositionalFluid)
            {
                return ModelItemType.FluidCompositional;
            }

            if (item is PVTFluid)
            {
                return ModelItemType.FluidPVT;
            }

            if (item is MFLFluid)
            {
                return ModelItemType.FluidMFL;
            }
            if (item is EngineKeywords)
            {
                return ModelItemType.EngineKeywords;
            }
            if (item is Comment)
            {
                return ModelItemType.Comment;
            }

            if (item is GasLiftInjection)
            {
                return ModelItemType.GasLiftInjectionPoint;
            }

            // Reached by any item type not tested above, giving the same result as null.
            return ModelItemType.Undefined;
        }
    }
}
