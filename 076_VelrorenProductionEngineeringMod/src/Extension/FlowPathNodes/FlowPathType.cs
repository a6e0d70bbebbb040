/*
 * Flow path variants. Default is the zero value and EmptyCasingTubingFlow is the only alternative.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    public enum FlowPathType
    {
        Default,
        EmptyCasingTubingFlow
    }
}
