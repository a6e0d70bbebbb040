using Velroren.Production.Engineering.Model.StandardDomain.Simulation;

namespace Velroren.Production.Engineering.Results
{
    /// <summary>Binding paths of result grid cells, whose rows hold one column per result variable key.</summary>
    public static class ResourceKeyExtension
    {
        public static string GetFullVariableResourceBindingMarkup(ResultVariableInfo variableInfo)
        {
            return "[" + variableInfo.VariableResourceKey + "]";
        }
    }
}
