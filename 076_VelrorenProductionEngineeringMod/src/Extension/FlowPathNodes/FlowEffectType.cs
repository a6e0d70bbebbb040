/*
 * Effects a flow path node has on flow, with explicit values from 0 to 5.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    public enum FlowEffectType
    {
        enNone = 0,
        enFlowSource = 1,
        enFlowSink = 2,
        enFlowStop = 3,
        enFlowSplit = 4,
        enFlowJoin = 5
    }
}
