/*
 * Kinds of node on a flow path. None has value 0, so an unset field of this type reads None.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    public enum FlowPathNodeType
    {
        None,
        Esp,
        Fcv,
        Nodal,
        OtherEquipment,
        Perforation,
        Packer,
        SlidingSleeve,
        Tubing,
        UserDefined,
        Junction,
        GasLiftValve
    }
}
