// Written for the build: the caption and the unit text shown beside it for the result variables
// whose caption the result maps take from here (ResultMapping.InjectorVariables.cs).
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    internal static class ResultPossibleDecoratedUnits
    {
        internal sealed class NameAndUnits
        {
            internal NameAndUnits(string resultVariableName, string decoratedUnits)
            {
                ResultVariableName = resultVariableName;
                DecoratedUnits = decoratedUnits;
            }

            internal string ResultVariableName { get; }

            internal string DecoratedUnits { get; }
        }

        internal static readonly IReadOnlyDictionary<string, NameAndUnits> VariableNamesAndUnits = new Dictionary<string, NameAndUnits>
        {
            { InputOutputResultVariables.sg, new NameAndUnits(CoreStrings.SpecificGravity, string.Empty) },
            { InputResultVariables.GL_UpstreamTemperature, new NameAndUnits(CoreResourceStrings.InletTemperature, string.Empty) },
        };
    }
}
