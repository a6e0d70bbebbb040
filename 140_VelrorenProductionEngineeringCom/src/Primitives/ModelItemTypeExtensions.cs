using System.Linq;

namespace Velroren.Production.Engineering.Common.Primitives
{
    /// <summary>Groups of network item types.</summary>
    public static class ModelItemTypeExtensions
    {
        /// <summary>The items that connect two nodes.</summary>
        public static readonly ModelItemType[] LinkTypes =
        {
            ModelItemType.Flowline, ModelItemType.FlowLine, ModelItemType.Riser, ModelItemType.RiserPipe,
            ModelItemType.Connection, ModelItemType.Connector, ModelItemType.Pipe, ModelItemType.Port
        };

        /// <summary>The surface nodes that stand at a geographic location (and so have an elevation).</summary>
        public static readonly ModelItemType[] SurfaceElevationEquipmentTypes =
        {
            ModelItemType.Well, ModelItemType.Source, ModelItemType.Sink, ModelItemType.Junction,
            ModelItemType.Injector, ModelItemType.Separator, ModelItemType.SeparatorTwoPhase,
            ModelItemType.SeparatorThreePhase, ModelItemType.Choke, ModelItemType.CheckValve,
            ModelItemType.Compressor, ModelItemType.Expander, ModelItemType.HeatExchanger,
            ModelItemType.GenericEquipment, ModelItemType.GenericPump, ModelItemType.Pump,
            ModelItemType.MultiphaseBooster, ModelItemType.MultiplierAdder, ModelItemType.NodalPoint,
            ModelItemType.UserEquipment, ModelItemType.EngineKeywordsSurface, ModelItemType.Comment,
            ModelItemType.DevelopmentWell
        };

        /// <summary>Every item of the surface network: its nodes and the links between them.</summary>
        public static readonly ModelItemType[] SurfaceEquipmentTypes =
            SurfaceElevationEquipmentTypes.Concat(LinkTypes).Concat(new[] { ModelItemType.Annotation }).ToArray();

        public static bool IsLink(this ModelItemType type)
        {
            return LinkTypes.Contains(type);
        }
    }
}
