/*
 * Three node states, with None as the zero default.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    public enum NodeVirtualStatus
    {
        None,
        Calculation,
        Drawing
    }
}
