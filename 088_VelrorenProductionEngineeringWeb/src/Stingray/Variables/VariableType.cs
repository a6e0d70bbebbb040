// ReSharper disable CheckNamespace
namespace Velroren.Production.Engineering.WebApi.Stingray.Variables
{
    /// <summary>
    /// System through EspCurve have explicit values 1 to 5; FlowCorrelationMatching is implicitly 6
    /// and SpotReport 7, so no member has the value 0.
    /// </summary>
    public enum VariableType
    {
        System = 1,
        Profile = 2,
        Object = 3,
        Equipment = 4,
        EspCurve = 5,
        FlowCorrelationMatching,
        SpotReport
    }
}
