using System.Linq;

namespace Velroren.Production.Engineering.Common.Primitives
{
    /// <summary>Groups of model item types as the network views treat them.</summary>
    public static class ModelItemTypeExtensions
    {
        /// <summary>The items drawn on the surface network: equipment, wells and the connections between them.</summary>
        public static readonly ModelItemType[] SurfaceEquipmentTypes =
        {
            ModelItemType.Source, ModelItemType.Sink, ModelItemType.WellHead, ModelItemType.Well, ModelItemType.Injector,
            ModelItemType.InjectionPoint, ModelItemType.Junction, ModelItemType.Choke, ModelItemType.CheckValve,
            ModelItemType.Compressor, ModelItemType.Expander, ModelItemType.GenericEquipment, ModelItemType.Equipment,
            ModelItemType.GenericPump, ModelItemType.Pump, ModelItemType.HeatExchanger, ModelItemType.MultiphaseBooster,
            ModelItemType.MultiplierAdder, ModelItemType.NodalPoint, ModelItemType.SpotReport, ModelItemType.TwoPhaseSeparator,
            ModelItemType.ThreePhaseSeparator, ModelItemType.UserSurfaceEquipment, ModelItemType.UserEquipment,
            ModelItemType.EngineKeywordsSurface, ModelItemType.Keyword, ModelItemType.Connector, ModelItemType.FlowLine,
            ModelItemType.Flowline, ModelItemType.Riser, ModelItemType.Link, ModelItemType.DummyLink,
            // as the GIS network view (069) names them
            ModelItemType.Separator, ModelItemType.SeparatorTwoPhase, ModelItemType.SeparatorThreePhase,
            ModelItemType.DevelopmentWell, ModelItemType.Comment, ModelItemType.Annotation, ModelItemType.Connection,
            ModelItemType.RiserPipe,
        };

        /// <summary>The surface items that stand at a place of their own, and so have an elevation (connections and nodal points have none).</summary>
        public static readonly ModelItemType[] SurfaceElevationEquipmentTypes =
            SurfaceEquipmentTypes.Where(t => !t.IsLink() && t != ModelItemType.NodalPoint && t != ModelItemType.DummyLink && t != ModelItemType.Annotation).ToArray();

        /// <summary>True for the types drawn as links between two items.</summary>
        public static bool IsLink(this ModelItemType type)
        {
            switch (type)
            {
                case ModelItemType.Connector:
                case ModelItemType.FlowLine:
                case ModelItemType.Flowline:
                case ModelItemType.Riser:
                case ModelItemType.Link:
                case ModelItemType.Connection:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsFlowlineOrRiser(this ModelItemType type) =>
            type == ModelItemType.FlowLine || type == ModelItemType.Flowline || type == ModelItemType.Riser;

        /// <summary>True for the types of the model's fluids, of every kind.</summary>
        public static bool IsFluid(this ModelItemType type)
        {
            switch (type)
            {
                case ModelItemType.FluidPVT:
                case ModelItemType.FluidMFL:
                case ModelItemType.FluidCompositional:
                case ModelItemType.FluidBlackOil:
                case ModelItemType.BlackOilFluid:
                case ModelItemType.CompositionalNLFluid:
                case ModelItemType.CompositionalPTFluid:
                case ModelItemType.MFLFluid:
                    return true;
                default:
                    return false;
            }
        }
    }
}
